// The game's entry point: does the engine's part of loading the levels, built in code as a scene
// would hold them, and feeds the player's mouse and keyboard from typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Play
{
    /// <summary>
    /// Reads commands until standard input ends, when ReadLine gives null; Do runs the frames each
    /// command needs.
    /// </summary>
    public static void Main()
    {
        Load();
        // One frame before the first command sends Start to every script Load has built.
        Engine.Frame();
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    // Scenes in build order; scene 0 loads.
    public static void Load()
    {
        // Clearing first keeps the build order at exactly these two scenes when Load is called
        // again, as each test does.
        SceneManager.scenes.Clear();
        // Each level takes a gate type and the lamp output expected for the rows "00", "01", "10",
        // "11", one character each: for and, "0001" lights only at "11".
        SceneManager.scenes.Add(() => Level(Gate.GateTyp.and, "0001"));
        SceneManager.scenes.Add(() => Level(Gate.GateTyp.or, "0111"));
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Every object gets a SpriteRenderer, since the engine finds only objects with a sprite under
    /// the cursor; x and y are local to parent when one is given.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    /// <summary>
    /// The wire is a LineRenderer on the same object as the output.
    /// </summary>
    static Otput Output(string name, float x, float y, Transform parent)
    {
        var o = Make(name, x, y, parent);
        var otput = o.AddComponent<Otput>();
        otput.Wiger = o.AddComponent<LineRenderer>();
        otput.Interaktibol = true;
        return otput;
    }

    static InputGate Pin(string name, float x, float y, Transform parent) => Make(name, x, y, parent).AddComponent<InputGate>();

    static void Level(Gate.GateTyp typ, string expected)
    {
        // With the camera at (0, 0, -10), ScreenToWorldPoint only adds that offset and the engine
        // drops z, so the x and y typed in commands are world coordinates.
        new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

        var switches = new List<Otput>();
        // Switch A sits at (-8, 2) and B at (-8, -2); each output lies one unit to the right, at
        // (-7, 2) and (-7, -2).
        foreach (var (name, y) in new[] { ("A", 2f), ("B", -2f) })
        {
            var s = Make(name, -8, y);
            switches.Add(Output(name + ".out", 1, 0, s.transform));
            // switches.Last() is the output just added, so each Buten gets only its own switch's
            // output.
            s.AddComponent<Buten>().ote = new List<Otput> { switches.Last() };
        }

        var g = Make("Gate", 0, 0);
        var gate = g.AddComponent<Gate>();
        gate.typ = typ;
        gate.Interaktibol = true;
        // With the gate at the origin, these pins land at world (-1, 1) and (-1, -1) and its
        // output at (1, 0).
        gate.InputA = Pin("Gate.A", -1, 1, g.transform);
        gate.InputB = Pin("Gate.B", -1, -1, g.transform);
        gate.otput = Output("Gate.out", 1, 0, g.transform);
        g.AddComponent<ColorSwap>().ColordCoponets = new List<SpriteRenderer> { g.GetComponent<SpriteRenderer>() };

        var l = Make("Lamp", 6, 0);
        l.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        var lamp = l.AddComponent<Lamp>();
        // The lamp's pin lands at world (5, 0).
        lamp.input = Pin("Lamp.in", -1, 0, l.transform);

        var p = Make("Platform", 4, -5);
        var platform = p.AddComponent<MovebolPlatform>();
        platform.FinelPosishen = new Vector3(6, -5, 0);
        platform.Sped = 6;
        // The platform's pin lands at world (3, -5).
        platform.input = Pin("Platform.in", -1, 0, p.transform);

        var w = Make("Power", -8, -6);
        var power = w.AddComponent<ConetktLodik>();
        power.Wiger = w.AddComponent<LineRenderer>();
        power.Valu = 1;
        // Power holds a fixed 1 and is pointed at its own output, placed at world (-6, -6).
        power.ConekTo = Output("Power.out", 2, 0, w.transform).transform;

        // The name must stay GM: Do and Show find this object by it.
        var gm = new GameObject("GM");
        var m = gm.AddComponent<GM>();
        m.Inputs = new List<Transform>();
        m.RekierdScore = 4;
        m.ScoreViuliser = new GameObject("Bar").transform;
        var tabel = gm.AddComponent<Tabel>();
        tabel.Inputs = switches;
        tabel.Cheke = new List<Lamp> { lamp };
        tabel.InputTest = new List<string> { "00", "01", "10", "11" };
        // One expected value per input row: "0001" becomes ["0", "0", "0", "1"].
        tabel.OtputTest = expected.Select(c => c.ToString()).ToList();
    }

    /// <summary>
    /// Each frame's held flag is compared with the previous frame's, so a press is seen only in a
    /// frame with held true after one with it false.
    /// </summary>
    static void Frame(float x, float y, bool held)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = held;
        Engine.Frame();
    }

    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the first becomes a number, or NaN if it doesn't parse: "click -8 2"
        // gives [-8, 2], while "click a 2" gives [NaN, 2] and so read is false.
        var n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
        var read = !n.Any(float.IsNaN);
        // The cursor before this command, so the frames of space, wait and next leave it where it
        // was.
        var at = Input.mousePosition;
        switch (words.FirstOrDefault())
        {
            case "click" when read && n.Length == 2:
                Frame(n[0], n[1], true);
                Frame(n[0], n[1], false);
                break;
            // Press at the start point, then five held frames and a release at the end point.
            case "drag" when read && n.Length == 4:
                Frame(n[0], n[1], true);
                for (int i = 0; i < 5; i++) Frame(n[2], n[3], true);
                Frame(n[2], n[3], false);
                break;
            // The key is held for one frame only, so GetKeyDown is true in that frame and no
            // other.
            case "space" when n.Length == 0:
                Input.spaceHeld = true;
                Frame(at.x, at.y, false);
                Input.spaceHeld = false;
                break;
            case "wait" when read && n.Length == 1:
                // Runs one frame per whole number from 0 below N: "wait 2.5" runs 3, and a zero or
                // negative N runs none.
                for (int i = 0; i < n[0]; i++) Frame(at.x, at.y, false);
                break;
            case "next" when n.Length == 0:
                // The frame after NextLevel sends Start to any objects a newly loaded scene has
                // built.
                GameObject.Find("GM").GetComponent<GM>().NextLevel();
                Frame(at.x, at.y, false);
                break;
            case "show" when n.Length == 0:
                Show();
                break;
            default:
                // Also reached when a known command has the wrong count of numbers or one that
                // doesn't parse.
                Console.WriteLine($"can't read \"{line}\": the commands are click X Y, drag X1 Y1 X2 Y2, space, wait N, next, show");
                break;
        }
    }

    static void Show()
    {
        // Prints each object's name, world position, sprite color (blank when it has none) and,
        // for objects with a LineRenderer, every wire point.
        foreach (var o in Engine.objects)
        {
            var wire = o.GetComponent<LineRenderer>();
            var points = wire == null ? "" : " wire " + string.Join(" ", Enumerable.Range(0, wire.positionCount).Select(wire.GetPosition));
            Console.WriteLine($"{o.name} {o.transform.position} {o.GetComponent<SpriteRenderer>()?.color}{points}");
        }
        var gm = GameObject.Find("GM").GetComponent<GM>();
        Console.WriteLine($"score {gm.score} of {gm.RekierdScore}, bar scale {gm.ScoreViuliser.localScale.x}, scene {SceneManager.GetActiveScene().buildIndex}");
    }
}
