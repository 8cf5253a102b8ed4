/*
 * Runs a level editor for a 9 by 10 board. The board data being edited lives in currentChessBoard.
 * Two 90-slot lists, indexed like the board, hold the scene objects for each square's blocked
 * marker and piece. CreateBrush picks a brush and spawns its cursor icon; while that icon exists,
 * Update snaps it to the square under the mouse and, while the left button is held, writes the
 * brush into both the board data and the matching list slots. Load and LoadTest rebuild the scene
 * from a stored board after Clear empties it, Save hands the board to LevelManager, and Play
 * stores it in PlayerPrefs and switches to the game scene.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelDesigner : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it points at the most recently awakened editor.
    /// </summary>
    public static LevelDesigner Instance;

    /// <summary>
    /// Board data being edited. Clear and Save replace it with a new object, so hold no reference
    /// to it across those calls.
    /// </summary>
    public ChessBoard currentChessBoard;
    /// <summary>
    /// Brush icon that follows the cursor. While it is null Update does nothing, so painting only
    /// starts after CreateBrush.
    /// </summary>
    public GameObject currentObject;

    /// <summary>
    /// Brush applied on click; CreateBrush sets it together with currentObject.
    /// </summary>
    public BrushKind currentBrush;
    public GameObject brushPar;
    public GameObject cantReachPar;
    public GameObject chessPar;
    /// <summary>
    /// Blocked-square marker objects by board index. Init and Clear fill this with 90 nulls, so any
    /// index can be assigned directly and a null slot means no marker.
    /// </summary>
    public List<GameObject> listCantReach = new List<GameObject>();
    /// <summary>
    /// Piece objects by board index, kept in the same shape as listCantReach.
    /// </summary>
    public List<GameObject> listChess = new List<GameObject>();

    /// <summary>
    /// Level id, typed by the user or filled by Load; Save copies it into the board's id.
    /// </summary>
    public InputField levelSave;
    /// <summary>
    /// Level number as text; Save parses it and subtracts one.
    /// </summary>
    public InputField levelNum;
    /// <summary>
    /// After InitDropDown, option 0 is "Empty" and option k shows the id of the main set's
    /// boards[k-1].
    /// </summary>
    public Dropdown allLevel;
    /// <summary>
    /// Same layout as allLevel, built from the backup set.
    /// </summary>
    public Dropdown allLevelBackUp;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Init runs before the dropdowns are built, so a board saved by Play is restored even in a
    /// scene without allLevel. InitDropDown also reads LevelManager.Instance, which must exist by
    /// then.
    /// </summary>
    private void Start()
    {
        Init();
        if(allLevel!=null)
          InitDropDown();
    }

    /// <summary>
    /// Resets the lists and board like Clear, but destroys nothing, since no marker or piece
    /// objects exist yet at startup.
    /// </summary>
    private void Init()
    {
        listCantReach.Clear(); listChess.Clear();
        currentChessBoard = new ChessBoard();
        currentChessBoard.Init();
        // One slot per square of the 9 by 10 board; the loops in Clear use the same count.
        for (int i = 0; i < 90; ++i) { listCantReach.Add(null); listChess.Add(null); }

        // LoadTest may replace the empty board just made with one stored by Play.
        LoadTest();
    }

    /// <summary>
    /// Stores the board as JSON under "TestLevel" with "Test" set to 1, then switches scene. When
    /// the editor starts again, LoadTest reads that key, so the edited board survives the trip to
    /// the game scene.
    /// </summary>
    public void Play()
    {
        // JsonUtility writes only fields Unity can serialize, so anything else on ChessBoard is
        // lost in this round trip.
        string str = JsonUtility.ToJson(currentChessBoard);
        PlayerPrefs.SetString("TestLevel", str);
        PlayerPrefs.SetInt("Test", 1);
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene");
    }

    /// <summary>
    /// Rebuilds both dropdowns from LevelManager; Save calls it again so a new id appears at once.
    /// Example: with main boards whose ids are a and b, the list reads Empty, a, b, and option
    /// value 2 names b, level number 2.
    /// </summary>
    public void InitDropDown()
    {
        allLevel.options.Clear();
        allLevel.options.Add(new Dropdown.OptionData("Empty"));
        LevelInfo li = LevelManager.Instance.levelInfo;
        for (int i = 0; i < li.boards.Count; ++i)
        {
            allLevel.options.Add(new Dropdown.OptionData(li.boards[i].id));
        }

        allLevelBackUp.options.Clear();
        allLevelBackUp.options.Add(new Dropdown.OptionData("Empty"));
        LevelInfo liBackUp = LevelManager.Instance.levelInfoBackUp;
        for (int i = 0; i < liBackUp.boards.Count; ++i)
        {
            allLevelBackUp.options.Add(new Dropdown.OptionData(liBackUp.boards[i].id));
        }
    }

    /// <summary>
    /// indexOfDic 0 saves into the main level set and 1 into the backup set; any other value does
    /// nothing.
    /// </summary>
    public void Save(int indexOfDic)
    {
        if (indexOfDic == 0)
        {
            // int.Parse throws on empty or non-numeric text, before the board's id is set. The
            // field holds the 1-based level number, as Load fills it, and AddChessBoard takes a
            // 0-based index.
            int num = int.Parse(levelNum.text);
            currentChessBoard.id = levelSave.text;
            LevelManager.Instance.AddChessBoard(currentChessBoard, num - 1);

            // From here on, edits go to a new board filled from the saved one, so later brush
            // strokes write to a separate object rather than the one just passed to LevelManager.
            ChessBoard t = currentChessBoard;
            currentChessBoard = new ChessBoard(); currentChessBoard.Init(); currentChessBoard.Copy(t);
            // Refreshes the dropdowns so the saved id is listed.
            InitDropDown();
        }
        else if (indexOfDic == 1)
        {
            // Same steps as the main branch, into the backup set through AddChessBoardBackUp.
            int num = int.Parse(levelNum.text);
            currentChessBoard.id = levelSave.text;
            LevelManager.Instance.AddChessBoardBackUp(currentChessBoard, num - 1);

            ChessBoard t = currentChessBoard;
            currentChessBoard = new ChessBoard(); currentChessBoard.Init(); currentChessBoard.Copy(t);
            InitDropDown();
        }
    }

    /// <summary>
    /// Destroys every marker and piece object, then resets the lists and board as Init does. Load
    /// and LoadTest call it first, so the copied board lands on a fresh board with empty slots.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < 90; ++i) { Destroy(listCantReach[i]); Destroy(listChess[i]); }
        listCantReach.Clear(); listChess.Clear();
        currentChessBoard = new ChessBoard();
        currentChessBoard.Init();
        for (int i = 0; i < 90; ++i) { listCantReach.Add(null); listChess.Add(null); }
    }

    /// <summary>
    /// Resets only the UI: selects the Empty option and blanks the id field. The board and its
    /// scene objects stay as they are.
    /// </summary>
    public void _SetClear()
    {
        if (allLevel != null && levelSave != null)
        {
            allLevel.value = 0;
            levelSave.text = "";
        }
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a key that was never set, so nothing loads
    /// until Play has stored a board.
    /// </summary>
    public void LoadTest()
    {
        string str = PlayerPrefs.GetString("TestLevel");
        if(str != "")
        {
            Clear();
            // Parses the JSON written by Play and copies it into the fresh board that Clear just
            // created.
            ChessBoard cb = (ChessBoard)(JsonUtility.FromJson(str, typeof(ChessBoard)));
            currentChessBoard.Copy(cb);
            // Each square gets a marker object if it is blocked and a piece object if its chess
            // entry has one, filling the slots Clear emptied.
            for (int i = 0; i < currentChessBoard.board.Count; ++i)
            {
                // Blocked squares get a blocked-square marker. Pieces are spawned
                // separately, so a square can get both.
                if (currentChessBoard.board[i] == ChessBoardKind.CantReach)
                {
                    listCantReach[i] = PrefabManager.Instance.CreateCantReach(ChessBoard.GetPos(i), cantReachPar.transform);
                }

                if (currentChessBoard.chesses[i].hasChess)
                {
                    listChess[i] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[i], chessPar.transform);
                }
            }
            // This step is skipped when either field is unassigned; the board itself is still
            // loaded.
            if(levelSave!=null && levelNum!=null)
            {
                levelSave.text = currentChessBoard.id;
                // The number field gets the board's 1-based number in the main set, as Load fills
                // it, or -1 when the set holds no board of that id.
                levelNum.text = LevelManager.Instance.GetNum(currentChessBoard.id).ToString();
            }
        }
    }

    /// <summary>
    /// Loads the board whose id is the selected option's text, from the main set for 0 or the
    /// backup set for 1. If the lookup returns null, nothing is cleared or changed.
    /// </summary>
    public void Load(int indexOfDic)
    {
        if (indexOfDic == 0 && LevelManager.Instance.GetChessBoard(allLevel.options[allLevel.value].text) != null)
        {
            // Clear runs only after the lookup succeeds, so a failed load keeps the current board
            // and its objects.
            Clear();
            // The same lookup runs a second time to fetch the board.
            ChessBoard cb = LevelManager.Instance.GetChessBoard(allLevel.options[allLevel.value].text);
            currentChessBoard.Copy(cb);
            // Same rebuild loop as LoadTest: a marker for each blocked square and a piece object
            // for each occupied chess entry.
            for (int i = 0; i < currentChessBoard.board.Count; ++i)
            {
                if (currentChessBoard.board[i] == ChessBoardKind.CantReach)
                {
                    listCantReach[i] = PrefabManager.Instance.CreateCantReach(ChessBoard.GetPos(i), cantReachPar.transform);
                }

                if(currentChessBoard.chesses[i].hasChess)
                {
                    listChess[i] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[i], chessPar.transform);
                }
            }
            levelSave.text = allLevel.options[allLevel.value].text;
            // The dropdown index doubles as the 1-based level number because option 0 is Empty.
            // For example, value 3 puts "3" here, and a later Save stores the board at index 2.
            levelNum.text = allLevel.value.ToString();
        }
        else if (indexOfDic == 1 && LevelManager.Instance.GetChessBoardBackUp(allLevelBackUp.options[allLevelBackUp.value].text) != null)
        {
            Clear();
            // Backup branch: same steps, reading from the backup set and its dropdown.
            ChessBoard cb = LevelManager.Instance.GetChessBoardBackUp(allLevelBackUp.options[allLevelBackUp.value].text);
            currentChessBoard.Copy(cb);
            for (int i = 0; i < currentChessBoard.board.Count; ++i)
            {
                if (currentChessBoard.board[i] == ChessBoardKind.CantReach)
                {
                    listCantReach[i] = PrefabManager.Instance.CreateCantReach(ChessBoard.GetPos(i), cantReachPar.transform);
                }

                if (currentChessBoard.chesses[i].hasChess)
                {
                    listChess[i] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[i], chessPar.transform);
                }
            }
            levelSave.text = allLevelBackUp.options[allLevelBackUp.value].text;
            // Same numbering for the backup list: option 1 becomes "1", which Save turns into
            // backup index 0.
            levelNum.text = allLevelBackUp.value.ToString();
        }

    }

    /// <summary>
    /// num is cast straight to BrushKind, so it must match that enum's values. The old cursor icon
    /// is destroyed before the new one is made, leaving at most one icon.
    /// </summary>
    public void CreateBrush(int num)
    {
        BrushKind bk = (BrushKind)num;
        if (currentObject != null)
            Destroy(currentObject);
        currentObject = PrefabManager.Instance.CreateIcon(bk, brushPar.transform);
        currentBrush = bk;
    }

    /// <summary>
    /// Each frame while a brush icon exists, this maps the mouse to board coordinates, snaps the
    /// icon to that square when it lies on the board, and paints while the left button is held. Off
    /// the board the icon just follows the cursor.
    /// </summary>
    private void Update()
    {
        if (currentObject != null)
        {
            // GetBoardPos can return coordinates of 0 or beyond the far edge, so InBoard filters
            // them before any index lookup below.
            Vector2 boardPos = ChessBoardPosMgr.Instance.GetBoardPos(Input.mousePosition + new Vector3(0, 0, 1));

            if (ChessBoard.InBoard(boardPos))
            {
                currentObject.transform.position = ChessBoardPosMgr.Instance.GetWorldPos(boardPos);

                // GetMouseButton stays true while the button is held, so dragging paints every
                // square passed over and repaints the current square each frame.
                if (Input.GetMouseButton(0))
                {
                    switch (currentBrush)
                    {
                        // Blocks the square: drops any piece data and piece object, then adds a
                        // marker only when the slot is empty, so holding the button does not stack
                        // markers.
                        case BrushKind.CantReach:
                            currentChessBoard.SetNullChess(boardPos);
                            // The index from GetIndex is used for the board data and both object
                            // lists, so all three must stay aligned.
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.CantReach;
                            if(listChess[ChessBoard.GetIndex(boardPos)] !=null)
                            {
                                Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                                listChess[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] == null)
                                listCantReach[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateCantReach(boardPos, cantReachPar.transform);
                            break;

                        // Resets the square to Empty and removes whichever of its piece and marker
                        // objects exist.
                        case BrushKind.Eraser:
                            currentChessBoard.SetNullChess(boardPos);
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.Empty;
                            if (listChess[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                                listChess[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;


                        // Each piece brush writes kind and camp into the square's chess entry,
                        // marks the square HasReached, replaces the piece object with a new one,
                        // and removes any blocked marker. The Hei cases set Camp.Black and the
                        // Hong cases set Camp.Red.
                        case BrushKind.HeiJiang:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Jiang;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            // The old piece object is destroyed before CreateChess on each frame
                            // the button is held, so only the newest object stays in the slot.
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Same steps as HeiJiang, with kind Ju.
                        case BrushKind.HeiJu:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Ju;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Same steps, with kind Ma.
                        case BrushKind.HeiMa:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Ma;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Same steps, with kind Pao.
                        case BrushKind.HeiPao:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Pao;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Same steps, with kind Shi.
                        case BrushKind.HeiShi:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Shi;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Same steps, with kind Xiang.
                        case BrushKind.HeiXiang:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Xiang;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Same steps, with kind Zu.
                        case BrushKind.HeiZu:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Zu;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Black;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;



                        // The red brushes repeat the black ones above with Camp.Red, one case per
                        // kind.
                        case BrushKind.HongJiang:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Jiang;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        case BrushKind.HongJu:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Ju;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        case BrushKind.HongMa:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Ma;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        case BrushKind.HongPao:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Pao;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        case BrushKind.HongShi:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Shi;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        case BrushKind.HongXiang:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Xiang;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        case BrushKind.HongZu:
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].kind = ChessKind.Zu;
                            currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)].camp = Camp.Red;
                            currentChessBoard.board[ChessBoard.GetIndex(boardPos)] = ChessBoardKind.HasReached;
                            Destroy(listChess[ChessBoard.GetIndex(boardPos)]);
                            listChess[ChessBoard.GetIndex(boardPos)] = PrefabManager.Instance.CreateChess(currentChessBoard.chesses[ChessBoard.GetIndex(boardPos)], chessPar.transform);
                            if (listCantReach[ChessBoard.GetIndex(boardPos)] != null)
                            {
                                Destroy(listCantReach[ChessBoard.GetIndex(boardPos)]);
                                listCantReach[ChessBoard.GetIndex(boardPos)] = null;
                            }
                            break;
                        // Any other brush value paints nothing; the icon still snaps to the
                        // square.
                        default:
                            break;
                    }
                }
            }
            else
                currentObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 1);
        }
    }
}
