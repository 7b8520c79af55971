// The host: does the engine's part for the game's scripts. It holds the build list of scenes, sets
// up each scene's objects as its scene file would, runs frames, takes a player's input as typed
// commands and prints what changed on screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds per simulated frame. Wait and key durations are divided by it and rounded, so "wait
    /// 1" runs 50 frames and "wait 0.25" runs 12.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// The last line printed for each report key; Report prints only lines that differ from it.
    /// Right after a scene load it holds each key's plain state instead.
    /// </summary>
    static Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// Engine.Objects[0] as of the last report; a different first object is how Report tells that a
    /// scene was loaded in between.
    /// </summary>
    static GameObject firstShown;

    public static void Main(string[] args)
    {
        // Only an argument spelled exactly "android" selects an Android device; otherwise the run
        // is a desktop player.
        Begin(args.Contains("android"));
        string line;
        // Reads commands until input ends or a script calls Application.Quit, which sets
        // Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    /// <summary>Starts the first scene, on an Android device or a desktop player.</summary>
    public static void Begin(bool android)
    {
        // Invariant culture makes Do's float parsing and the printed vectors use a dot, whatever
        // the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Engine.Scenes.Clear();
        // Index 0 is the scene Begin loads and the one LoadLevel(0) returns to. Names passed to
        // LoadLevel match these in any case.
        Engine.Scenes.AddRange(new (string, Action)[] { ("MainMenu", MainMenu), ("Inappurchase", Garage), ("Madlevel", LevelSelect), ("Level", Level) });
        // Resetting the clock, time scale and quit lets Begin start a fresh run within the same
        // process.
        Engine.clock = 0;
        Time.timeScale = 1;
        Engine.quit = false;
        Engine.Load(0);
        // One frame runs Start on the scene's scripts, so the first report shows the scene as its
        // scripts leave it.
        Engine.Frame(frame);
        Report();
    }

    /// <summary>Carries out one command line; each but wait and a held key runs a frame, and one more for a scene asked for.</summary>
    public static void Do(string line)
    {
        // Only the first space splits, so arg keeps its inner spaces, as in "key Escape 0.5".
        var words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                return;
            // A wait without a number fails this guard, falls to default and is reported as
            // unknown.
            case "wait" when float.TryParse(arg, out float seconds):
                for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
                    Engine.Frame(frame);
                break;
            case "click":
                // Scripts are searched in object order; the first enabled one that has a matching
                // method takes the click, as a button's handler would.
                var (script, method) = Engine.Scripts().Where(s => s.enabled).Select(s => (s, Method(s, arg))).FirstOrDefault(t => t.Item2 != null);
                if (method == null)
                {
                    Console.WriteLine("No active script has a method " + arg);
                    return;
                }
                // Type.Missing makes reflection use each optional parameter's default value.
                method.Invoke(script, method.GetParameters().Select(p => Type.Missing).ToArray());
                Engine.Frame(frame);
                break;
            // The key's name is the first word; an unknown name falls to default.
            case "key" when Enum.TryParse(arg.Split(' ')[0], out KeyCode key):
                Engine.Held.Add(key);
                Engine.Down.Add(key);
                // A trailing number is the hold time. With none, the last word is the key's name,
                // fails to parse, and the hold is one frame.
                float held = float.TryParse(arg.Split(' ').Last(), out float heldFor) ? heldFor : frame;
                // At least one frame always runs, so "key Escape 0.01" is still seen. Down is
                // cleared after the first frame, while Held lasts every frame.
                for (int i = Math.Max(1, (int)Math.Round(held / frame)); i > 0; i--)
                    Engine.Frame(frame);
                Engine.Held.Clear();
                break;
            case "touch":
                // The first active object with that tag is passed as the player's contact to every
                // live script's OnTriggerEnter.
                var other = Engine.Objects.FirstOrDefault(g => g.activeSelf && g.tag == arg);
                if (other == null)
                {
                    Console.WriteLine("No active object is tagged " + arg);
                    return;
                }
                Engine.Touch(other);
                Engine.Frame(frame);
                break;
            case "level":
                // FindObjectOfType searches only active objects, so this fails in any scene other
                // than Madlevel.
                if (!(UnityEngine.Object.FindObjectOfType(typeof(MadLevelSelect)) is MadLevelSelect screen))
                {
                    Console.WriteLine("The level-select screen is not open");
                    return;
                }
                screen.Choose(arg);
                Engine.Frame(frame);
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                return;
        }
        // A command that asks for a scene only sets Engine.pending. This extra frame loads it and
        // runs Start before the report.
        if (Engine.pending >= 0)
            Engine.Frame(frame);
        Report();
    }

    /// <summary>
    /// Only public instance methods declared on the script's own class qualify, and only if every
    /// parameter is optional or there are none.
    /// </summary>
    static MethodInfo Method(MonoBehaviour script, string name) =>
        script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .FirstOrDefault(m => m.Name == name && m.GetParameters().All(p => p.IsOptional));

    /// <summary>
    /// Prints each thing on screen whose state changed since the last report, and where an active
    /// object moved to. A scene just loaded prints its name, its active objects in one line, and
    /// what is not in its plain state.
    /// </summary>
    static void Report()
    {
        // The key names the thing reported, and line is what prints now. Plain is its state in a
        // fresh scene, or null where none is assumed, so those entries always print after a load.
        var now = new List<(string key, string line, string plain)> { ("scene", "scene " + Engine.Scenes[Engine.loaded].name, null) };
        foreach (var g in Engine.Objects)
        {
            // Plain equals the current state, so on/off never prints at a load; the "on:" line
            // covers it.
            string state = g.name + (g.activeSelf ? " on" : " off");
            now.Add((g.name, state, state));
            // A Canvas or Text counts as hidden in a fresh scene, so a load prints the shown ones.
            // Several such components on one object share one key.
            foreach (var c in g.components.OfType<Behaviour>().Where(c => c is Canvas || c is Text))
                now.Add((g.name + " shown", g.name + (c.enabled ? " shown" : " hidden"), g.name + " hidden"));
            if (g.GetComponent<Text>() is Text text)
                now.Add((g.name + " text", $"{g.name} \"{text.text}\"", $"{g.name} \"\""));
            string at = $"{g.name} at {g.transform.position} facing {g.transform.forward}";
            // An inactive object keeps its last printed place, so it prints no moves while off.
            if (!g.activeSelf && shown.TryGetValue(g.name + " at", out string seen))
                at = seen;
            now.Add((g.name + " at", at, at));
        }
        now.Add(("time scale", "time scale " + Time.timeScale, null));
        now.Add(("orientation", "orientation " + Screen.orientation, null));
        if (firstShown != Engine.Objects[0])
        {
            firstShown = Engine.Objects[0];
            // After a load, lines are compared with plain states. Null-plain entries are missing
            // from shown and therefore print.
            shown = now.Where(p => p.plain != null).ToDictionary(p => p.key, p => p.plain);
            // The list of active objects goes right after the scene name, and only at a load.
            now.Insert(1, ("on", "on: " + string.Join(", ", Engine.Objects.Where(g => g.activeSelf).Select(g => g.name)), null));
        }
        foreach (var (key, line, plain) in now)
            if (!shown.TryGetValue(key, out string old) || old != line)
                Console.WriteLine(line);
        // The printed lines, not the plain states, are the base for the next report.
        shown = now.ToDictionary(p => p.key, p => p.line);
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>name[0] … name[count - 1], at distinct places.</summary>
    static GameObject[] Objs(string name, int count) =>
        Enumerable.Range(0, count).Select(i => Obj($"{name}[{i}]", 10 * i, 0, 10)).ToArray();

    static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Each scene's set-up stands in for its scene file: it creates the objects and fills the
    /// scripts' public fields.
    /// </summary>
    static void MainMenu()
    {
        Add<mainmenu>("mainmenu").exitscreen = Add<Canvas>("exitscreen");
        Add<InterstitialAdTest>("fbads");
    }

    static void Garage()
    {
        var garage = Add<gameplay>("gameplay");
        garage.gameObject.AddComponent<AudioSource>().clip = Clip("music");
        garage.bikes = Objs("bikes", 2);
        garage.cam = Obj("cam", 0, 3, -10).transform;
        garage.pos1 = Obj("pos1", 0, 2, -6).transform;
        garage.pos2 = Obj("pos2", 10, 2, -6).transform;
        garage.prices = Obj("prices");
        garage.score = Add<Text>("score");
        garage.carprice = Add<Text>("carprice");
        garage.buycar = Add<Canvas>("buycar");
        garage.maincanvas = Add<Canvas>("maincanvas");
        garage.notEnoughscr = Add<Canvas>("notEnoughscr");
        garage.buy = Add<Button>("buy");
        garage.play = Add<Button>("play");
        garage.sound_touch = Clip("sound_touch");
    }

    static void LevelSelect() => Add<MadLevelSelect>("levels").levelScene = "Level";

    static void Level()
    {
        var level = Add<parking>("parking");
        level.gameObject.AddComponent<AudioSource>();
        level.Playercar = Objs("Playercar", 2);
        foreach (var car in level.Playercar)
        {
            car.AddComponent<Rigidbody>();
            car.AddComponent<AudioSource>();
            var player = car.AddComponent<playerparking>();
            // Each car's inner camera sits above that car's x, at height 4.
            player.innercam = Obj(car.name + ".innercam", car.transform.position.x, 4, 0);
            player.robodummy = Objs(car.name + ".robodummy", 4);
        }
        level.truckdummy = Objs("truckdummy", 2);
        level.playerdummy = Objs("playerdummy", 2);
        level.cam1 = Objs("cam1", 2);
        level.cam2 = Objs("cam2", 10);
        level.joysticks = Objs("joysticks", 10);
        level.playersrobo = Objs("playersrobo", 10);
        foreach (var robot in level.playersrobo)
        {
            robot.AddComponent<AudioSource>();
            robot.AddComponent<playerparking1>();
        }
        level.particl = Objs("particl", 4);
        level.parking_objects = Objs("parking_objects", 6);
        // The first three are tagged Parking and the last three Parking1.
        for (int i = 0; i < 6; i++)
            Tag(level.parking_objects[i], i < 3 ? "Parking" : "Parking1");
        // No script field holds Park1 or Park2; "touch Park1" and "touch Park2" reach them by tag.
        Tag(Obj("Park1"), "Park1");
        Tag(Obj("Park2"), "Park2");
        level.locations = Objs("locations", 8).Select(g => g.transform).ToArray();
        level.success = Obj("success");
        level.failed = Obj("failed");
        level.pause = Obj("pause");
        level.start = Obj("start");
        level.rateus = Obj("rateus");
        level.dealdone = Obj("dealdone");
        level.rcc = Add<Canvas>("rcc");
        level.popuptext = Enumerable.Range(0, 3).Select(i => Add<Text>($"popuptext[{i}]")).ToArray();
        level.timeleft = Add<Text>("timeleft");
        level.nice = Clip("nice");
        level.Suces = Clip("Suces");
        level.failsnd = Clip("failsnd");
        var look = Add<lookAt>("lookAt");
        look.transform.position = new Vector3(0, 5, -20);
        look.enemy = Objs("enemy", 6).Select(g => g.transform).ToArray();
        Add<InterstitialAdTest>("fbads");
    }

    static void Tag(GameObject g, string tag)
    {
        g.tag = tag;
        // The collider gives OnTriggerEnter a non-null argument when Engine.Touch passes this
        // object's collider.
        g.AddComponent<Collider>();
    }
}
