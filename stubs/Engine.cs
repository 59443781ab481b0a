// Stand-in for the Unity engine (UnityEngine), not a rebuild of it: objects, components, the
// life cycle, frames and time, Invoke, coroutines, Destroy, Instantiate and the host API
// (Engine) through which the example and the tests play Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Marks the root of the whole hierarchy even when target is a child; Unity honours
            // only root objects and warns otherwise.
            go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, t => { t.position = position; t.rotation = rotation; }); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToArray())
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool keep;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return !destroyed && self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool before = activeInHierarchy;
            self = value;
            Engine.ActiveChanged(this, before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.type) == null) AddComponent(req.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            c.OnAdded();
            Engine.Added(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (activeInHierarchy) Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) if (child.gameObject.self) child.gameObject.Collect(found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                received |= Engine.Call(mb, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
        internal virtual void OnAdded() { }
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && go.activeInHierarchy && mb.awoken)
                {
                    if (value) Engine.Enable(mb); else Engine.Disable(mb, false);
                }
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double resumeAt;
        internal int frame, endFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time }); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time, repeat = repeatRate });
        }

        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Engine.coroutines.Add(co);
            Engine.Advance(co);
            return co;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Vector3 localPosition { get { return local; } set { local = value; } }
        /// <summary>
        /// The world position is the parent's position plus the local one, ignoring parent rotation
        /// and scale, while Unity applies both: with a parent at (1,0,0) scaled 2 and local
        /// (1,0,0), this gives (2,0,0) and Unity gives (3,0,0).
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform is null ? local : parentTransform.position + local; }
            set { local = parentTransform is null ? value : value - parentTransform.position; }
        }
        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
        public Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        /// <summary>
        /// Uses only the z angle, so it matches Unity only for turns about z; Unity's up follows
        /// the full rotation.
        /// </summary>
        public Vector3 up { get { float z = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(-Mathf.Sin(z), Mathf.Cos(z), 0f); } }
        public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Looks only at direct children, by exact name; Unity's Find also follows paths such as
        /// "a/b" into grandchildren.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        /// <summary>
        /// Adds the Euler angles and wraps each with %, so 350 + 20 gives 10 but -10 - 20 stays
        /// -30; Unity composes the rotation as a quaternion in local space and reports angles in 0
        /// to 360.
        /// </summary>
        public void Rotate(Vector3 euler)
        {
            Vector3 e = eulerAngles + euler;
            eulerAngles = new Vector3(e.x % 360f, e.y % 360f, e.z % 360f);
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                bool before = go.activeInHierarchy;
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                Engine.ActiveChanged(go, before);
            }
        }

        internal void Detach() { parentTransform?.children.Remove(this); parentTransform = null; }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>The host's side of the engine: frames, time, scene builds and reset.</summary>
    public static class Engine
    {
        internal class Invocation { internal MonoBehaviour owner; internal string method; internal double due; internal float repeat; }

        const double Eps = 1e-4;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Action> later = new List<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static double now;
        internal static int frame;
        static bool building;
        internal static bool endOfFrame;

        internal static void Added(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour mb && !building && c.go.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.live) return;
            mb.live = true;
            Call(mb, "OnEnable");
        }

        internal static void Disable(MonoBehaviour mb, bool stopCoroutines)
        {
            if (stopCoroutines) coroutines.RemoveAll(c => c.owner == (object)mb);
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable");
        }

        static List<GameObject> Subtree(GameObject go)
        {
            var all = new List<GameObject> { go };
            for (int i = 0; i < all.Count; i++) all.AddRange(all[i].transform.children.Select(t => t.gameObject));
            return all;
        }

        internal static void ActiveChanged(GameObject go, bool before)
        {
            if (building || go.activeInHierarchy == before) return;
            bool nowActive = !before;
            foreach (MonoBehaviour mb in Subtree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (mb.destroyed) continue;
                if (nowActive && mb.go.activeInHierarchy) Activate(mb);
                else if (!nowActive) Disable(mb, true);
            }
        }

        static MethodInfo Find(Type type, string name, bool withArgument)
        {
            string key = type.FullName + "." + name + withArgument;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (withArgument ? 1 : 0) ? 0 : 1).FirstOrDefault();
            return methods[key] = found;
        }

        /// <summary>Calls a magic or messaged method by name; false when the component has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name, arg != null);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) };
            try
            {
                object result = m.Invoke(mb, args);
                // Here any called method that returns an IEnumerator starts as a coroutine, Awake
                // included; Unity runs only some messages, such as Start, as coroutines.
                if (result is IEnumerator routine && mb.go.activeInHierarchy) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
            }
            return true;
        }

        internal static void Later(Action action) { later.Add(action); }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, now + Math.Max(0f, delay)));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                List<GameObject> all = Subtree(g);
                foreach (MonoBehaviour mb in all.SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList())
                    Disable(mb, true);
                foreach (MonoBehaviour mb in all.SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList())
                    if (mb.awoken) Call(mb, "OnDestroy");
                g.transform.Detach();
                foreach (GameObject x in all)
                {
                    foreach (Component c in x.components) Forget(c);
                    x.destroyed = true;
                    objects.Remove(x);
                }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb, true);
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.go.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            components.Remove(c);
            invokes.RemoveAll(i => i.owner == (object)c);
            coroutines.RemoveAll(co => co.owner == (object)c);
        }

        static void DueDestroys()
        {
            for (int i = 0; i < destroys.Count; i++)
                if (destroys[i].Value <= now + Eps)
                {
                    Object o = destroys[i].Key;
                    destroys.RemoveAt(i--);
                    DestroyNow(o);
                }
        }

        /// <summary>Deep copy of a GameObject (or of a component's object) with its children and fields.</summary>
        internal static Object Instantiate(Object original, Action<Transform> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyObject(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from)
                {
                    var to = (Component)pair.Value;
                    // Every instance field is copied, private and non-serialized ones too. Arrays
                    // are cloned and remapped, but lists and other reference values are shared
                    // with the original; Unity copies only serialized fields and gives the copy
                    // its own lists.
                    for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!(from is Transform && (f.FieldType == typeof(List<Transform>) || f.FieldType == typeof(Transform))))
                                f.SetValue(to, Remap(f.GetValue(from), map));
                    if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
                    to.OnCloned();
                }
            place?.Invoke(copy.transform);
            building = wasBuilding;
            if (!building)
                foreach (MonoBehaviour mb in Subtree(copy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                    if (!mb.destroyed && mb.go.activeInHierarchy) Activate(mb);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, self = source.self };
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.parent = parent;
            foreach (Component c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children.ToList()) CopyObject(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o && map.TryGetValue(o, out object mapped)) return mapped;
            if (value is Array array)
            {
                var clone = (Array)array.Clone();
                for (int i = 0; i < clone.Length; i++) clone.SetValue(Remap(clone.GetValue(i), map), i);
                return clone;
            }
            return value;
        }

        internal static void Advance(Coroutine co)
        {
            co.wait = null;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext()) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.frame = frame;
                if (y is WaitForSeconds w) co.resumeAt = now + w.seconds;
                if (y is WaitForEndOfFrame) co.endFrame = endOfFrame ? frame + 1 : frame;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return now + Eps >= co.resumeAt;
                case WWW www: return www.isDone;
                case Coroutine inner: return inner.done || !coroutines.Contains(inner);
                default: return true;
            }
        }

        static void Coroutines(bool atEndOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!coroutines.Contains(co) || co.owner.destroyed) continue;
                bool due = atEndOfFrame ? co.wait is WaitForEndOfFrame && frame >= co.endFrame : co.frame < frame && Ready(co);
                if (due) Advance(co);
            }
        }

        static void Invokes()
        {
            while (true)
            {
                Invocation next = invokes.Where(i => i.due <= now + Eps).OrderBy(i => i.due).FirstOrDefault();
                if (next == null) return;
                if (next.repeat > 0) next.due += next.repeat; else invokes.Remove(next);
                // A method name that the owner lacks is skipped silently here; Unity logs that the
                // method couldn't be called.
                if (next.owner) Call(next.owner, next.method);
                else invokes.Remove(next);
            }
        }

        static IEnumerable<MonoBehaviour> Live() { return components.OfType<MonoBehaviour>().Where(m => m.live).ToList(); }

        /// <summary>Runs one frame.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Input.NewFrame();
            foreach (Action a in later.ToList())
            {
                later.Remove(a);
                try { a(); }
                catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
            }
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && mb.live) { mb.started = true; Call(mb, "Start"); }
            Physics.Triggers();
            Physics.Mouse();
            // Start and Update are the only per-frame messages; FixedUpdate and LateUpdate are
            // never called here, though Unity calls them.
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.live) Call(mb, "Update");
            DueDestroys();
            Invokes();
            Coroutines(false);
            DueDestroys();
            endOfFrame = true;
            Coroutines(true);
            endOfFrame = false;
            DueDestroys();
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Steps frames of 1/60 s for the given time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60f); i++) Step();
        }

        internal static void Build(Action build)
        {
            int first = components.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (MonoBehaviour mb in components.Skip(first).OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && mb.go.activeInHierarchy) Activate(mb);
        }

        internal static void DestroySceneObjects(bool all)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && (all || !o.keep)).ToList())
                DestroyNow(go);
        }

        /// <summary>Destroys every object and clears invokes, coroutines, scenes, time, input and PlayerPrefs.</summary>
        public static void Reset()
        {
            DestroySceneObjects(true);
            objects.Clear();
            components.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            later.Clear();
            now = 0;
            frame = 0;
            building = false;
            Input.Clear();
            Screen.SetResolution(1280, 720, true);
            PlayerPrefs.DeleteAll();
            Advertisements.Advertisement.initialized = false;
            Prime31.GoogleIAB.bought.Clear();
            SceneManagement.SceneManager.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static string pending;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Host API: registers a scene; its build makes the scene's objects as a scene file would.</summary>
        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) scenes.Add(new KeyValuePair<string, Action>(name, build));
            else scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void Clear()
        {
            scenes.Clear();
            pending = null;
            sceneLoaded = null;
            active = new Scene { name = "", buildIndex = -1 };
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Engine.DestroySceneObjects(false);
            bool first = active.buildIndex < 0;
            active = new Scene { name = name, buildIndex = index };
            Engine.Build(scenes[index].Value);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            if (!first)
                foreach (MonoBehaviour mb in Engine.components.OfType<MonoBehaviour>().Where(m => m.live).ToList())
                    Engine.Call(mb, "OnLevelWasLoaded", index);
        }
    }
}
