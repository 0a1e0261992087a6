// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement) and TextMesh Pro:
// only the members the scripts and the start call, with the scene, frame, coroutine and Invoke
// behaviour the scripts rely on. No rendering, physics or sound: a sound played prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { public static Quaternion identity => new Quaternion(); }

    public struct Ray { public Vector3 origin; }

    public struct RaycastHit { public Transform transform; }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
        internal string scene;
    }

    /// <summary>The player loop: scenes registered by name, frames of deltaTime, coroutines and Invoke timers.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds of game time, unlike the varying frame time of
        /// the Unity player. A one-second WaitForSeconds therefore takes 50 frames at timeScale 1.
        /// </summary>
        public const float deltaTime = .02f;
        public static bool quit;
        public static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static int frame;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(g => g.Tree());

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.</summary>
        public static void Open(string name)
        {
            Action build = scenes[name];
            foreach (GameObject g in roots.ToList())
                if (!g.kept) g.Destroy();
            int kept = roots.Count;
            build();
            foreach (GameObject g in roots.Skip(kept).ToList()) g.Wake();
        }

        public static void Frame()
        {
            frame++;
            while (starting.Count > 0)
            {
                MonoBehaviour b = starting[0];
                starting.RemoveAt(0);
                if (b.live && !b.started) { b.started = true; b.Call("Start"); }
            }
            foreach (MonoBehaviour b in All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (b.live && b.started && b.enabled) b.Call("Update");
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && (r.wait -= deltaTime * Time.timeScale) <= 1e-4f) r.Step();
            foreach (AsyncOperation op in loads.ToList())
            {
                // Unlike Unity's variable load time, progress rises by 0.3 on each pass of this
                // loop: 0.3, then 0.6, then 0.9. The scene opens on the fourth pass, and isDone is
                // set only then.
                if (op.progress < .9f) { op.progress = Math.Min(.9f, op.progress + .3f); continue; }
                loads.Remove(op);
                Open(op.scene);
                op.isDone = true;
            }
            Input.mouseButtonDown = false;
        }

        /// <summary>Destroys every object, kept or not, and clears the loop, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject g in roots.ToList()) g.Destroy();
            starting.Clear();
            routines.Clear();
            loads.Clear();
            quit = false;
            Time.timeScale = 1;
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator e;
        public float wait;
        public int frame;
        public bool invoke;

        public void Step()
        {
            frame = Engine.frame;
            if (!e.MoveNext()) Engine.routines.Remove(this);
            else wait = e.Current is WaitForSeconds w ? w.seconds : 0;
        }
    }

    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool Gone => false;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => (a is null || a.Gone) ? (b is null || b.Gone) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void print(object message) => Console.WriteLine(message);
        /// <summary>
        /// Unlike Unity, which defers destruction to the end of the frame and also removes lone
        /// components, this acts at once and only on GameObjects. A component passed by itself is
        /// left in place.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.Destroy();
        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            Object[] result = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }

        /// <summary>Copies the hierarchy; fields that point into it point at the copies.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = original.Copy(map, parent?.gameObject);
            foreach (Component c in map.Values.OfType<Component>()) c.Remap(map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake();
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject up;
        internal bool active = true, kept, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Engine.roots.Add(this);
            AddComponent<Transform>();
        }

        internal override bool Gone => destroyed;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (up is null || up.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// An undefined tag simply finds nothing here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Wake();
            else if (was && !activeInHierarchy) Sleep();
        }

        /// <summary>Calls the named method on every component that has it; with no receiver, throws as Unity logs an error.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) continue;
                received = true;
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Select(p => p.ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p.ParameterType)).ToArray(), null);
            }
            if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal IEnumerable<GameObject> Tree() => children.ToList().SelectMany(g => g.Tree()).Prepend(this);

        internal void SetParent(GameObject parent)
        {
            (up?.children ?? Engine.roots).Remove(this);
            up = parent;
            (up?.children ?? Engine.roots).Add(this);
        }

        /// <summary>Each script gets Awake once, then OnEnable, and waits for Start; children follow in order.</summary>
        internal void Wake()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (activeInHierarchy) b.Wake();
            foreach (GameObject g in children.ToList())
                if (activeInHierarchy) g.Wake();
        }

        internal void Sleep()
        {
            var asleep = new HashSet<MonoBehaviour>(Tree().SelectMany(g => g.components).OfType<MonoBehaviour>());
            foreach (MonoBehaviour b in asleep) b.live = false;
            Engine.routines.RemoveAll(r => !r.invoke && asleep.Contains(r.owner));
        }

        internal void Destroy()
        {
            Sleep();
            foreach (GameObject g in Tree()) g.destroyed = true;
            (up?.children ?? Engine.roots).Remove(this);
            Engine.routines.RemoveAll(r => r.owner.Gone);
        }

        internal GameObject Copy(Dictionary<Object, Object> map, GameObject parent)
        {
            var go = new GameObject(name) { tag = tag, active = active };
            go.SetParent(parent);
            map[this] = go;
            map[transform] = go.transform;
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;
            foreach (Component c in components.Skip(1))
                go.components.Add((Component)(map[c] = c.CloneTo(go)));
            foreach (GameObject g in children.ToList()) g.Copy(map, go);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Gone => gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneTo(GameObject go)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }

        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(this, copy);
                    if (!(v is Object[] a)) continue;
                    var b = (Object[])a.Clone();
                    for (int i = 0; i < b.Length; i++)
                        if (b[i] is not null && map.TryGetValue(b[i], out Object element)) b[i] = element;
                    f.SetValue(this, b);
                }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        /// <summary>
        /// Unlike Unity, where children follow their parent's transform, positions here are not
        /// relative. Setting or moving a parent leaves child positions unchanged, so Instantiate at
        /// a position moves only the root copy.
        /// </summary>
        public Transform parent { get => gameObject.up?.transform; set => gameObject.SetParent(value?.gameObject); }
        public int childCount => gameObject.children.Count;
        public Transform GetChild(int index) => gameObject.children[index].transform;
    }

    /// <summary>
    /// enabled is a plain field. Turning it on or off calls no OnEnable or OnDisable, unlike Unity.
    /// </summary>
    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void StartCoroutine(IEnumerator routine) => Run(routine, false);

        public void Invoke(string methodName, float time) => Run(After(time, methodName), true);

        IEnumerator After(float time, string methodName)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        void Run(IEnumerator e, bool invoke)
        {
            var r = new Routine { owner = this, e = e, invoke = invoke };
            Engine.routines.Add(r);
            r.Step();
        }

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal void Wake()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (!enabled || live || !gameObject.activeInHierarchy) return;
            live = true;
            Call("OnEnable");
            if (!started) Engine.starting.Add(this);
        }

        internal override Component CloneTo(GameObject go)
        {
            var b = (MonoBehaviour)base.CloneTo(go);
            b.awoken = b.live = b.started = false;
            return b;
        }
    }

    public class Collider : Component { public bool enabled = true; }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("sound " + clip.name);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("sound " + clip.name);
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>The camera looks along +z; a screen point (x, y) is the world point (x, y).</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray { origin = new Vector3(pos.x, pos.y, transform.position.z) };
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active, enabled Collider whose position lies within half a unit of the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            Transform t = Engine.All().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c is not null && c.enabled).Select(c => c.transform)
                .Where(c => c.position.z >= ray.origin.z && Math.Pow(c.position.x - ray.origin.x, 2) + Math.Pow(c.position.y - ray.origin.y, 2) <= .25)
                .OrderBy(c => c.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { transform = t };
            return t is not null;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        /// <summary>
        /// Only button 0 ever reads as down here. The flag holds until the end of the frame, when
        /// Engine.Frame clears it.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }

    public static class Time { public static float timeScale = 1; }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Unlike Unity, which writes PlayerPrefs to disk, values live only in memory for the run.
        /// A missing key gives 0, as in Unity.
        /// </summary>
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed makes every run draw the same numbers, where Unity seeds its generator
        /// differently on each start.
        /// </summary>
        static readonly System.Random random = new System.Random(0);
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            // Unlike Unity, quitting only sets a flag. The rest of the current frame still runs,
            // and then Host and Program stop running frames and reading lines.
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Returns at once; the scene opens over the next frames, once progress reaches 0.9.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// fillAmount starts at 0 here, where a Unity Image starts at 1.
    /// </summary>
    public class Image : Behaviour { public float fillAmount; }

    public class Button : Behaviour { public bool interactable = true; }

    public class GraphicRaycaster : Behaviour { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour { public string text = ""; }
}
