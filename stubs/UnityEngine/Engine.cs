// Stand-in of the game engine (Unity): the host's part. It keeps the objects, runs frames (1/60 s
// each) with the engine's messages, coroutines, physics step and scene loads, and lets the host
// register scenes, make prefabs and read what is shown. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        static readonly List<GameObject> dying = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static (int index, AsyncOperation op, int frame)? pendingLoad;
        static int fixedSteps;

        public static int ActiveScene { get; private set; } = -1;
        public static string ActiveSceneName => ActiveScene < 0 ? "" : scenes[ActiveScene].name;
        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        // Where Application.persistentDataPath points; null for the default folder.
        public static string DataPath;
        // The GUI labels drawn in the last frame.
        public static List<string> Labels { get; } = new List<string>();

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        // A prefab: an asset outside the scene, kept across loads; parent children to it before
        // adding their components.
        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

        // Active scene objects, in the order they were made.
        public static IEnumerable<GameObject> Live() => all.ToArray().Where(g => g.InScene && !g.dying && g.activeInHierarchy);

        public static GameObject Find(string name) => Live().FirstOrDefault(g => g.name == name);

        // Forgets everything: objects, scenes, time and input.
        public static void Reset()
        {
            foreach (GameObject g in all.ToArray()) Remove(g);
            all.Clear(); coroutines.Clear(); invokes.Clear(); dying.Clear(); scenes.Clear(); touching.Clear();
            Labels.Clear();
            pendingLoad = null; ActiveScene = -1; FrameCount = 0; QuitRequested = false; loading = false;
            Time.timeScale = 1; Time.time = Time.unscaledTime = 0;
            Input.mousePosition = Vector3.zero;
            InputSystem.InputAction.ResetAll();
            SceneManager.sceneLoaded = null;
        }

        // Loads scene 0 the way every scene loads.
        public static void Start()
        {
            SceneManager.LoadSceneAsync(0);
            Frame();
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60) && !QuitRequested; i++) Frame();
        }

        /// <summary>
        /// Each frame runs exactly one FixedUpdate and physics step while Time.timeScale is above
        /// zero, and none at zero. Unity instead runs as many fixed steps as the elapsed scaled
        /// time holds at Time.fixedDeltaTime, which can be none or several in one frame.
        /// </summary>
        public static void Frame()
        {
            FrameCount++;
            Time.unscaledDeltaTime = 1f / 60;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.unscaledTime += Time.unscaledDeltaTime;
            if (pendingLoad is var (index, op, frame) && frame < FrameCount)
            {
                pendingLoad = null;
                Load(index, op);
            }
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics();
                fixedSteps++;
                Resume(c => c.wait is WaitForFixedUpdate && c.step < fixedSteps);
            }
            Time.time += Time.deltaTime;
            Each("Update");
            Resume(c => c.wait is WaitForSeconds ? Time.time >= c.until
                : c.wait is WaitForSecondsRealtime ? Time.unscaledTime >= c.until
                : c.wait is Coroutine n ? !coroutines.Contains(n)
                : !(c.wait is WaitForFixedUpdate || c.wait is WaitForEndOfFrame) && c.frame < FrameCount);
            foreach (var inv in invokes.Where(i => Time.time >= i.at).ToArray())
            {
                invokes.Remove(inv);
                if (inv.owner) Send(inv.owner, inv.method);
            }
            Each("LateUpdate");
            Labels.Clear();
            Each("OnGUI");
            Resume(c => c.wait is WaitForEndOfFrame);
            foreach (GameObject g in dying.ToArray()) Remove(g);
            dying.Clear();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToArray();

        #region Messages
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        // Calls the message, found by name, unless the behaviour is destroyed; an exception is
        // printed, as the engine does, and the frame goes on.
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null || b.destroyed) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        // Awake and OnEnable for the behaviours of the active ones among these objects.
        static void WakeAll(IEnumerable<GameObject> objects)
        {
            foreach (GameObject g in objects)
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
        }

        internal static void Activated(GameObject g, bool nowActive)
        {
            if (!g.InScene || loading) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (nowActive) Wake(b);
                else
                {
                    if (b.enabled && b.awoken) Send(b, "OnDisable");
                    coroutines.RemoveAll(c => c.owner == b);
                }
            }
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            // On an inactive object the coroutine is returned without running and nothing is
            // printed. Unity logs an error that the coroutine couldn't be started because the game
            // object is inactive, and returns null.
            if (!owner.gameObject.activeInHierarchy) return c;
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            c.wait = c.routine.Current;
            c.frame = FrameCount;
            c.step = fixedSteps;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
            if (c.wait is WaitForSecondsRealtime r) c.until = Time.unscaledTime + r.seconds;
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && ready(c)) Step(c);
        }
        #endregion

        #region Physics
        /// <summary>
        /// Bodies only move by velocity and drag, with no gravity, mass or collision response.
        /// Unity pulls a Rigidbody2D down by the default gravity scale each step and pushes solid
        /// colliders apart.
        /// </summary>
        static void Physics()
        {
            float dt = Time.fixedDeltaTime;
            foreach (GameObject g in Live())
                if (g.GetComponent<Rigidbody2D>() is Rigidbody2D rb)
                {
                    g.transform.position += (Vector3)(rb.velocity * dt);
                    rb.velocity = rb.velocity * (1 / (1 + rb.drag * dt));
                }
            var cols = Live().Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Every pair of enabled colliders whose Radius values overlap gets trigger messages,
            // with no check for a Rigidbody2D or a trigger flag, and OnCollisionEnter2D is never
            // sent. In Unity a trigger message needs a Rigidbody2D on one side and a trigger
            // collider.
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    if (((Vector2)a.transform.position - (Vector2)b.transform.position).magnitude > a.Radius + b.Radius) continue;
                    string msg = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Message(a.gameObject, msg, b);
                    Message(b.gameObject, msg, a);
                    // A pair that a message ended begins anew when both are back
                    if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) now.Add((a, b));
                }
            // Pairs that stop overlapping are dropped from the set without a message, so
            // OnTriggerExit2D is never sent. Unity sends it when a touching pair separates.
            touching = now;
        }

        // To the collider's object and, where it differs, the object of its Rigidbody2D.
        static void Message(GameObject g, string msg, Collider2D other)
        {
            GameObject body = g.GetComponentInParent<Rigidbody2D>()?.gameObject;
            foreach (GameObject target in body == null || body == g ? new[] { g } : new[] { g, body })
                foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
                    if (target.activeInHierarchy && b.enabled) Send(b, msg, other);
        }
        #endregion

        #region Scenes and objects
        internal static void RequestLoad(int index, AsyncOperation op) => pendingLoad = (index, op, FrameCount);

        static void Load(int index, AsyncOperation op)
        {
            foreach (GameObject g in all.Where(g => g.InScene && g.transform.parent == null && !g.persistent).ToArray())
                Remove(g);
            touching.Clear();
            ActiveScene = index;
            int first = all.Count;
            loading = true;
            scenes[index].build();
            loading = false;
            WakeAll(all.Skip(first).Where(g => g.InScene).ToArray());
            op.isDone = true;
            SceneManager.sceneLoaded?.Invoke(SceneManager.GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void MarkDestroy(GameObject g)
        {
            foreach (GameObject t in g.transform.Tree()) t.dying = true;
            dying.Add(g);
        }

        // Destroys the object and its children at once.
        static void Remove(GameObject root)
        {
            if (root.destroyed) return;
            foreach (GameObject g in root.transform.Tree().ToArray())
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
                {
                    if (!g.InScene || !b.awoken) continue;
                    if (g.activeInHierarchy && b.enabled) Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                    coroutines.RemoveAll(c => c.owner == b);
                }
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                all.Remove(g);
            }
            root.transform.parent?.children.Remove(root.transform);
        }

        // Instantiate: each component is a new instance whose serialized fields are copied, and
        // references into the cloned hierarchy point at the copies.
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(original, map);
            root.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            if (!loading) WakeAll(root.transform.Tree().ToArray());
            return root;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType))
                        f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType);
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                // A null field stays null in the copy. For a plain [Serializable] class type
                // Unity's serializer has no null, and the clone gets a new default instance there
                // instead.
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return value;
                case Array a:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
                    return arr;
                case IList l when value.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in l) list.Add(Copy(item, map));
                    return list;
            }
            // Structs are copied whole, private unserialized fields included. Unity copies only a
            // struct's serialized fields, so the other fields of its clone keep their defaults.
            if (value.GetType().IsValueType) return value;
            object copy = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, copy, map);
            return copy;
        }
        #endregion
    }
}
