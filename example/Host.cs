/*
 * Drives the game from text: Main builds a fresh player, prints the screen, then reads standard
 * input a line at a time, echoes each non-blank line with "> " and prints what Run returns. Run
 * turns a command into input state or a reflective call, steps Engine frames and renders Screen,
 * so every command ends with a full text snapshot. Screen gathers whichever singletons the current
 * scene made, and Board draws one character per square by mapping each object's world position
 * back through the board markers. Start must run before Run, since it loads the scenes whose
 * objects the other calls look up.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: opens a scene, reads one command a line from standard input, runs the frames
/// it needs and prints the screen as text.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        // The data path goes four directories above the build output and then into src; all
        // arguments are joined with spaces so a scene name containing spaces can be passed
        // unquoted, and with no arguments the level select scene opens.
        Start(Path.Combine(AppContext.BaseDirectory, "../../../../src"), args.Length > 0 ? string.Join(" ", args) : DataDef.SELECT_SCENE_NAME);
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped without an echo, since Run needs at least one word for
            // words[0].
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line);
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// A fresh player: MainScene makes the kept objects, then the scene named opens.
    /// </summary>
    public static void Start(string dataPath, string scene)
    {
        Engine.Reset();
        Application.dataPath = Path.GetFullPath(dataPath);
        Scenes.Register();
        Engine.Load(DataDef.MAIN_SCENE_NAME);
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command; an exception is printed and the host goes on, as Unity logs it.
    /// </summary>
    public static string Run(string line)
    {
        // At most three words: the third keeps the rest of the line, so "tap 3 4 x" gives tap, 3
        // and "4 x", and repeated spaces yield no empty words.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "tap":
                    // The touch exists for this one frame only, and the array is emptied before
                    // the two frames that follow.
                    Input.touches = new[] { new Touch { position = ScreenPos(words) } };
                    Engine.Frame();
                    Input.touches = new Touch[0];
                    break;
                case "mouse":
                    Input.mousePosition = ScreenPos(words);
                    // Button 0 is down only during this frame, so the following frames see it up.
                    Input.mouseButtons[0] = true;
                    Engine.Frame();
                    Input.mouseButtons[0] = false;
                    break;
                case "call":
                    Component target = Find(words[1], out string method);
                    MethodInfo m = target.GetType().GetMethod(method);
                    // "call GameCtrl.Undo" invokes a public method with no arguments; a third word
                    // is parsed as one int argument, as in "call LevelSelectMgr.Select 2".
                    m.Invoke(target, words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
                    break;
                case "type":
                    Component field = Find(words[1], out string fieldName);
                    Component input = (Component)field.GetType().GetField(fieldName).GetValue(field);
                    // The named field must hold a Dropdown or an InputField: a Dropdown takes the
                    // third word as its index, an InputField as its text, or an empty text when no
                    // third word is given.
                    if (input is Dropdown) ((Dropdown)input).value = int.Parse(words[2]);
                    else ((InputField)input).text = words.Length > 2 ? words[2] : "";
                    break;
                case "scene":
                    // Substring(6) drops "scene " from the trimmed line, keeping any spaces inside
                    // the scene name.
                    UnityEngine.SceneManagement.SceneManager.LoadScene(line.Trim().Substring(6));
                    break;
                case "wait":
                    // Sixty frames count as a second, so "wait 1.5" runs 90 frames.
                    for (int i = 0; i < float.Parse(words[1]) * 60; i++) Engine.Frame();
                    break;
                default:
                    throw new ArgumentException("unknown command: " + words[0]);
            }
            // One frame for what the command set off (a scene loads at its end), one for the Starts.
            Engine.Frame();
            Engine.Frame();
        }
        catch (Exception e)
        {
            // MethodInfo.Invoke wraps what the called method threw, so the inner exception's
            // message is printed instead.
            Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        return Screen();
    }

    private static Component Find(string name, out string member)
    {
        string[] parts = name.Split('.');
        // A name without a dot throws here and is reported by Run like any other error.
        member = parts[1];
        // The type is looked up in the game's own assembly; an unknown name gives null, no
        // component matches it, and the "no ... in this scene" error follows.
        Type type = typeof(GameCtrl).Assembly.GetType(parts[0]);
        // The exact type must match, and the first component found is used if several exist.
        Component found = UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(c => c.GetType() == type);
        if (found == null) throw new ArgumentException("no " + parts[0] + " in this scene");
        return found;
    }

    /// <summary>
    /// Where square (x, y) is drawn on the screen, as the camera maps it.
    /// </summary>
    private static Vector3 ScreenPos(string[] words)
    {
        Vector3 world = ChessBoardPosMgr.Instance.GetWorldPos(new Vector2(int.Parse(words[1]), int.Parse(words[2].Split(' ')[0])));
        Camera cam = Camera.main;
        // World units per pixel: the orthographic camera shows 2 * orthographicSize units over the
        // screen height, so with size 10 and a 1000-pixel screen one pixel is 0.02 units.
        float unit = 2 * cam.orthographicSize / UnityEngine.Screen.height;
        // Offsets from the camera centre are scaled to pixels and moved to the screen centre;
        // continuing the example, a square 4 units right of the camera lands 200 pixels right of
        // centre.
        return new Vector3((world.x - cam.transform.position.x) / unit + UnityEngine.Screen.width / 2f, (world.y - cam.transform.position.y) / unit + UnityEngine.Screen.height / 2f, 0);
    }

    /// <summary>
    /// The board (row y 1 at the top), the texts and what else is shown.
    /// </summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder("scene: " + Engine.scene + "\n");
        if (ChessBoardPosMgr.Instance != null) sb.Append(Board());
        if (GameView.Instance != null)
        {
            sb.Append("steps: " + GameView.Instance.remainText.text + "  camp: " + GameView.Instance.campText.text + "  level: " + GameView.Instance.levelNameText.text.Replace("\n", "") + "\n");
        }
        if (LevelDesigner.Instance != null)
        {
            LevelDesigner d = LevelDesigner.Instance;
            sb.Append("brush: " + (d.currentObject != null ? d.currentBrush.ToString() : "none") + "\n");
            if (d.levelSave != null) sb.Append("levelSave: " + d.levelSave.text + "  levelNum: " + d.levelNum.text + "\n" + Options("allLevel", d.allLevel) + Options("allLevelBackUp", d.allLevelBackUp));
        }
        if (LevelSelectMgr.Instance != null)
        {
            LevelInfo levels = LevelManager.Instance.levelInfo;
            for (int i = 0; i < levels.boards.Count; i++)
            {
                // A level shows as locked when its 0-based index is above the stored maximum,
                // which defaults to 0, so at first only level 0 is open.
                sb.Append("level " + i + ": " + levels.boards[i].id + (i <= PlayerPrefs.GetInt(DataDef.MAX_LEVEL_NUM, 0) ? "" : " (locked)") + "\n");
            }
            sb.Append("current level: " + PlayerPrefs.GetInt(DataDef.CURRENT_LEVEL_NUM, -1) + "\n");
        }
        if (WinAniCtrl.Instance != null && WinAniCtrl.Instance.isPlaying) sb.Append("result: " + WinAniCtrl.Instance.showText.text.Replace("\n", "") + "\n");
        // Lists instantiated clones that sit at the root or directly under an object named Canvas,
        // in the order FindObjectsOfType returns them.
        string shown = string.Join(" ", UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name.EndsWith("(Clone)") && (t.parent == null || t.parent.gameObject.name == "Canvas")).Select(t => t.gameObject.name));
        if (shown != "") sb.Append("shown: " + shown + "\n");
        return sb.ToString();
    }

    private static string Options(string name, Dropdown dropdown)
    {
        // The selected option is bracketed, e.g. "allLevel: [0 Empty]" for a designer dropdown
        // holding only its first option.
        return name + ": " + string.Join(" ", dropdown.options.Select((o, i) => (i == dropdown.value ? "[" + i + " " + o.text + "]" : i + " " + o.text))) + "\n";
    }

    private static string Board()
    {
        char[,] cells = new char[10, 9];
        // ranks holds the priority of what is drawn on each square; 0 means nothing and prints as
        // a dot.
        int[,] ranks = new int[10, 9];
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string name = t.gameObject.name.Replace("(Clone)", "");
            // Priority starts at 1 for "o" and 2 for "#"; names not found in that string get 0
            // unless the next checks raise them.
            int rank = "o#".IndexOf(name) + 1;
            // A piece letter counts only while its sprite is mostly opaque; pieces rank 3 and a
            // "+" marker ranks 4, so a marker shows over a piece.
            if (name.Length == 1 && "KAEHRCPkaehrcp".Contains(name) && t.GetComponent<SpriteRenderer>().color.a > 0.5f) rank = 3;
            if (name == "+") rank = 4;
            CantReachView view = t.GetComponent<CantReachView>();
            // A blocked-square view whose leftUp corners 1 and 2 are both inactive is not drawn.
            if (view != null && !view.leftUpObj[1].activeSelf && !view.leftUpObj[2].activeSelf) rank = 0;
            // Objects under the designer's brush parent are the brush itself and are not drawn as
            // board content.
            if (LevelDesigner.Instance != null && t.parent == LevelDesigner.Instance.brushPar.transform) rank = 0;
            Vector2 pos = Square(t.position);
            int x = (int)pos.x - 1, y = (int)pos.y - 1;
            // Off-board objects and lower ranks are dropped; an equal rank replaces the earlier
            // one, so of two objects with the same priority the one found later wins.
            if (rank == 0 || x < 0 || x > 8 || y < 0 || y > 9 || rank < ranks[y, x]) continue;
            ranks[y, x] = rank;
            cells[y, x] = name[0];
        }
        StringBuilder sb = new StringBuilder("   1 2 3 4 5 6 7 8 9\n");
        for (int y = 0; y < 10; y++)
        {
            sb.Append((y + 1).ToString().PadLeft(2));
            for (int x = 0; x < 9; x++) sb.Append(' ').Append(ranks[y, x] == 0 ? '.' : cells[y, x]);
            sb.Append('\n');
        }
        return sb.ToString();
    }

    private static Vector2 Square(Vector3 world)
    {
        ChessBoardPosMgr pm = ChessBoardPosMgr.Instance;
        Vector3 d = world - pm.object1_1.transform.position;
        // Offsets from the (1,1) marker are divided by the cell size and rounded, so an object
        // slightly off its square still maps to it; e.g. with lengthX 1, x -1 against the marker's
        // -4 gives round(3) + 1 = 4.
        return new Vector2(Mathf.RoundToInt(d.x / pm.lengthX) + 1, Mathf.RoundToInt(d.y / pm.lengthY) + 1);
    }
}
