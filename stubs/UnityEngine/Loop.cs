// Stand-in for the Unity engine (UnityEngine): its frame loop, scenes, coroutines, contacts, GUI, input and
// saved preferences. Host is the stand-in's own door for the program that plays the scenes, in place of
// the engine's player; it renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Drawn
    {
        public string kind, what;
        public Rect rect;
        public override string ToString() { return kind + " " + what + " " + rect; }
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> destroyAt = new List<(Object, float)>();
        static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly HashSet<GameObject> prefabs = new HashSet<GameObject>();
        static readonly Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo>();
        static List<Component> awaking;
        internal static int? pendingLevel;
        internal static Vector2? click;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static int frameCount;
        public static bool quit;
        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static readonly List<System.Exception> errors = new List<System.Exception>();

        public static void Register(int scene, System.Action build) { scenes[scene] = build; }

        // Clears every object and all state, with preferences kept in that file (none: kept in memory).
        public static void Reset(string prefsFile)
        {
            foreach (var o in objects.ToArray()) DestroyNow(o);
            coroutines.Clear(); destroyAt.Clear(); touching.Clear(); prefabs.Clear();
            held.Clear(); drawn.Clear(); errors.Clear();
            pendingLevel = null; click = null; quit = false; frameCount = 0; Time.time = 0;
            PlayerPrefs.Open(prefsFile);
        }

        // An object the scene keeps out of the loop, to be cloned with Instantiate.
        public static void Prefab(GameObject go) { objects.Remove(go); prefabs.Add(go); }

        public static void Click(float x, float y) { click = new Vector2(x, y); }
        public static void Hold(KeyCode key) { held.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); }

        // Every object not kept by DontDestroyOnLoad goes, then the scene's objects are built and woken.
        public static void Load(int scene)
        {
            foreach (var o in objects.Where(o => !o.keep).ToArray()) DestroyNow(o);
            if (!scenes.TryGetValue(scene, out var build))
            {
                System.Console.WriteLine("scene " + scene + " is not in this build");
                return;
            }
            awaking = new List<Component>();
            build();
            var woken = awaking;
            awaking = null;
            foreach (var c in woken) Awake(c);
            System.Console.WriteLine("scene " + scene + " loaded");
        }

        internal static void Awake(Component c)
        {
            if (awaking != null) awaking.Add(c);
            else if (c is MonoBehaviour b && b && !prefabs.Contains(b.gameObject)) Call(b, "Awake");
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                objects.Remove(go);
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj) obj.destroyed = true;
        }

        public static void Frame()
        {
            frameCount++;
            Time.time = frameCount * Time.deltaTime;
            var live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (var b in live.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate runs exactly once per frame in this stub, whereas Unity runs it zero or
            // more times per frame on a fixed timestep.
            Each(live, "FixedUpdate");
            Each(live, "Update");
            foreach (var c in coroutines.ToArray()) if (c.owner && c.Ready) c.Step();
            coroutines.RemoveAll(c => c.done || !c.owner);
            Each(live, "LateUpdate");
            foreach (var d in destroyAt.Where(d => d.at <= Time.time).ToArray())
            {
                destroyAt.Remove(d);
                DestroyNow(d.obj);
            }
            Contacts();
            drawn.Clear();
            // OnGUI runs once per frame, after LateUpdate, in this stub. Unity calls it once for
            // each GUI event, often several times in a frame.
            foreach (var b in live.Where(b => b && b.enabled && b.started))
            {
                GUI.matrix = Matrix4x4.identity;
                Call(b, "OnGUI");
            }
            click = null;
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        static void Each(MonoBehaviour[] live, string message)
        {
            foreach (var b in live) if (b && b.enabled && b.started) Call(b, message);
        }

        // When two colliders come to overlap: OnTriggerEnter if either is a trigger, else OnCollisionEnter.
        static void Contacts()
        {
            var all = objects.Select(o => o.collider).Where(c => c).ToArray();
            touching.RemoveWhere(p => !p.Item1 || !p.Item2);
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    var a = all[i];
                    var b = all[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        touching.Remove((a, b));
                        continue;
                    }
                    if (!touching.Add((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Tell(a.gameObject, "OnTriggerEnter", b);
                        Tell(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Tell(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                        Tell(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
        }

        static void Tell(GameObject go, string message, object argument)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) if (b && b.enabled) Call(b, message, argument);
        }

        // A message is found by name whatever its access; one that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length && m.DeclaringType != typeof(MonoBehaviour));
            if (method == null) return;
            try
            {
                if (method.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        internal static void Fail(System.Exception e)
        {
            errors.Add(e);
            System.Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Goes on the next frame after null, once the time of a WaitForSeconds has passed, or once a Coroutine has ended.
    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        int since;
        float resumeAt;
        Coroutine waitFor;

        internal bool Ready
        {
            get { return Host.frameCount > since && Time.time >= resumeAt && (waitFor == null || waitFor.done); }
        }

        internal void Step()
        {
            try
            {
                done = !routine.MoveNext();
            }
            catch (System.Exception e)
            {
                done = true;
                Host.Fail(e);
            }
            if (done) return;
            since = Host.frameCount;
            waitFor = routine.Current as Coroutine;
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at 0.02 seconds in this stub, while Unity measures the real time between
        /// frames.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// The value is stored but ignored here, since frames run only on the host's command. Unity
        /// paces frames by it.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static bool isLoadingLevel { get { return Host.pendingLevel != null; } }

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        public static void Quit()
        {
            Host.quit = true;
            System.Console.WriteLine("quit");
        }

        /// <summary>
        /// The address is only printed in this stub, whereas Unity opens it in the device's
        /// browser.
        /// </summary>
        public static void OpenURL(string url) { System.Console.WriteLine("open " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 640 by 960 here, while Unity reports the real size of the screen
        /// or window.
        /// </summary>
        public static int width { get { return 640; } }
        public static int height { get { return 960; } }
    }

    /// <summary>
    /// Only three keys exist in this stub, unlike Unity's full KeyCode list.
    /// </summary>
    public enum KeyCode { Escape, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message) { System.Console.WriteLine("error: " + message); }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
    }

    // Records what a frame draws, in screen pixels, for the host to show.
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        static Rect Draw(string kind, string what, Rect position)
        {
            var rect = matrix.Map(position);
            Host.drawn.Add(new Drawn { kind = kind, what = what, rect = rect });
            return rect;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", "\"" + text + "\" " + style.name, position); }
        public static void DrawTexture(Rect position, Texture2D image) { Draw("texture", image ? image.name : "none", position); }

        // True when the frame's click falls inside; the first button hit takes the click.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            // The stub counts a press as the single click the host recorded for the frame, and the
            // first button drawn under it takes it. Unity returns true when the mouse is released
            // over the button.
            var rect = Draw("button", "\"" + text + "\" " + style.name, position);
            if (Host.click is Vector2 c && rect.Contains(c))
            {
                Host.click = null;
                return true;
            }
            return false;
        }
    }

    // Kept in a plain key=value file, as a device keeps them from one launch to the next.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (file != null && System.IO.File.Exists(file))
                foreach (var line in System.IO.File.ReadAllLines(file))
                {
                    var at = line.IndexOf('=');
                    if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
                }
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) ? v : ""; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        // The file is written only when a value changes (the game over sets its table every frame).
        public static void SetString(string key, string value)
        {
            // Every change is written to the file at once here, while Unity writes preferences to
            // disk on quit or on PlayerPrefs.Save.
            if (values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null) System.IO.File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
