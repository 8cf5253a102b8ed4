/*
 * Resets level-select progress and opens the LevelSelect scene. Ret sets maxLevelNum to 0, All
 * sets it to the last main-level index, and both set currentLevelNum to -1.
 */
using UnityEngine;

public class LevelRet : MonoBehaviour
{
    public static LevelRet Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void Ret()
    { 
        PlayerPrefs.SetInt("maxLevelNum", 0);
        PlayerPrefs.SetInt("currentLevelNum", -1);
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelect");
        UIManager.Instance.sceneKind = SceneKind.SELECT;
    }

    public void All()
    {
        PlayerPrefs.SetInt("maxLevelNum", LevelManager.Instance.levelInfo.boards.Count-1);
        PlayerPrefs.SetInt("currentLevelNum", -1);
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelect");
    }
}
