// The console player: it does the engine's part for the game's scripts. It starts at MainMenu, runs
// the scene's frames and turns each command read on standard input into what a user does (README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Reads commands until standard input ends or a script quits; each line is trimmed and blank
    /// ones are skipped.
    /// </summary>
    public static void Main()
    {
        Application.LoadLevel("MainMenu");
        // LoadLevel only records the request, so this call builds MainMenu and runs its first
        // frame before any command is read.
        LoadRequestedLevel();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() != "") Command(line.Trim());
        }
    }

    // Runs one command line, then loads a scene that it asked for.
    public static void Command(string line)
    {
        Console.WriteLine("> " + line);
        try
        {
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("error: " + e.Message);
        }
        // Runs after an error too, so a load that a script asked for before the failure still
        // happens.
        LoadRequestedLevel();
    }

    static void Run(string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait":
                for (int i = int.Parse(words[1]); i > 0 && !Application.quit; i--) Step();
                break;
            case "key":
                // Frame clears the key at its end, so GetKeyDown sees it for this one frame only.
                Input.key = Enum.Parse<KeyCode>(words[1]);
                Step();
                break;
            case "mouse":
                // 'mouse up' releases; 'mouse x y' presses or moves. down is set only when the
                // button was not held, so mouse 10 10 then mouse 20 20 gives down true, then
                // false. No frame runs here.
                Input.down = !Input.held && words[1] != "up";
                Input.held = words[1] != "up";
                if (Input.held) Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
            case "click":
                EventSystem.current.currentSelectedGameObject = Find(rest);
                EventSystem.current.pointerOverObject = Input.held = Input.down = true;
                Step();
                // The frame may load a scene, whose new EventSystem becomes current; the bool test
                // skips a null or destroyed one.
                if (EventSystem.current) EventSystem.current.pointerOverObject = Input.held = false;
                break;
            case "enter":
            case "exit":
                // 'enter A B' sends OnTriggerEnter2D to A's scripts with B's Collider2D as
                // argument, so B must have one.
                Collider2D other = Find(words[2]).GetComponent<Collider2D>() ?? throw new ArgumentException(words[2] + " has no 2D collider");
                Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
                Step();
                break;
            case "show":
                Show(Find(rest));
                break;
            case "load":
                Application.LoadLevel(rest);
                break;
            default:
                Deliver(words);
                break;
        }
    }

    // "Type.Method [int] [*N]": a UI event for the scene's script of that type, on N frames in a row.
    static void Deliver(string[] words)
    {
        // A last word *N repeats the call N times; a one-word command's last word is its own name,
        // which has no star, so it runs once.
        int frames = words[^1].StartsWith("*") ? int.Parse(words[^1].Substring(1)) : 1;
        string[] name = words[0].Split('.');
        Type type = typeof(Program).Assembly.GetType(name[0]);
        if (name.Length != 2 || type == null || !type.IsSubclassOf(typeof(MonoBehaviour))) throw new ArgumentException("unknown command or script: " + words[0]);
        MonoBehaviour script = (MonoBehaviour)Object.FindObjectOfType(type) ?? throw new ArgumentException("no " + name[0] + " in this scene");
        MethodInfo method = type.GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException(name[0] + " has no method " + name[1]);
        // Every other word must be an integer; only the parameter count is checked, not the types.
        object[] args = words.Skip(1).Where(w => !w.StartsWith("*")).Select(w => (object)int.Parse(w)).ToArray();
        if (method.GetParameters().Length != args.Length) throw new ArgumentException(words[0] + " takes " + method.GetParameters().Length + " number(s)");
        // Each call is followed by a frame; a destroyed script, as after a scene load, or a quit
        // ends the loop early.
        for (int i = 0; i < frames && script && !Application.quit; i++)
        {
            script.Call(method.Name, args);
            Step();
        }
    }

    static GameObject Find(string name) =>
        Scenes.Named(name) ?? throw new ArgumentException("no object " + name + " in this scene");

    static void Show(GameObject o)
    {
        UnityEngine.UI.Image image = o.GetComponent<UnityEngine.UI.Image>();
        Animation animation = o.animation;
        AudioSource audio = o.audio;
        Console.WriteLine(o.name + ": active " + o.activeSelf + ", position " + o.transform.position + ", scale " + o.transform.localScale
            + (image ? $", alpha {image.color.a:0.###}, sprite {image.sprite?.name ?? "none"}" : "")
            + (animation ? $", animation {animation.current ?? "none"} playing {animation.isPlaying} time {(animation.current == null ? 0 : animation[animation.current].time):0.##}" : "")
            + (audio ? $", audio {audio.clip?.name ?? "none"} playing {audio.isPlaying} time {audio.time:0.##} volume {audio.volume}" : ""));
    }

    static void Step()
    {
        Frame();
        LoadRequestedLevel();
    }

    /// <summary>
    /// Loops because Awake or the first frame of a new scene may ask for yet another; each scene
    /// built gets one frame. Clearing the request before loading keeps one made during Load or
    /// Frame.
    /// </summary>
    static void LoadRequestedLevel()
    {
        while (Application.levelToLoad != null && !Application.quit)
        {
            string level = Application.levelToLoad;
            Application.levelToLoad = null;
            Scenes.Load(level);
            Frame();
        }
    }

    // One frame: Start before a script's first Update, then the updates on the enabled scripts of
    // active objects, then animations, fades and audio time move on.
    static void Frame()
    {
        // Active is a snapshot, so a script added during a Start is started on the next frame.
        foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => !s.started))
        {
            script.started = true;
            script.Call("Start");
        }
        foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
        {
            // Active is rebuilt for each message; the bool test drops scripts destroyed earlier in
            // this frame.
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.started && s)) script.Call(message);
        }
        foreach (Component component in Active<Component>()) component.Advance(Time.deltaTime);
        Input.key = null;
        Input.down = false;
    }

    static List<T> Active<T>() where T : Component =>
        GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToList();
}
