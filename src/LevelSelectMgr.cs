using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectMgr : MonoBehaviour
{
    public static LevelSelectMgr Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// num is the 0-based level index, as maxLevelNum counts. A locked or missing level does not load.
    /// </summary>
    public void Select(int num)
    {
        string name = LevelManager.Instance.GetName(num + 1);
        if (name == "" || num > PlayerPrefs.GetInt(DataDef.MAX_LEVEL_NUM, 0))
        {
            Debug.Log("Level " + num + " is locked");
            return;
        }
        PlayerPrefs.SetInt(DataDef.CURRENT_LEVEL_NUM, num);
        PlayerPrefs.SetString(DataDef.CURRENT_LEVEL_NAME, name);
        PlayerPrefs.SetInt("Test", 0);
        SceneManager.LoadScene(DataDef.GAME_SCENE_NAME);
    }

    /// <summary>
    /// 竖排文字：每行一个字
    /// </summary>
    public static string GetVerStr(string str)
    {
        return string.Join("\n", str.ToCharArray());
    }
}
