/*
 * Builds the scene objects for the board held by GameModel and keeps them in step with it.
 * listCantReach, listChess and listHasReach hold one slot per cell, indexed through
 * ChessBoard.GetIndex, and an empty slot holds null. Init reads
 * GameModel.Instance.currentChessBoard, so it must run after GameModel.Init, and the other methods
 * assume Init has filled these lists. listChessNext and tempChess are temporary overlays that are
 * rebuilt on each call and emptied by removing the front entry until none are left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GameView : MonoBehaviour
{
    public static GameView Instance;
    public List<GameObject> listCantReach = new List<GameObject>();
    public List<GameObject> listChess = new List<GameObject>();
    public List<GameObject> listChessNext = new List<GameObject>();
    public List<GameObject> listHasReach = new List<GameObject>();
    /// <summary>
    /// Slot 0 is the faded preview of the chosen piece, and slots 1 and up are its copies at each
    /// next position, in the order of nextPos.
    /// </summary>
    public List<GameObject> tempChess = new List<GameObject>();
    public GameObject cantReachPar;
    public GameObject ChessPar;

    public Text remainText;
    public Text campText;
    public Text levelNameText;

    public Color redColor;
    public Color blackColor;

    private void Awake()
    {
        Instance = this;
    }

    public void SetStep(int remain)
    {
        remainText.text = remain.ToString();
    }

    /// <summary>
    /// Pieces of the given camp get full brightness as their target color and all others get 0.45
    /// grey; this needs chesses to be index-aligned with listChess and at least as long.
    /// </summary>
    public void SetChessCamp(Camp camp,List<Chess>chesses)
    {
        for (int i = 0; i < listChess.Count; i++)
        {
            if (listChess[i] != null)
            {
                if (chesses[i].camp == camp)
                {
                    listChess[i].GetComponent<SpriteColorLerp>().lerpColor = new Color(1,1,1,1);
                }else
                {
                    listChess[i].GetComponent<SpriteColorLerp>().lerpColor = new Color(0.45f, 0.45f, 0.45f, 1);
                }
            }
        }
    }


    public void SetLevelName(string name)
    {
        levelNameText.text = LevelSelectMgr.GetVerStr(name);
    }

    public void SetCamp(Camp c)
    {
        if (c==Camp.Red)
        {
            campText.text = "红";
        }else
        {
            campText.text = "黑";
        }
    }

    public void CreateChessNext(Chess chess)
    {
        // The count is read once because RemoveAt shrinks the list, and removing index 0 that many
        // times empties it.
        int count = listChessNext.Count;
        for (int i = 0; i < count; i++)
        {
            Destroy(listChessNext[0]);
            listChessNext.RemoveAt(0);
        }
        for (int i = 0; i < chess.nextPos.Count; i++)
        {
            // The markers are parented under cantReachPar rather than ChessPar.
            listChessNext.Add( PrefabManager.Instance.CreateChessNext(chess.nextPos[i], cantReachPar.transform));
        }
    }

    public void ClearChessNext()
    {
        int count = listChessNext.Count;
        for (int i = 0; i < count; i++)
        {
            Destroy(listChessNext[0]);
            listChessNext.RemoveAt(0);
        }
    }

    public void DesHasReach(Vector2 chessPos)
    {
        Destroy(listHasReach[ChessBoard.GetIndex(chessPos)]);
        // Clearing the slot at once lets HasHasReach report it as empty in the same frame, since
        // Unity's Destroy only takes effect at the end of the frame.
        listHasReach[ChessBoard.GetIndex(chessPos)] = null;
    }

    public bool HasHasReach(Vector2 chessPos)
    {
        return listHasReach[ChessBoard.GetIndex(chessPos)] != null;
    }

    public void CreateHasReach(Vector2 chessPos)
    {
        listHasReach[ChessBoard.GetIndex(chessPos)] = PrefabManager.Instance.CreateHasReach(chessPos,ChessPar.transform);
    }

    public void DesChess(Chess c)
    {
        // The slot keeps its reference; CreateChess later destroys any object left there and
        // overwrites the slot.
        Destroy(listChess[ChessBoard.GetIndex(c.pos)]);
    }
    public void DesChess(Vector2 posChess)
    {
        Destroy(listChess[ChessBoard.GetIndex(posChess)]);
    }
    public void CreateChess(Chess c)
    {
        if (listChess[ChessBoard.GetIndex(c.pos)] != null)
        {
            Destroy(listChess[ChessBoard.GetIndex(c.pos)]);
        }

        GameObject gm = PrefabManager.Instance.CreateChess(c, ChessPar.transform);
        // Placed pieces are fully opaque, while the previews below use alpha 0.4.
        gm.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
        listChess[ChessBoard.GetIndex(c.pos)] = gm;
    }
    public void CreateChessTemp(Chess c)
    {

        if (tempChess!=null)
        {
            // Clears the previews from the previous selection before new ones are made.
            DesChessTemp();//移除之前创建的临时棋子
        }

        tempChess.Add(PrefabManager.Instance.CreateChess(c, ChessPar.transform));
        tempChess[0].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);
        tempChess[0].GetComponent<SpriteColorLerp>().lerpColor = new Color(1, 1, 1, 0.4f);
        SpriteRenderer sr = tempChess[0].GetComponent<SpriteRenderer>();
        // Raising the sorting order by one draws the preview above a piece that uses the same
        // prefab order.
        sr.sortingOrder += 1;
        for (int i = 0; i < c.nextPos.Count; i++)
        {
            // The temporary Chess exists only to choose the prefab and the position; the offset i
            // + 1 skips slot 0, which holds the chosen piece.
            Chess c1 = new Chess();
            c1.camp = c.camp;
            c1.kind = c.kind;
            c1.pos = c.nextPos[i];
            tempChess.Add(PrefabManager.Instance.CreateChess(c1, ChessPar.transform));
            tempChess[i + 1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);
            tempChess[i+1].GetComponent<SpriteColorLerp>().lerpColor = new Color(1, 1, 1, 0.4f);
            SpriteRenderer sr1 = tempChess[i+1].GetComponent<SpriteRenderer>();
            sr1.sortingOrder += 1;
        }
    }

    public void DesChessTemp()
    {
        int count = tempChess.Count;
        for (int i = 0; i < count; i++)
        {
            Destroy(tempChess[0]);
            tempChess.RemoveAt(0);
        }
    }

    public void Init(int remain)
    {
        SetStep(remain);

        for (int i = 0; i < GameModel.Instance.currentChessBoard.board.Count; i++)
        {
            listCantReach.Add(null);

            GameObject gm = PrefabManager.Instance.CreateCantReach(ChessBoard.GetPos(i), cantReachPar.transform);
            CantReachView cantView =  gm.GetComponent<CantReachView>();
            if (cantView==null)
            {
                Debug.LogError("设置出错！！！");
            }
            Vector2 pos = ChessBoard.GetPos(i);

            // Each neighbour is looked up only when it lies inside x 1 to 9 and y 1 to 10, and &&
            // stops early, so GetIndex is never called off the board; at (1,5), for example,
            // isleft is false without any lookup.
            bool isleft = pos.x > 1 && GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(-1,0))] == ChessBoardKind.CantReach;
            bool isright = pos.x < 9 && GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(1,0))] == ChessBoardKind.CantReach;
            bool isup = pos.y < 10 && GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(0,1))] == ChessBoardKind.CantReach;
            bool isdown = pos.y > 1 &&  GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(0,-1))] == ChessBoardKind.CantReach;

            bool isleftdown = pos.x > 1 &&pos.y > 1 && GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(-1,-1))] == ChessBoardKind.CantReach;
            bool isleftup = pos.x > 1 && pos.y < 10 &&GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(-1,1))] == ChessBoardKind.CantReach;
            bool isrightdown = pos.x < 9 && pos.y > 1 && GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(1,-1))] == ChessBoardKind.CantReach;
            bool isrightup = pos.x < 9 && pos.y < 10 && GameModel.Instance.currentChessBoard.board[ChessBoard.GetIndex(pos+new Vector2(1,1))] == ChessBoardKind.CantReach;

            // The arguments pass isdown before isup, which is not the order in which the flags are
            // declared.
            cantView.Show(
                GameModel.Instance.currentChessBoard.board[i] == ChessBoardKind.CantReach,
                isleft,
                isright,
                isdown,
               isup,
               isleftdown,
               isleftup,
               isrightdown,
               isrightup);
            listCantReach[i]=gm;   
        }

        for (int i = 0; i < GameModel.Instance.currentChessBoard.chesses.Count; i++)
        {

            // Cells with no piece get null, so listChess keeps the same indices as chesses.
            if (GameModel.Instance.currentChessBoard.chesses[i].kind!=ChessKind.None)
            {
                GameObject gm = PrefabManager.Instance.CreateChess(GameModel.Instance.currentChessBoard.chesses[i],ChessPar.transform);
                listChess.Add(gm);
            }else
            {
                listChess.Add(null);
            }
        }
        // Makes 90 empty slots, one for each cell of the 9 by 10 grid that the bounds above imply.
        for (int i = 0; i < 90; i++)
        {
            listHasReach.Add(null);
        }
        // Red is shown first, to match the Camp.Red that GameModel.Init sets.
        SetCamp(Camp.Red);
    }
    public void CreateTeach(int index)
    {
        PrefabManager.Instance.CreateTeachObject(index);
    }
}
