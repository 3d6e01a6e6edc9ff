// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts,
// the start (host/) and the tests call. It runs the scripts the way the engine does (lifecycle methods
// found by name, frames, game time, Invoke, input, walls that balls bounce off, scene loads, PlayerPrefs)
// and draws nothing. Engine is the stand-in's own driver, used by the start and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only GameObjects can be destroyed here: a component fails the cast, where Unity would
        /// remove just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((Time.time + t, (GameObject)obj));

        public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, Quaternion.identity);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the object's own components are copied, each by a shallow member copy that
            // shares reference fields such as events. Children are not cloned and the rotation is
            // ignored, whereas Unity clones the whole hierarchy.
            var copy = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
            copy.transform.position = position;
            foreach (var c in original.components.Where(c => !(c is Transform)))
                copy.components.Add(c.CopyTo(copy));
            Engine.Enable(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool activeSelf = true, kept;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        internal IEnumerable<GameObject> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);

        /// <summary>
        /// Deactivating calls nothing here, while Unity sends OnDisable; only objects that become
        /// active get OnEnable.
        /// </summary>
        public void SetActive(bool value)
        {
            var was = Tree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (var g in Tree().Where(g => g.activeInHierarchy && !was.Contains(g)).ToList())
                Engine.Enable(g);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Activate(c);
            return c;
        }

        /// <summary>
        /// A method that no component has is skipped silently, where Unity's default SendMessage
        /// logs an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToList()) Engine.Call(c, methodName);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>
        /// Unlike Unity, an old parent keeps this object in its children; positions stay world
        /// positions.
        /// </summary>
        public void SetParent(Transform parent)
        {
            gameObject.parent = parent.gameObject;
            parent.gameObject.children.Add(gameObject);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: switching it sends neither OnEnable nor OnDisable, both of which Unity
        /// would send.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
        public static void print(object message) => Debug.Log(message);
    }

    public static class Engine
    {
        public const float FrameTime = 1f / 32;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<string> log = new List<string>();
        public static bool quit, mouse;
        public static KeyCode? key;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static readonly List<(float due, GameObject target)> destroys = new List<(float, GameObject)>();
        internal static readonly List<Action> later = new List<Action>();
        internal static int? nextScene;
        static bool loading;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static List<GameObject> Active => objects.Where(g => g.activeInHierarchy).ToList();

        /// <summary>A new run of the program: nothing left of the last one but the prefs.</summary>
        public static void Launch(int scene)
        {
            objects.ToList().ForEach(Remove);
            invokes.Clear(); destroys.Clear(); later.Clear(); log.Clear();
            quit = false; Time.time = 0; Time.timeScale = 1;
            LoadScene(scene);
            Frame();
        }

        /// <summary>One frame: Start, answers that arrived, physics, the input, Update, due invokes, then
        /// destroys and a scene load at the end of the frame.</summary>
        public static void Frame(Action input = null)
        {
            float dt = FrameTime * Time.timeScale;
            Time.time += dt;
            foreach (var b in Behaviours()) Begin(b);
            foreach (var a in later.ToList()) { later.Remove(a); Guard(a); }
            Physics(dt);
            if (input != null) Guard(input);
            foreach (var b in Behaviours()) { Begin(b); Call(b, "Update"); }
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.target != null) Call(i.target, i.method);
            }
            Flush();
            mouse = false; key = null;
            if (nextScene is int n) { nextScene = null; LoadScene(n); }
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime) Frame();
        }

        /// <summary>Prefabs stay out of the scene until they are cloned.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            objects.Remove(g);
            return g;
        }

        public static void LoadPrefs(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var f in File.ReadAllLines(path).Select(l => l.Split('\t')))
                PlayerPrefs.values[f[0]] = f[1] == "Int32" ? int.Parse(f[2]) : f[1] == "Single" ? float.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
        }

        public static void SavePrefs(string path) => File.WriteAllLines(path, PlayerPrefs.values.Select(p =>
            p.Key + "\t" + p.Value.GetType().Name + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        static void LoadScene(int n)
        {
            foreach (var g in objects.Where(g => !Root(g).kept).ToList()) Remove(g);
            int from = objects.Count;
            loading = true;
            scenes[n]();
            loading = false;
            foreach (var g in objects.Skip(from).ToList()) Enable(g);
            Flush();
        }

        static GameObject Root(GameObject g) => g.parent == null ? g : Root(g.parent);

        static void Flush()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
        }

        static void Remove(GameObject g)
        {
            g.parent?.children.Remove(g);
            foreach (var t in g.Tree().ToList())
            {
                t.destroyed = true;
                t.components.ForEach(c => c.destroyed = true);
                objects.Remove(t);
            }
        }

        static List<Behaviour> Behaviours() =>
            Active.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList();

        static void Begin(Behaviour b)
        {
            if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) return;
            b.started = true;
            Call(b, "Start");
        }

        internal static void Enable(GameObject g)
        {
            foreach (var c in g.components.ToList()) Activate(c);
        }

        /// <summary>Awake the first time the object is live and active, OnEnable each time.</summary>
        internal static void Activate(Component c)
        {
            if (loading || !objects.Contains(c.gameObject) || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
        }

        static void Physics(float dt)
        {
            var live = Active.SelectMany(g => g.components).ToList();
            foreach (var rb in live.OfType<Rigidbody2D>())
            {
                rb.transform.position += rb.velocity * dt;
                foreach (var wall in live.OfType<Wall>())
                    if (Vector3.Dot(rb.transform.position - wall.transform.position, wall.normal) < 0 && Vector3.Dot(rb.velocity, wall.normal) < 0)
                        foreach (var c in rb.gameObject.components.ToList())
                            Call(c, "OnCollisionEnter2D", new Collision2D { contacts = new[] { new ContactPoint2D { normal = wall.normal } } });
            }
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            var k = (c.GetType(), method);
            if (!methods.TryGetValue(k, out var m))
                methods[k] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Guard(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : args));
        }

        /// <summary>As the engine does, an exception in a script is logged and the game goes on.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t ? t.InnerException : e;
                Debug.Log(inner.GetType().Name + ": " + inner.Message);
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>
        /// Only button 0 is ever down here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouse;
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(message?.ToString());
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Log10(float f) => (float)Math.Log10(f);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Reflect(Vector3 direction, Vector3 normal) => direction - normal * (2 * Dot(direction, normal));
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public record struct Color(float r, float g, float b, float a = 1f)
    {
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        internal int played;
        public void Play() => played++;
    }

    public class Animator : Behaviour
    {
        internal string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first camera on any active object, enabled or not and with no tag check;
        /// Unity's Camera.main looks for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Active.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Velocity is a Vector3 here, not Unity's Vector2, and there is no gravity or mass:
        /// Engine.Physics only moves the body and reports wall contacts.
        /// </summary>
        public Vector3 velocity;
    }

    /// <summary>The stand-in's wall: a flat collider through its position, facing along normal.</summary>
    public class Wall : Component
    {
        public Vector3 normal;
    }

    public class Collision2D
    {
        public ContactPoint2D[] contacts;
    }

    public struct ContactPoint2D
    {
        public Vector3 normal;
    }

    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class AndroidJavaObject
    {
        protected readonly string javaName;
        public AndroidJavaObject(string className) { javaName = className; }
        public override string ToString() => javaName;
    }

    /// <summary>No Java here: a call is logged, and a listener proxy handed in is answered by name.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        internal static string failure; // set by a test: the Java side then answers onFailure with it

        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(javaName + "." + fieldName);

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("Java " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
            foreach (var proxy in args.OfType<AndroidJavaProxy>())
                proxy.Invoke(failure == null ? "onSuccess" : "onFailure", failure == null ? new object[0] : new object[] { failure });
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName).Invoke(this, args);
            return null;
        }

        public override string ToString() => javaInterface;
    }
}
