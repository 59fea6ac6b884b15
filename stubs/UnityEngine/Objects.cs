// Stand-in for the Unity engine (UnityEngine): its objects and components. Not the engine: only the
// members that the game's scripts call, working on plain C# objects so that the scripts can run.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        // Clones a GameObject with its components (a component's own object is cloned for a component).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)", false);
            foreach (var c in source.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.OnClone();
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var k in copy.components.ToArray()) Host.Awake(k);
            return copy;
        }

        /// <summary>
        /// With no delay, this stub destroys the object at once. Unity always defers destruction
        /// until after the current Update loop, so there the object still tests as alive for the
        /// rest of that step.
        /// </summary>
        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (t > 0) Host.destroyAt.Add((obj, Time.time + t));
            else Host.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform) AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Host.Awake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component GetComponent(System.Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component[] GetComponents(System.Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

        // The live scene object of that name; prefabs and destroyed objects are not found.
        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o); }

        /// <summary>
        /// A method that no script has is skipped silently here, while Unity by default logs an
        /// error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) Host.Call(b, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        internal virtual void OnClone() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void OnClone() { started = false; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            c.Step();
            if (!c.done) Host.coroutines.Add(c);
            return c;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var yaw = System.MathF.Atan2(d.x, d.z) * 180 / System.MathF.PI;
            var pitch = -System.MathF.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / System.MathF.PI;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }

    // A sphere about the object's position; no other shape is rebuilt.
    public class Collider : Component
    {
        /// <summary>
        /// Unity's Collider base class has no radius or centre test of its own; this stub gives
        /// every collider a SphereCollider's radius.
        /// </summary>
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
        internal override void OnClone() { materials = materials.Select(m => new Material(m)).ToArray(); }
    }

    // Shader values kept by property name.
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material() { }
        public Material(Material source) { values = new Dictionary<string, object>(source.values); }

        public void SetFloat(string property, float value) { values[property] = value; }
        public float GetFloat(string property) { return values.TryGetValue(property, out var v) ? (float)v : 0; }
        public void SetTextureOffset(string property, Vector2 offset) { values[property + "_Offset"] = offset; }
        public Vector2 GetTextureOffset(string property) { return values.TryGetValue(property + "_Offset", out var v) ? (Vector2)v : new Vector2(0, 0); }
        public void SetVector(string property, Vector4 vector) { values[property] = vector; }
        public Vector4 GetVector(string property) { return values.TryGetValue(property, out var v) ? (Vector4)v : new Vector4(0, 0, 0, 0); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        /// <summary>
        /// Play only prints and sets isPlaying, which never turns false again. Unity plays the clip
        /// and clears isPlaying when it ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            System.Console.WriteLine("sound: " + name);
        }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }

        /// <summary>
        /// The clip itself is ignored, and only a state under the new name is kept. Play only
        /// records a name, so IsPlaying stays true until another Play, unlike Unity, where it ends
        /// with the clip.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(); }

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) { return playing == name; }

        internal override void OnClone()
        {
            states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed });
        }
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// The width and height are ignored here, while Unity creates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class GUITexture : Behaviour
    {
        public Texture2D texture;
    }
}
