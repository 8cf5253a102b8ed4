/*
 * Runs the play of a level: Start initialises GameModel before GameView, which is given the
 * model's step count and level name, then draws the board. Each Update acts only on the frame the
 * pointer is released over the board: a tap on a piece of the camp to move selects it, a tap on
 * one of the selection's nextPos squares plays the move through GameModel.PlayAStep and redraws
 * both squares, and any other tap clears the markers. Undo restores both squares from the last
 * RecordStep; Win and Lose queue a result prefab and play the animation.
 */
using UnityEngine;

/// <summary>
/// GameScene's start: joins input, GameModel and GameView.
/// </summary>
public class GameCtrl : MonoBehaviour
{
    public static GameCtrl Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // The model goes first, since the view's Init and level name read values it holds.
        GameModel.Instance.Init();
        GameView.Instance.Init(GameModel.Instance.stepRemain);
        GameView.Instance.SetLevelName(GameModel.Instance.currentLevel);
        UpdateView();
        if (GameModel.Instance.isTeaching)
        {
            GameView.Instance.CreateTeach(GameModel.Instance.teachNum);
        }
    }

    /// <summary>
    /// Acts on the point where the finger lifts.
    /// </summary>
    private void Update()
    {
        if (GameModel.Instance.gameState == GameState.CantTouch || !InputManager.Instance.GetMouseUp())
        {
            return;
        }
        Vector2 pos = ChessBoardPosMgr.Instance.GetBoardPos(InputManager.Instance.MousePos());
        if (!ChessBoard.InBoard(pos))
        {
            return;
        }
        Chess chess = GameModel.Instance.currentChessBoard.GetChess(pos);
        Chess current = GameModel.Instance.currentChess;
        // Tapping another piece of the same camp simply switches the selection.
        if (chess.hasChess && chess.camp == GameModel.Instance.currentCamp)
        {
            GameModel.Instance.currentChess = chess;
            GameView.Instance.CreateChessNext(chess);
            GameView.Instance.CreateChessTemp(chess);
        }
        else if (current != null && current.camp == GameModel.Instance.currentCamp && current.nextPos.Contains(pos))
        {
            // Only a selection of the camp to move, with pos in its nextPos, reaches here; from is
            // saved so both squares can be redrawn after the move.
            Vector2 from = current.pos;
            GameModel.Instance.PlayAStep(from, pos);
            DrawChess(from);
            DrawChess(pos);
            UpdateView();
        }
        else
        {
            // The selection stays in currentChess; only its markers and ghost are removed.
            GameView.Instance.ClearChessNext();
            GameView.Instance.DesChessTemp();
        }
    }

    /// <summary>
    /// 悔棋：撤回最后一步
    /// </summary>
    public void Undo()
    {
        GameModel model = GameModel.Instance;
        if (model.gameState == GameState.CantTouch || model.listStepHis.Count == 0)
        {
            return;
        }
        RecordStep record = model.GetLastRecord();
        Chess chessFrom = model.currentChessBoard.GetChess(record.posFrom);
        Chess chessTo = model.currentChessBoard.GetChess(record.posTo);
        chessFrom.kind = record.chessKindFrom;
        chessFrom.camp = record.campFrom;
        chessTo.kind = record.chessKindTo;
        chessTo.camp = record.campTo;
        // A square first reached by this step goes back to Empty, which returns it to
        // GetStepRemain's count, and its marker is removed; squares reached earlier keep theirs.
        if (!record.hasReachTo)
        {
            model.currentChessBoard.board[ChessBoard.GetIndex(record.posTo)] = ChessBoardKind.Empty;
            GameView.Instance.DesHasReach(record.posTo);
        }
        model.currentCamp = record.nowWhoPlay;
        model.stepRemain++;
        model.listStepHis.RemoveAt(model.listStepHis.Count - 1);
        // The selection is dropped and next positions are recomputed for the restored board.
        model.currentChess = null;
        model.UpdateChessNext();
        DrawChess(record.posFrom);
        DrawChess(record.posTo);
        UpdateView();
    }

    /// <summary>
    /// A win unlocks the next level of the set.
    /// </summary>
    public void Win()
    {
        int num = LevelManager.Instance.GetNum(GameModel.Instance.currentLevel);
        // GetNum is 1-based, so num is also the next level's 0-based index.
        if (num != -1 && LevelManager.Instance.GetName(num + 1) != "" && num > PlayerPrefs.GetInt(DataDef.MAX_LEVEL_NUM, 0))
        {
            // Example: finishing level 3 stores 3, the index of level 4, if level 4 exists and 3
            // is above the stored value, so the maximum never goes down.
            PlayerPrefs.SetInt(DataDef.MAX_LEVEL_NUM, num);
        }
        // The result prefab is hooked to winCallOnce before the animation starts.
        WinAniCtrl.Instance.winCallOnce.AddListener(PrefabManager.Instance.CreateWinPrefab);
        WinAniCtrl.Instance.Play(DataDef.WIN_TEXT);
    }

    public void Lose()
    {
        WinAniCtrl.Instance.winCallOnce.AddListener(PrefabManager.Instance.CreateLosePrefab);
        WinAniCtrl.Instance.Play(DataDef.LOSE_TEXT);
    }

    private void DrawChess(Vector2 pos)
    {
        Chess c = GameModel.Instance.currentChessBoard.GetChess(pos);
        // Each square is redrawn from the model: a piece is created if one is there, otherwise the
        // square's piece view is removed.
        if (c.hasChess)
        {
            GameView.Instance.CreateChess(c);
        }
        else
        {
            GameView.Instance.DesChess(pos);
        }
    }

    /// <summary>
    /// Steps, camp, reached markers; the selection's markers and ghosts are cleared.
    /// </summary>
    private void UpdateView()
    {
        GameModel model = GameModel.Instance;
        GameView.Instance.SetStep(model.stepRemain);
        GameView.Instance.SetCamp(model.currentCamp);
        GameView.Instance.SetChessCamp(model.currentCamp, model.currentChessBoard.chesses);
        for (int i = 0; i < model.currentChessBoard.board.Count; i++)
        {
            // Markers already drawn are skipped, so repeated updates never add one twice; only
            // Undo removes them.
            if (model.currentChessBoard.board[i] == ChessBoardKind.HasReached && !GameView.Instance.HasHasReach(ChessBoard.GetPos(i)))
            {
                GameView.Instance.CreateHasReach(ChessBoard.GetPos(i));
            }
        }
        GameView.Instance.ClearChessNext();
        GameView.Instance.DesChessTemp();
    }
}
