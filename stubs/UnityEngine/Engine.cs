// Stand-in for the Unity engine: the player loop, messages by name, object lifetime, scene loading,
// Time, Input and Event. Frames have a fixed Time.deltaTime; each frame runs Start, FixedUpdate, the
// physics step, Update, Invoke and coroutines, animators, LateUpdate, OnGUI, then destroys and loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal float due;
            internal readonly float repeat;

            internal Invocation(MonoBehaviour owner, string method, float due, float repeat)
            {
                this.owner = owner; this.method = method; this.due = due; this.repeat = repeat;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly List<KeyValuePair<GameObject, GameObject>> collisions = new List<KeyValuePair<GameObject, GameObject>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Exception> exceptions = new List<Exception>();
        internal static bool buildingAsset;
        internal static string activeScene = "", pendingScene;
        internal static int frame;
        static int deferring;
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length > 0)) found = m;
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message by name on one behaviour, private ones too. False when it has none.</summary>
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] p = m.GetParameters();
            Guard(() =>
            {
                object[] args = new object[p.Length];
                if (p.Length == 1)
                {
                    Type type = p[0].ParameterType;
                    args[0] = arg == null || type.IsInstanceOfType(arg) || !(arg is IConvertible) ? arg : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                }
                object result = m.Invoke(b, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            });
            return true;
        }

        /// <summary>Runs game code and logs what it throws, as Unity does, so the loop goes on.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                exceptions.Add(e);
                string trace = e.StackTrace ?? "";
                int end = trace.IndexOf('\n');
                Console.WriteLine("ERROR " + e.GetType().Name + ": " + e.Message + " " + (end > 0 ? trace.Substring(0, end) : trace).Trim());
            }
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) received |= Call(b, name, arg);
            return received;
        }

        /// <summary>Calls a message on every started behaviour that is enabled on an active object when its turn comes.</summary>
        static void Broadcast(string name)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && b.started && b.enabled && go.activeInHierarchy) Call(b, name);
        }

        static T[] All<T>() where T : Component
        {
            List<T> all = new List<T>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is T t && !c.destroyed) all.Add(t);
            return all.ToArray();
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.asset) return;
            if (deferring > 0) pendingAwake.Add(c);
            else if (c.gameObject.activeInHierarchy) Awake(c);
        }

        static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        static void Flush()
        {
            Component[] pending = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (Component c in pending) if (!c.destroyed && c.gameObject.activeInHierarchy) Awake(c);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.asset || deferring > 0) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is Animator a) a.Restart();
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null) continue;
                if (nowActive && !b.awoken) Awake(b);
                else if (b.awoken && b.enabled) Call(b, nowActive ? "OnEnable" : "OnDisable");
                if (!nowActive) coroutines.RemoveAll(r => r.owner == b);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) ActiveChanged(child.gameObject, nowActive);
        }

        internal static void EnabledChanged(Behaviour behaviour, bool value)
        {
            if (behaviour.gameObject.asset || deferring > 0) return;
            if (behaviour is Animator a) a.Restart();
            if (behaviour is MonoBehaviour b && b.awoken) Call(b, value ? "OnEnable" : "OnDisable");
        }

        internal static GameObject Clone(GameObject source)
        {
            deferring++;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(source, null, map, pairs);
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map);
            deferring--;
            Flush();
            return copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            dst.tag = src.tag;
            dst.active = src.active;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            if (parent != null)
            {
                dst.transform.parentTransform = parent;
                parent.children.Add(dst.transform);
            }
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component n = dst.Attach(c.GetType());
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
                Added(n);
            }
            foreach (Transform child in src.transform.children.ToArray()) CopyTree(child.gameObject, dst.transform, map, pairs);
            return dst;
        }

        /// <summary>Copies what Unity serializes: public fields and [SerializeField] ones, object references remapped into the copy.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object o && map.TryGetValue(o, out mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                Retire(c);
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToArray()) Retire(c);
            go.destroyed = true;
            if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void Retire(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
            invokes.RemoveAll(i => i.owner == (object)c);
            coroutines.RemoveAll(r => r.owner == (object)c);
        }

        /// <summary>Runs a coroutine to its next yield and notes when it resumes.</summary>
        internal static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            c.resumeFrame = frame + 1;
        }

        internal static void LoadNow(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentTransform == null && !go.keep) DestroyNow(go);
            activeScene = name;
            Console.WriteLine("[scene] " + name);
            deferring++;
            try { build(); }
            finally { deferring--; }
            Flush();
        }

        internal static void Frame()
        {
            Input.Begin();
            List<MonoBehaviour> starting;
            do
            {
                starting = new List<MonoBehaviour>();
                foreach (GameObject go in objects.ToArray())
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b && b.awoken && !b.started && !b.destroyed && b.enabled && go.activeInHierarchy) starting.Add(b);
                foreach (MonoBehaviour b in starting) b.started = true;
                foreach (MonoBehaviour b in starting) if (!b.destroyed) Call(b, "Start");
            } while (starting.Count > 0);

            Broadcast("FixedUpdate");
            KeyValuePair<GameObject, GameObject>[] hits = collisions.ToArray();
            collisions.Clear();
            foreach (KeyValuePair<GameObject, GameObject> hit in hits) Send(hit.Key, "OnCollisionEnter", new Collision(hit.Value.GetComponent<Collider>()));
            foreach (Rigidbody body in All<Rigidbody>()) body.Step(Time.deltaTime);

            Broadcast("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time + 1e-4f || !invokes.Contains(i)) continue;
                if (i.repeat > 0) i.due += i.repeat;
                else invokes.Remove(i);
                Call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && frame >= c.resumeFrame && Time.time + 1e-4f >= c.resumeAt) Step(c);
            foreach (Animator a in All<Animator>()) if (a.enabled) a.Advance(Time.deltaTime);
            Broadcast("LateUpdate");

            List<Event> events = new List<Event> { new Event { type = EventType.Layout } };
            events.AddRange(Event.queued);
            events.Add(new Event { type = EventType.Repaint });
            Event.queued.Clear();
            foreach (Event e in events)
            {
                Event.current = e;
                Broadcast("OnGUI");
            }
            Event.current = null;

            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
                if (d.Value <= Time.time + 1e-4f)
                {
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
            Time.time += Time.deltaTime;
            frame++;
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadNow(next);
            }
        }
    }

    public static class Time
    {
        /// <summary>Every frame lasts the same fixed time, also in FixedUpdate.</summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public enum KeyCode { A = 97 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> next = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        internal static void Begin()
        {
            down.Clear();
            down.UnionWith(next);
            next.Clear();
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, Repaint = 7, Layout = 8 }

    public sealed class Event
    {
        internal static readonly List<Event> queued = new List<Event>();

        public EventType type;
        public Vector2 mousePosition;

        public static Event current { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, through the scene builder the host registered.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
