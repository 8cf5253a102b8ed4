/*
 * Holds prefab references assigned in the inspector and instantiates them for the board and the
 * editor palette. CreateChess picks a prefab by piece kind and camp, then moves the copy to the
 * world position that ChessBoardPosMgr gives for the board cell; the marker creators place their
 * prefabs the same way. CreateIcon picks a prefab by brush kind and leaves it at the prefab's
 * local placement under the given parent. The win and loss panels go under an object named
 * "Canvas", and teaching objects are made without a parent.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
    public static PrefabManager Instance;
    public GameObject cantReachPrefab;

    /// <summary>
    /// CreateChess uses the Hei prefabs for Camp.Black and the Hong prefabs for every other camp.
    /// </summary>
    public GameObject HeiJiangPrefab;
    public GameObject HeiShiPrefab;
    public GameObject HeiXiangPrefab;
    public GameObject HeiJuPrefab;
    public GameObject HeiMaPrefab;
    public GameObject HeiPaoPrefab;
    public GameObject HeiZuPrefab;

    public GameObject HongJiangPrefab;
    public GameObject HongShiPrefab;
    public GameObject HongXiangPrefab;
    public GameObject HongJuPrefab;
    public GameObject HongMaPrefab;
    public GameObject HongPaoPrefab;
    public GameObject HongZuPrefab;

    public GameObject XiangPiPrefab;

    public GameObject chessNextPrefab;
    public GameObject hasReachPrefab;

    public GameObject winPrefab;
    public GameObject losePrefab;

    /// <summary>
    /// 0 热身游戏
    /// </summary>
    public GameObject[] teachPrefab;
    private void Awake()
    {
        Instance = this;
    }

    public void CreateTeachObject(int index)
    {
        // A missing array or an index outside 0 to Length-1 is ignored and nothing is created.
        if (teachPrefab != null && index>=0 && index<teachPrefab.Length)
        {
            Instantiate(teachPrefab[index]);
        }
    }

    public void CreateWinPrefab()
    {
        // GameObject.Find searches only active objects by name; if none is found, .transform
        // throws.
        Instantiate(winPrefab,GameObject.Find("Canvas").transform);
    }

    public void CreateLosePrefab()
    {
        Instantiate(losePrefab,GameObject.Find("Canvas").transform);
    }


    public GameObject CreateHasReach(Vector2 pos,Transform parent)
    {
        GameObject gm = Instantiate(hasReachPrefab, parent);
        // Setting the world position after parenting puts the marker on its cell whatever the
        // parent's offset.
        gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(pos);
        return gm;
    }
    public GameObject CreateChessNext(Vector2 pos,Transform parent)
    {
        GameObject gm = Instantiate(chessNextPrefab,parent);
        gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(pos);
        return gm;
    }
    public GameObject CreateCantReach(Vector2 pos,Transform parent)
    {
        GameObject gm = Instantiate(cantReachPrefab, parent);
        gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(pos);
        return gm;
    }
    public GameObject CreateChess(Chess c,Transform parent)
    {
        GameObject gm = null;
        // None and any kind not listed return null, which is why GameView.Init skips cells whose
        // kind is None.
        switch (c.kind)
        {
            case ChessKind.None:
                break;
            case ChessKind.Jiang:
                // Every branch tests only for Black, so Red and None both use the Hong prefab; for
                // example, Ma with Camp.Red gives HongMaPrefab.
                if (c.camp==Camp.Black)
                {
                    gm = Instantiate(HeiJiangPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }else
                {
                    gm = Instantiate(HongJiangPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            case ChessKind.Ju:
                if (c.camp == Camp.Black)
                {
                    gm = Instantiate(HeiJuPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                else
                {
                    gm = Instantiate(HongJuPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            case ChessKind.Ma:
                if (c.camp == Camp.Black)
                {
                    gm = Instantiate(HeiMaPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                else
                {
                    gm = Instantiate(HongMaPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            case ChessKind.Pao:
                if (c.camp == Camp.Black)
                {
                    gm = Instantiate(HeiPaoPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                else
                {
                    gm = Instantiate(HongPaoPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            case ChessKind.Xiang:
                if (c.camp == Camp.Black)
                {
                    gm = Instantiate(HeiXiangPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                else
                {
                    gm = Instantiate(HongXiangPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            case ChessKind.Shi:
                if (c.camp == Camp.Black)
                {
                    gm = Instantiate(HeiShiPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                else
                {
                    gm = Instantiate(HongShiPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            case ChessKind.Zu:
                if (c.camp == Camp.Black)
                {
                    gm = Instantiate(HeiZuPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                else
                {
                    gm = Instantiate(HongZuPrefab, parent);
                    gm.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(c.pos);
                }
                break;
            default:
                break;
        }
        return gm;
    }

    public GameObject CreateIcon(BrushKind bk,Transform parent)
    {
        GameObject gm = null;
        // No position is set here, so the copy keeps the prefab's transform relative to the
        // parent, which suits layout under a palette.
        switch (bk)
        {
            // The CantReach brush reuses the same prefab that the board's blocked-cell markers
            // use.
            case BrushKind.CantReach:
                gm = Instantiate(cantReachPrefab, parent);
                break;
            case BrushKind.HeiJiang:
                gm = Instantiate(HeiJiangPrefab, parent);
                break;
            case BrushKind.HeiJu:
                gm = Instantiate(HeiJuPrefab, parent);
                break;
            case BrushKind.HeiMa:
                gm = Instantiate(HeiMaPrefab, parent);
                break;
            case BrushKind.HeiPao:
                gm = Instantiate(HeiPaoPrefab, parent);
                break;
            case BrushKind.HeiShi:
                gm = Instantiate(HeiShiPrefab, parent);
                break;
            case BrushKind.HeiXiang:
                gm = Instantiate(HeiXiangPrefab, parent);
                break;
            case BrushKind.HeiZu:
                gm = Instantiate(HeiZuPrefab, parent);
                break;
            case BrushKind.HongJiang:
                gm = Instantiate(HongJiangPrefab, parent);
                break;
            case BrushKind.HongJu:
                gm = Instantiate(HongJuPrefab, parent);
                break;
            case BrushKind.HongMa:
                gm = Instantiate(HongMaPrefab, parent);
                break;
            case BrushKind.HongPao:
                gm = Instantiate(HongPaoPrefab, parent);
                break;
            case BrushKind.HongShi:
                gm = Instantiate(HongShiPrefab, parent);
                break;
            case BrushKind.HongXiang:
                gm = Instantiate(HongXiangPrefab, parent);
                break;
            case BrushKind.HongZu:
                gm = Instantiate(HongZuPrefab, parent);
                break;
            // Each brush maps to exactly one prefab; unlisted values return null.
            case BrushKind.Eraser:
                gm = Instantiate(XiangPiPrefab, parent);
                break;
            default:
                break;
        }
        return gm;
    }
}
