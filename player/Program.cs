// The console player: does the host's part for the game's scripts on the stand-in engine. It builds each
// scene's objects in code (Scenes) and runs frames on the commands typed on standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Preferences are read from and written to playerprefs.txt in the working directory. Scenes
    /// must be registered before Load, or Load only reports that the scene is not in the build. The
    /// first argument picks the starting scene, 0 (Menu) by default. The loop ends at the end of
    /// input or once a script calls Application.Quit.
    /// </summary>
    public static void Main(string[] args)
    {
        Host.Reset("playerprefs.txt");
        Scenes.Register();
        Host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // Bad numbers, missing words and unknown key names throw one of the filtered
            // exceptions, which print the usage line and let the loop go on. Any other exception
            // ends the program, but Host.Call already catches exceptions thrown inside scripts.
            try
            {
                Run(w);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("usage: frames N | click X Y | hold KEY | release KEY | gui | inspect NAME | call NAME METHOD");
            }
        }
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "frames":
                // This stops early if a frame quits the game. For example, "frames 100" with a
                // quit on frame 3 runs only 3 frames.
                for (int i = int.Parse(w[1]); i > 0 && !Host.quit; i--) Host.Frame();
                break;
            case "click": Host.Click(float.Parse(w[1]), float.Parse(w[2])); break;
            case "hold": Host.Hold(Enum.Parse<KeyCode>(w[1])); break;
            case "release": Host.Release(Enum.Parse<KeyCode>(w[1])); break;
            case "gui":
                // Frame clears drawn before the OnGUI calls, so this lists only what the last
                // frame drew.
                foreach (var d in Host.drawn) Console.WriteLine(d);
                break;
            case "inspect": Inspect(w[1]); break;
            case "call":
                // The method is called on every script of the object, and a script without that
                // method is skipped.
                if (GameObject.Find(w[1]) is GameObject target) target.SendMessage(w[2]);
                else Console.WriteLine("no object " + w[1]);
                break;
            default: throw new FormatException();
        }
    }

    // The object's position and the public fields of each of its scripts, as the Inspector shows them.
    static void Inspect(string name)
    {
        var go = GameObject.Find(name);
        if (!go)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        Console.WriteLine(go.name + " at " + go.transform.position);
        foreach (var script in go.GetComponents(typeof(MonoBehaviour)))
        {
            Console.WriteLine("  " + script.GetType().Name);
            foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                Console.WriteLine("    " + f.Name + " = " + Show(f.GetValue(script)));
        }
    }

    /// <summary>
    /// Arrays print element by element, recursively, such as "[gold, coin1]". A GUIStyle prints its
    /// name, and null prints as "none".
    /// </summary>
    static string Show(object value)
    {
        if (value is Array items) return "[" + string.Join(", ", items.Cast<object>().Select(Show)) + "]";
        if (value is GUIStyle style) return style.name;
        return value == null ? "none" : value.ToString();
    }
}
