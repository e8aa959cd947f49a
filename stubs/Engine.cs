// Stand-in for the Unity engine (namespace UnityEngine): a plain tree of GameObjects with components,
// driven frame by frame by Host. Only the members that the game's scripts, the example and the tests
// call are here; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's part that a host drives: frames, input, quitting, and what stand-ins report.</summary>
    public static class Host
    {
        public static List<string> Log = new List<string>();
        public static bool PointerOverUI;
        internal static List<GameObject> Objects = new List<GameObject>();
        internal static double Now;
        static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static List<Object> destroys = new List<Object>();
        internal static Dictionary<Transform, (float from, float to, float duration, float elapsed)> Tweens = new Dictionary<Transform, (float, float, float, float)>();
        internal static HashSet<KeyCode> Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();

        public static void Report(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        public static void Press(KeyCode key) { Down.Add(key); }
        public static void Release(KeyCode key) { Up.Add(key); }

        static IEnumerable<MonoBehaviour> Live(bool activeOnly)
        {
            return Objects.ToList().Where(o => !activeOnly || o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => !activeOnly || b.enabled);
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Now += seconds;
            foreach (MonoBehaviour b in Live(true).Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Live(true).Where(b => b.started).ToList())
                Call(b, "Update");
            foreach (var due in invokes.Where(i => i.due <= Now + 1e-6).ToList())
            {
                invokes.Remove(due);
                if (!due.target.gameObject.destroyed) Call(due.target, due.method);
            }
            foreach (Transform t in Tweens.Keys.ToList())
            {
                var tw = Tweens[t];
                tw.elapsed += seconds;
                Vector3 p = t.localPosition;
                p.x = tw.from + (tw.to - tw.from) * Math.Min(1f, tw.elapsed / tw.duration);
                t.localPosition = p;
                if (tw.elapsed >= tw.duration) Tweens.Remove(t); else Tweens[t] = tw;
            }
            foreach (Object o in destroys.ToList())
                (o as GameObject ?? (o as Component)?.gameObject)?.DestroyNow();
            destroys.Clear();
            Down.Clear();
            Up.Clear();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Live(false).ToList()) Call(b, "OnApplicationQuit");
        }

        public static void Reset()
        {
            Objects.Clear();
            invokes.Clear();
            destroys.Clear();
            Tweens.Clear();
            Down.Clear();
            Up.Clear();
            Log.Clear();
            AndroidJavaObject.Replies.Clear();
            PointerOverUI = false;
            Input.mousePosition = new Vector3();
        }

        internal static void Invoke(MonoBehaviour target, string method, float seconds)
        {
            invokes.Add((target, method, Now + seconds));
        }

        internal static void Destroy(Object o) { destroys.Add(o); }

        internal static void Forget(GameObject o)
        {
            Objects.Remove(o);
            invokes.RemoveAll(i => i.target.gameObject == o);
        }

        // Calls a message method such as Start or OnEnable, private ones included.
        internal static void Call(object target, string method)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try { m.Invoke(target, null); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                    return;
                }
            }
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(map);
            copy.name = source.name + "(Clone)";
            copy.Activation(() => { }, true);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = (copy as GameObject ?? (copy as Component).gameObject).transform;
            t.localPosition = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) { Host.Destroy(obj); }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.Objects.Add(this);
        }

        public void SetActive(bool value)
        {
            Activation(() => activeSelf = value);
        }

        // Runs a change, then calls OnEnable or OnDisable on each behaviour of this tree whose
        // activeInHierarchy it turned.
        internal void Activation(Action change, bool isNew = false)
        {
            var before = Tree().ToDictionary(o => o, o => o.activeInHierarchy && !isNew);
            change();
            foreach (var pair in before)
            {
                bool now = pair.Key.activeInHierarchy;
                if (now == pair.Value) continue;
                foreach (Behaviour b in pair.Key.components.OfType<Behaviour>().ToList())
                    if (b.enabled) Host.Call(b, now ? "OnEnable" : "OnDisable");
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject o in child.gameObject.Tree()) yield return o;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // Only OnEnable runs when a behaviour is added; this stub never calls Awake, while
            // Unity calls Awake and then OnEnable.
            if (c is Behaviour && activeInHierarchy) Host.Call(c, "OnEnable");
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name);
            map[this] = copy;
            copy.activeSelf = activeSelf;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            map[transform] = copy.transform;
            foreach (Component c in components.Skip(1))
            {
                var clone = (Component)c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
                if (clone is MonoBehaviour mb) mb.started = false;
            }
            foreach (Transform child in transform.children)
            {
                Transform c = child.gameObject.CopyTree(map).transform;
                c.parent = copy.transform;
                copy.transform.children.Add(c);
            }
            return copy;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy)
                foreach (GameObject o in Tree())
                    foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                        if (b.enabled) Host.Call(b, "OnDisable");
            transform.parent?.children.Remove(transform);
            foreach (GameObject o in Tree().ToList())
            {
                o.destroyed = true;
                Host.Forget(o);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal object Clone() { return MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.Invoke(this, methodName, time);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            // World position here is the plain sum of local positions up the parents, ignoring
            // rotation and scale, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform Find(string n)
        {
            // Matches only a direct child's exact name, unlike Unity, where a name containing
            // slashes is followed as a path down the hierarchy.
            return children.FirstOrDefault(c => c.name == n);
        }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            gameObject.Activation(() =>
            {
                parent?.children.Remove(this);
                parent = p;
                p?.children.Add(this);
            });
            if (worldPositionStays) position = world;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public record struct Color(float r, float g, float b, float a = 1f);

    public struct Rect
    {
        /// <summary>
        /// The constructor drops both arguments, so a Rect here holds nothing, unlike Unity's,
        /// which keeps position and size.
        /// </summary>
        public Rect(Vector2 position, Vector2 size) { }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Ignores rect and pivot and only copies the texture's name, where Unity builds a
            // sprite from that area of the texture.
            return new Sprite { name = texture.name };
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.png or .txt beside the running assembly.
        public static Object Load(string path)
        {
            // Unity loads assets packed from Resources folders; this stub reads loose .txt or .png
            // files beside the assembly, and a Texture2D gets only a name, width and height, no
            // pixels.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            if (!File.Exists(file + ".png")) return null;
            byte[] png = File.ReadAllBytes(file + ".png");
            Func<int, int> big = i => (png[i] << 24) | (png[i + 1] << 16) | (png[i + 2] << 8) | png[i + 3];
            return new Texture2D { name = Path.GetFileName(path), width = big(16), height = big(20) };
        }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { Mouse0, Escape, Home }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>
        /// Always 0 here, so no touch ever arrives, whereas Unity reports the touches currently on
        /// the screen.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.Down.Contains(KeyCode.Mouse0); }
        public static bool GetKeyDown(KeyCode key) { return Host.Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.Up.Contains(key); }
    }

    public class Logger
    {
        public void Log(string tag, object message) { Host.Report(tag + ": " + message); }
    }

    public static class Debug
    {
        public static Logger unityLogger = new Logger();
        public static void Log(object message) { Host.Report(message?.ToString()); }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese, Unknown }

    public static class Application
    {
        public static void OpenURL(string url) { Host.Report("OpenURL " + url); }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Derived from the current .NET UI culture rather than the operating system
                // language Unity reports, and the enum here holds only six values.
                string n = CultureInfo.CurrentUICulture.Name;
                if (n.StartsWith("zh-Hant") || n == "zh-TW" || n == "zh-HK") return SystemLanguage.ChineseTraditional;
                if (n.StartsWith("zh")) return SystemLanguage.ChineseSimplified;
                if (n.StartsWith("ja")) return SystemLanguage.Japanese;
                return n.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }
    }

    /// <summary>Preferences in the file PlayerPrefs.txt in the working folder, one "key\tvalue" a line.</summary>
    public static class PlayerPrefs
    {
        const string File_ = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(File_))
                        foreach (string line in File.ReadAllLines(File_))
                        {
                            string[] kv = line.Split('\t');
                            if (kv.Length == 2) prefs[Unescape(kv[0])] = Unescape(kv[1]);
                        }
                }
                return prefs;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        static void Set(string key, string value)
        {
            Prefs[key] = value;
            // Each Set rewrites the whole file at once, whereas Unity keeps values in a platform
            // store and writes them on Save or on quit.
            File.WriteAllLines(File_, Prefs.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
        }

        public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.Delete(File_);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays no sound: it only sets isPlaying and reports the call, unlike Unity's AudioSource.
        /// </summary>
        public void Play() { isPlaying = true; Host.Report("AudioSource.Play " + name); }
        public void Stop() { isPlaying = false; Host.Report("AudioSource.Stop " + name); }
        public void PlayOneShot(AudioClip clip) { Host.Report("AudioSource.PlayOneShot " + clip?.name); }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Takes the first enabled camera on any active object, without Unity's check for the
            // MainCamera tag.
            get { return Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class Animator : Behaviour { }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>The Android device's stand-in: calls are reported and answer what Replies holds, else default values.</summary>
    public class AndroidJavaObject
    {
        /// <summary>The device's answers that the host gives: method name to what Call&lt;T&gt; returns.</summary>
        public static Dictionary<string, object> Replies = new Dictionary<string, object>();
        readonly string objectName;
        public AndroidJavaObject(string name) { objectName = name; }
        public override string ToString() { return objectName; }

        public T GetStatic<T>(string fieldName)
        {
            // Reads no Java field: it returns a new object named after the field, where Unity
            // reads the static field through JNI.
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Host.Report("Android " + objectName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Replies.TryGetValue(methodName, out object reply) ? (T)reply : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
