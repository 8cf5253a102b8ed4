/*
 * Holds the state of one game and applies moves to it. Init loads a board, either from
 * LevelManager by the stored level id or, when the "Test" setting is nonzero, from JSON stored
 * under "TestLevel", so it needs LevelManager.Instance to be ready first. PlayAStep saves a record
 * of each move, moves the piece, marks the target cell as reached, recomputes every piece's next
 * positions, switches the side to move and uses up one step. It then checks for a win, which means
 * no Empty cell is left, before it checks for a loss, which means the steps have run out or the
 * side to move has no pieces.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameModel : MonoBehaviour
{
    public static GameModel Instance;
    public string currentLevel;
    /// <summary>
    /// Stores one record per move, holding both cells' kinds and camps, whether the target was
    /// already reached, and the side that moved.
    /// </summary>
    public List<RecordStep> listStepHis = new List<RecordStep>();

    public GameState gameState;

    //教学
    public bool isTeaching;
    public int teachNum;

    public int stepRemain;

    public ChessBoard currentChessBoard;
    public Chess currentChess;
    public Camp currentCamp;

    private void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        if (PlayerPrefs.GetInt("Test",0)==0)
        {
            // Falls back to "Level0" when no current level has been stored.
            currentLevel = PlayerPrefs.GetString("currentLevel", "Level0");
            currentChessBoard = LevelManager.Instance.GetChessBoard(currentLevel);
        }else
        {
            string json = PlayerPrefs.GetString("TestLevel", "");
            currentLevel = "沙场点兵";
            currentChessBoard = (ChessBoard)JsonUtility.FromJson(json, typeof(ChessBoard));
        }

        isTeaching = currentChessBoard.isTeaching;
        if (isTeaching)
        {
            gameState = GameState.Teaching;
            teachNum = currentChessBoard.teachingNumber;
        }
        else
        {
            gameState = GameState.WaitForTouch;
        }

        stepRemain = currentChessBoard.GetStepRemain();
        currentCamp = Camp.Red;
        // Next positions are computed before the first touch so that moves can be shown right
        // away.
        UpdateChessNext();
        listStepHis.Clear();

  
    }

    public RecordStep GetLastRecord()
    {
        // Throws when no move has been played yet, because index -1 is out of range.
        return listStepHis[listStepHis.Count - 1];
    }

    public void PlayAStep(Vector2 posChessFrom,Vector2 posChessTo)
    {
        Chess chessFrom = currentChessBoard.GetChess(posChessFrom);
        Chess chessTo = currentChessBoard.GetChess(posChessTo);
        if (!currentChessBoard.GetChess(posChessFrom).hasChess)
        {
            Debug.LogError("不能从没有棋的地方走子！！！");
        }

        RecordStep record = new RecordStep();
        record.posFrom = posChessFrom;
        record.posTo = posChessTo;
        record.chessKindFrom = chessFrom.kind;
        record.chessKindTo = chessTo.kind;
        record.campFrom = chessFrom.camp;
        record.campTo = chessTo.camp;
        record.nowWhoPlay = currentCamp;
        // Must be read before the assignment further down marks the target as HasReached, or it
        // would always be true.
        record.hasReachTo = currentChessBoard.board[ChessBoard.GetIndex(posChessTo)] == ChessBoardKind.HasReached;

        listStepHis.Add(record);

        chessTo.kind = chessFrom.kind;
        chessTo.camp = chessFrom.camp;
        chessFrom.kind = ChessKind.None;
        chessFrom.camp = Camp.None;
        currentChessBoard.board[ChessBoard.GetIndex(posChessTo)] = ChessBoardKind.HasReached;
        currentChess = chessTo;

        // Runs after the board changes and before the side switches, so every piece sees the board
        // as it now stands.
        UpdateChessNext();

        // Any camp other than Black, including None, switches to Black.
        if (currentCamp == Camp.Black)
        {
            currentCamp = Camp.Red;
        }else
        {
            currentCamp = Camp.Black;
        }



        stepRemain--;

        //胜利判断
        bool isWin = true;
        // CantReach and HasReached cells both count as filled, so the game is won once every
        // reachable cell has been visited at least once.
        for (int i = 0; i < currentChessBoard.board.Count; i++)
        {
            if (currentChessBoard.board[i] == ChessBoardKind.Empty)
            {
                isWin = false;
                break;
            }
        }
        // The win test runs first, so a final move that fills the last Empty cell wins even when
        // it brings stepRemain to 0.
        if (isWin)
        {
            gameState = GameState.CantTouch;
            GameCtrl.Instance.Win();
            return;
        }
        if (stepRemain <= 0)
        {
            gameState = GameState.CantTouch;
            GameCtrl.Instance.Lose();
        }
        else if (!HasChess(currentCamp))
        {
            gameState = GameState.CantTouch;
            GameCtrl.Instance.Lose();
        }
    }

    public bool HasChess(Camp c)
    {
        for (int i = 0; i < currentChessBoard.chesses.Count; i++)
        {
            if (currentChessBoard.chesses[i].hasChess && currentChessBoard.chesses[i].camp==c)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 更新各个棋子下一步的位置
    /// </summary>
    public void UpdateChessNext()
    {
        // Each piece gets the whole board, so its next positions can depend on other pieces and on
        // cell kinds.
        for (int i = 0; i < currentChessBoard.chesses.Count; i++)
        {
            currentChessBoard.chesses[i].UpdateNextPos(currentChessBoard);
        }
    }
}
