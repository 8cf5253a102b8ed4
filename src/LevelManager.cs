/*
 * Loads two level sets on Awake, a main one and a backup, from the Resources text assets named
 * LevelInfo and LevelInfoBackUp using XmlSerializer. Lookups search linearly and return the first
 * board whose id matches, or null. Level numbers are positions counted from 1. Each add method
 * first removes an entry with the same id, then inserts the board at the given index, then writes
 * both sets as XML files under Application.dataPath/Resources.
 */
using System.Xml.Serialization;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public LevelInfo levelInfo;
    public LevelInfo levelInfoBackUp;

    private void Awake()
    {
        // Instance is set only after loading, so it stays null if deserialization throws.
        XmlDeserialize();
        Instance = this;
    }

    /// <summary>
    /// 获得关卡
    /// </summary>
    public ChessBoard GetChessBoard(string id)
    {
        for (int i = 0; i < levelInfo.boards.Count; i++)
        {
            if (levelInfo.boards[i].id == id)
            {
                return levelInfo.boards[i];
            }
        }
        return null;

    }
    public string GetName(int Num)
    {
        // Numbers count from 1: Num 1 gives boards[0], and 0 or a value above Count gives an empty
        // string.
        if (Num<1 || Num>levelInfo.boards.Count)
        {
            return "";
        }
        return levelInfo.boards[Num-1].id;
    }
    public int GetNum(string id)
    {
        for (int i = 0; i < levelInfo.boards.Count; i++)
        {
            if (levelInfo.boards[i].id == id)
            {
               // Returns the 1-based position, so GetName(GetNum(id)) gives id back for the first
               // board with that id; -1 means not found.
               return (i+1);
            }
        }
        return -1;

    }

    /// <summary>
    /// 获得备份关卡
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ChessBoard GetChessBoardBackUp(string id)
    {
        for (int i = 0; i < levelInfoBackUp.boards.Count; i++)
        {
            if (levelInfoBackUp.boards[i].id == id)
            {
                return levelInfoBackUp.boards[i];
            }
        }
        return null;

    }

    /// <summary>
    /// 添加一个关卡数据
    /// </summary>
    /// <param name="cb"></param>
    /// <param name="index"></param>
    public void AddChessBoard(ChessBoard cb,int index)
    {
        for (int i = 0; i < levelInfo.boards.Count; i++)
        {
            if (levelInfo.boards[i].id == cb.id)
            {
                // Removal shifts the later entries down before the insert: with [A,B,C], adding a
                // new B at index 2 gives [A,C] and then [A,C,B]. The index must lie between 0 and
                // the new Count, or Insert throws.
                levelInfo.boards.RemoveAt(i);
                break;
            }
        }
        levelInfo.boards.Insert(index, cb);
        // Save writes both files, even when only the main set has changed.
        Save();
    }
    /// <summary>
    /// 添加一个备份关卡数据
    /// </summary>
    /// <param name="cb"></param>
    /// <param name="index"></param>
    public void AddChessBoardBackUp(ChessBoard cb,int index)
    {
        for (int i = 0; i < levelInfoBackUp.boards.Count; i++)
        {
            if (levelInfoBackUp.boards[i].id == cb.id)
            {
                levelInfoBackUp.boards.RemoveAt(i);
                break;
            }
        }
        levelInfoBackUp.boards.Insert(index, cb);
        Save();
    }

    public void Save()
    {
        XmlSerialize();
    }

    private void XmlSerialize()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(LevelInfo));

        string url = GetFilePath("LevelInfo.xml");
        string urlBackUp = GetFilePath("LevelInfoBackUp.xml");
        // FileMode.Create overwrites any existing file, and FileShare.None blocks other access
        // while it is being written.
        using (System.IO.Stream stream = new System.IO.FileStream(url,System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
        {
            serializer.Serialize(stream,levelInfo);
        }
        using (System.IO.Stream stream1 = new System.IO.FileStream(urlBackUp, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
        {
            serializer.Serialize(stream1, levelInfoBackUp);
        }
    }
    private void XmlDeserialize()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(LevelInfo));
        // Resources.Load takes names without the extension; if the asset is missing, it returns
        // null and .text throws.
        string url = "LevelInfo";
        string urlBackUp = "LevelInfoBackUp";
        using (System.IO.StringReader reader = new System.IO.StringReader(Resources.Load<TextAsset>(url).text))
        {
            // The as cast gives null rather than throwing when the result is not a LevelInfo.
            levelInfo = serializer.Deserialize(reader) as LevelInfo;
        }
        using (System.IO.StringReader reader = new System.IO.StringReader(Resources.Load<TextAsset>(urlBackUp).text))
        {
            levelInfoBackUp = serializer.Deserialize(reader) as LevelInfo;
        }
    }

    public static string GetFilePath(string _filePath)
    {
        // Builds Application.dataPath followed by "/Resources/" and the file name, with no
        // separator check.
        return Application.dataPath + "/Resources/" + _filePath;
    }
}
