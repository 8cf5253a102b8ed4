/*
 * Builds each scene's objects in code and registers the builders under the scene names Engine.Load
 * looks up, setting component fields directly as an inspector would. MainScene puts every lasting
 * manager under one CoreHolder root, while GameScene and both designer scenes start from Board,
 * which makes the camera, the three position markers, the prefabs and a LevelManager. Piece
 * prefabs are named by single letters, upper case for red and lower case for black, and Host.Board
 * prints those letters on its grid.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: each scene's objects with their inspector fields. The art is
/// blank: a prefab is named by the letter the host draws for it.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Register only fills Engine's table; each builder runs later, once per Engine.Load of its
        // scene.
        Engine.Register(DataDef.MAIN_SCENE_NAME, MainScene);
        Engine.Register(DataDef.SELECT_SCENE_NAME, LevelSelect);
        Engine.Register(DataDef.GAME_SCENE_NAME, GameScene);
        // Both designer scenes share one builder; the flag decides whether the name and number
        // fields and the two dropdowns exist.
        Engine.Register(DataDef.DESIGNER_SCENE_NAME, () => LevelDesigner(true));
        Engine.Register(DataDef.DESIGNER_SCENE_NAME1, () => LevelDesigner(false));
    }

    /// <summary>
    /// The objects kept across scene loads.
    /// </summary>
    private static void MainScene()
    {
        // Engine.Load judges each object by its root, so the managers made as children share
        // CoreHolder's fate across scene loads.
        GameObject core = new GameObject("CoreHolder");
        core.AddComponent<CoreHolder>();
        Child(core, "UIManager").AddComponent<UIManager>();
        GameObject audio = Child(core, "AudioManager");
        AudioManager am = audio.AddComponent<AudioManager>();
        am.audioSource = audio.AddComponent<AudioSource>();
        // The clips are blank named objects; AudioManager plays them all through the one
        // AudioSource on the same object.
        am.buttonClip = new AudioClip { name = "button" };
        am.chessClip = new AudioClip { name = "chess" };
        am.resultClip = new AudioClip { name = "result" };
        GameObject win = Child(core, "WinAniCtrl");
        WinAniCtrl ani = win.AddComponent<WinAniCtrl>();
        ani.winCall = new UnityEvent();
        ani.winCallOnce = new UnityEvent();
        ani.pd = win.AddComponent<PlayableDirector>();
        ani.pd.duration = 2;
        ani.callTime = 1;
        ani.speed = 1;
        // Host.Screen prints this text as the result line while the animation is playing.
        ani.showText = Child(win, "showText").AddComponent<Text>();
    }

    private static void LevelSelect()
    {
        // Each scene load removes the objects that are not kept, so the select scene makes its own
        // LevelManager, as Board does for the other scenes.
        new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("LevelSelectMgr").AddComponent<LevelSelectMgr>();
        new GameObject("LevelRet").AddComponent<LevelRet>();
        new GameObject("NormalEvent").AddComponent<NormalEvent>();
    }

    private static void GameScene()
    {
        Board();
        // The three texts go under an object named Canvas, the same name Host.Screen uses to pick
        // shown UI clones.
        GameObject canvas = new GameObject("Canvas");
        GameView view = new GameObject("GameView").AddComponent<GameView>();
        view.remainText = Child(canvas, "remainText").AddComponent<Text>();
        view.campText = Child(canvas, "campText").AddComponent<Text>();
        view.levelNameText = Child(canvas, "levelNameText").AddComponent<Text>();
        // Parents for the blocked-square markers and the piece objects, kept under GameView.
        view.cantReachPar = Child(view.gameObject, "cantReachPar");
        view.ChessPar = Child(view.gameObject, "ChessPar");
        new GameObject("GameModel").AddComponent<GameModel>();
        new GameObject("InputManager").AddComponent<InputManager>();
        new GameObject("GameCtrl").AddComponent<GameCtrl>();
        new GameObject("GameInit").AddComponent<GameInit>();
        new GameObject("NormalEvent").AddComponent<NormalEvent>();
    }

    /// <summary>
    /// "LevelDesigner 1" has no name and number fields and no dropdowns.
    /// </summary>
    private static void LevelDesigner(bool withFields)
    {
        Board();
        LevelDesigner designer = new GameObject("LevelDesigner").AddComponent<LevelDesigner>();
        designer.brushPar = Child(designer.gameObject, "brushPar");
        designer.cantReachPar = Child(designer.gameObject, "cantReachPar");
        designer.chessPar = Child(designer.gameObject, "chessPar");
        if (withFields)
        {
            // These are the fields a host command such as "type LevelDesigner.levelSave ..."
            // fills.
            designer.levelSave = Child(designer.gameObject, "levelSave").AddComponent<InputField>();
            designer.levelNum = Child(designer.gameObject, "levelNum").AddComponent<InputField>();
            designer.allLevel = Child(designer.gameObject, "allLevel").AddComponent<Dropdown>();
            // Each dropdown starts with a single "Empty" option at index 0.
            designer.allLevel.options.Add(new Dropdown.OptionData("Empty"));
            designer.allLevelBackUp = Child(designer.gameObject, "allLevelBackUp").AddComponent<Dropdown>();
            designer.allLevelBackUp.options.Add(new Dropdown.OptionData("Empty"));
        }
    }

    /// <summary>
    /// Camera, board markers ((1,1) top left, one world unit a cell), prefabs and levels.
    /// </summary>
    private static void Board()
    {
        GameObject cam = new GameObject("Main Camera");
        // Orthographic size 10 makes the view 20 world units high, the scale Host.ScreenPos
        // converts with.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>().orthographicSize = 10;
        cam.AddComponent<CameraAdjust>();

        ChessBoardPosMgr pos = new GameObject("ChessBoardPosMgr").AddComponent<ChessBoardPosMgr>();
        pos.object1_1 = Child(pos.gameObject, "1_1");
        // 1_2 sits one unit right of 1_1 and 2_1 one unit below it; Host.Square measures every
        // position from 1_1.
        pos.object1_1.transform.position = new Vector3(-4, 4.5f, 0);
        pos.object1_2 = Child(pos.gameObject, "1_2");
        pos.object1_2.transform.position = new Vector3(-3, 4.5f, 0);
        pos.object2_1 = Child(pos.gameObject, "2_1");
        pos.object2_1.transform.position = new Vector3(-4, 3.5f, 0);

        PrefabManager pm = new GameObject("PrefabManager").AddComponent<PrefabManager>();
        string[] kinds = { "Jiang", "Shi", "Xiang", "Ma", "Ju", "Pao", "Zu" };
        for (int i = 0; i < kinds.Length; i++)
        {
            // Field names are built from kinds, so their order must match the letters: i = 4 sets
            // HongJuPrefab to "R" and HeiJuPrefab to "r".
            typeof(PrefabManager).GetField("Hong" + kinds[i] + "Prefab").SetValue(pm, Piece("KAEHRCP".Substring(i, 1)));
            typeof(PrefabManager).GetField("Hei" + kinds[i] + "Prefab").SetValue(pm, Piece("kaehrcp".Substring(i, 1)));
        }
        // The blocked-square prefab "#" gets four corner arrays of three children each; Host.Board
        // reads leftUpObj[1] and [2] to decide whether to draw it.
        pm.cantReachPrefab = Engine.Prefab("#");
        CantReachView view = pm.cantReachPrefab.AddComponent<CantReachView>();
        view.leftUpObj = Corners(pm.cantReachPrefab);
        view.rightUpObj = Corners(pm.cantReachPrefab);
        view.rightDownObj = Corners(pm.cantReachPrefab);
        view.leftDownObj = Corners(pm.cantReachPrefab);
        pm.chessNextPrefab = Engine.Prefab("+");
        pm.hasReachPrefab = Engine.Prefab("o");
        pm.XiangPiPrefab = Engine.Prefab("Eraser");
        pm.teachPrefab = new[] { Engine.Prefab("Teach0") };
        pm.winPrefab = Engine.Prefab("Win");
        pm.losePrefab = Engine.Prefab("Lose");

        new GameObject("LevelManager").AddComponent<LevelManager>();
    }

    private static GameObject Piece(string letter)
    {
        GameObject piece = Engine.Prefab(letter);
        // An opaque lerp colour; Host.Board draws a piece only while its sprite alpha is above
        // 0.5.
        piece.AddComponent<SpriteColorLerp>().lerpColor = new Color(1, 1, 1, 1);
        return piece;
    }

    private static GameObject[] Corners(GameObject parent)
    {
        GameObject[] corners = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The corners are prefabs as well, so they get no Awake or Update of their own.
            corners[i] = Engine.Prefab("corner" + i);
            corners[i].transform.parent = parent.transform;
        }
        return corners;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
