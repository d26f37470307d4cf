// Stand-in for Unity's player loop: scenes, messages, the frame loop, coroutines, Invoke timers,
// input and physics contacts. Unity is not rebuilt; the console start drives this loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances the clock by exactly 0.02 s times Time.timeScale, unlike Unity,
        /// which measures the real time between frames. With the fixed step also 0.02, FixedUpdate
        /// runs once a frame at timeScale 1. At timeScale 0.5 it runs every second frame, and at 2
        /// it runs twice a frame.
        /// </summary>
        public const double frameTime = 0.02, fixedTime = 0.02;

        internal static List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        internal static double now, fixedAccumulated;
        internal static string activeScene = "";
        internal static int loadedLevel, frameCount;

        static List<string> sceneNames = new List<string>();
        static List<Action> sceneBuilders = new List<Action>();
        static int pendingLoad = -1;
        static List<(AsyncOperation op, int index)> asyncLoads = new List<(AsyncOperation, int)>();
        static List<Object> pendingDestroy = new List<Object>();
        static List<(double due, MonoBehaviour owner, Action action)> timers = new List<(double, MonoBehaviour, Action)>();
        static List<Action> nextFrame = new List<Action>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
            public bool endOfFrame;
        }

        #region Scenes
        /// <summary>Registers a scene, in build order, as the method that creates its objects.</summary>
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            sceneBuilders.Add(build);
        }

        /// <summary>Loads a scene at once, as the player does with its first scene.</summary>
        public static void Load(string name)
        {
            int index = SceneIndex(name);
            if (index >= 0) LoadNow(index);
        }

        internal static void LoadLevel(string name)
        {
            int index = SceneIndex(name);
            if (index >= 0) pendingLoad = index;
        }
        internal static void LoadLevel(int index) => pendingLoad = index;

        internal static AsyncOperation LoadAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            int index = SceneIndex(name);
            if (index >= 0) asyncLoads.Add((op, index));
            return op;
        }

        static int SceneIndex(string name)
        {
            int index = sceneNames.IndexOf(name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return index;
        }

        static void LoadNow(int index)
        {
            List<GameObject> old = roots.Where(r => !r.keep).ToList();
            foreach (GameObject r in old) if (r.activeInHierarchy) Activation(r, false);
            foreach (GameObject r in old) { MarkDestroyed(r); roots.Remove(r); }
            activeScene = sceneNames[index];
            loadedLevel = index;
            int first = roots.Count;
            building = true;
            try { sceneBuilders[index](); }
            finally { building = false; }
            foreach (GameObject r in roots.Skip(first).ToList()) if (r.activeInHierarchy) Activation(r, true);
            FlushDestroyed();
        }

        // Objects destroyed while a scene loads are gone before its first frame.
        static void FlushDestroyed()
        {
            List<Object> destroy = pendingDestroy.ToList();
            pendingDestroy.Clear();
            destroy.ForEach(DestroyNow);
        }

        /// <summary>Takes an object out of the scene: it is kept only as a prefab to copy.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            go.prefab = true;
            return go;
        }
        #endregion

        #region Objects
        internal static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject r in roots.ToList())
                foreach (GameObject go in Tree(r))
                    if (go.activeInHierarchy) yield return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        /// <summary>The scene object of that name, active ones first, or null.</summary>
        public static GameObject Find(string name, bool activeOnly = true)
        {
            List<GameObject> all = roots.ToList().SelectMany(Tree).Where(g => g.name == name && !g.destroyed).ToList();
            return all.FirstOrDefault(g => g.activeInHierarchy) ?? (activeOnly ? null : all.FirstOrDefault());
        }

        /// <summary>Prints the active objects of the scene with their texts.</summary>
        public static void Show()
        {
            Console.WriteLine("Scene " + activeScene);
            foreach (GameObject r in roots.ToList()) Show(r, 1);
        }

        static void Show(GameObject go, int depth)
        {
            if (!go.activeInHierarchy) return;
            UI.Text text = go.GetComponent<UI.Text>();
            Console.WriteLine(new string(' ', depth * 2) + go.name + (text != null && text.enabled ? ": " + text.text : ""));
            foreach (Transform child in go.transform.children.ToList()) Show(child.gameObject, depth + 1);
        }

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null) return (T)original.Copy();
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (object c in map.Values.ToList())
                if (c is MonoBehaviour m) Remap(m, map);
            if (copy.activeInHierarchy) Activation(copy, true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.Copy();
                copy.gameObject = go;
                if (copy is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        // Fields of a copy that pointed inside the original point to the matching parts of the copy.
        static void Remap(MonoBehaviour m, Dictionary<object, object> map)
        {
            for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(m);
                    if (value is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(m, mapped);
                    else if (value is Object[] array)
                    {
                        // Only fields holding one Object or an Object array are redirected into
                        // the copy. A List of them keeps pointing into the original, whereas
                        // Unity's Instantiate also remaps references held in serialized lists.
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array[i] is Object e && map.TryGetValue(e, out object me)) copy.SetValue(me, i);
                        f.SetValue(m, copy);
                    }
                }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            if (t > 0) After(t, null, () => Destroy(obj, 0));
            else pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Only OnDisable is sent when an object goes, here and when a scene is unloaded. OnDestroy
        /// is never called in this stub, while Unity calls it on each script of a destroyed object
        /// that had been active.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Activation(go, false);
                MarkDestroyed(go);
                if (go.transform.parent is null) roots.Remove(go); else go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m && m.enabled && m.awoken && c.gameObject.activeInHierarchy) Call(m, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = go.transform.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }
        #endregion

        #region Messages
        internal static void Activation(GameObject go, bool on)
        {
            if (building) return;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour m && !m.destroyed)
                {
                    if (on) Enable(m);
                    else if (m.enabled && m.awoken) Call(m, "OnDisable");
                }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Activation(child.gameObject, on);
        }

        internal static void Enable(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
        }

        static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            if (methods.TryGetValue((type, name, withArgument), out MethodInfo found)) return found;
            List<MethodInfo> candidates = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                candidates.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1));
            found = candidates.FirstOrDefault(mi => mi.GetParameters().Length == (withArgument ? 1 : 0)) ?? candidates.FirstOrDefault();
            return methods[(type, name, withArgument)] = found;
        }

        internal static void Call(MonoBehaviour m, string name)
        {
            MethodInfo mi = FindMethod(m.GetType(), name, false);
            if (mi != null && mi.GetParameters().Length == 0) Invoke(m, mi, null);
        }

        /// <summary>Calls the named method on every script of the object; false when none has it.</summary>
        public static bool Message(GameObject go, string name, object argument) =>
            Send(go, type => FindMethod(type, name, argument != null), new[] { argument });

        /// <summary>
        /// Calls the public method of that name with one parameter for each word on every script of
        /// the object, each word converted to its parameter's type; false when none has it.
        /// </summary>
        public static bool CallMethod(GameObject go, string name, string[] words) =>
            Send(go, type => type.GetMethods().FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == words.Length), words);

        /// <summary>Calls, on every script of the object, the method that find picks for its type.</summary>
        static bool Send(GameObject go, Func<Type, MethodInfo> find, object[] arguments)
        {
            bool found = false;
            foreach (Component c in go.components.ToList())
            {
                if (!(c is MonoBehaviour m) || m.destroyed) continue;
                MethodInfo mi = find(m.GetType());
                if (mi == null) continue;
                found = true;
                ParameterInfo[] ps = mi.GetParameters();
                Invoke(m, mi, ps.Length == 0 ? null : ps.Select((p, i) => Coerce(arguments[i], p.ParameterType)).ToArray());
            }
            return found;
        }

        static object Coerce(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        // As in Unity, an exception in a script is logged and the loop goes on.
        static void Invoke(MonoBehaviour m, MethodInfo mi, object[] args)
        {
            try
            {
                object result = mi.Invoke(m, args);
                if (result is IEnumerator routine) StartCoroutine(m, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError("Exception: " + e.InnerException);
            }
        }
        #endregion

        #region Frame loop
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError("Exception: " + e);
                return false;
            }
            r.frame = frameCount;
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            r.until = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static bool Alive(Routine r) => !r.owner.destroyed && r.owner.gameObject.activeInHierarchy;

        internal static void After(float seconds, MonoBehaviour owner, Action action) => timers.Add((now + seconds, owner, action));

        /// <summary>Runs an action at the start of the next frame, as a service's answer arrives later.</summary>
        public static void NextFrame(Action action) => nextFrame.Add(action);

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in ActiveObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour m && m.enabled && !m.destroyed) live.Add(m);
            return live;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour m in Live())
                if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, message);
        }

        /// <summary>Runs one frame of 0.02 s of real time; input, if given, comes after Start, as the UI's events do.</summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            Time.deltaTime = (float)(frameTime * Time.timeScale);
            now += Time.deltaTime;
            List<Action> answers = nextFrame.ToList();
            nextFrame.Clear();
            answers.ForEach(a => a());

            foreach ((AsyncOperation op, int index) in asyncLoads.ToList())
            {
                // Suppose a script's Update asks for a scene with LoadSceneAsync. Its progress
                // reaches 0.25, 0.5, 0.75 and 1 in the next four frames, and the scene replaces
                // the current one at the end of the fourth, whatever its size. Unity's progress
                // follows the real loading.
                op.progress = Math.Min(1f, op.progress + 0.25f);
                if (op.progress >= 1f)
                {
                    asyncLoads.Remove((op, index));
                    pendingLoad = index;
                }
            }

            foreach (MonoBehaviour m in Live())
                if (!m.started && !m.destroyed)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            input?.Invoke();

            float deltaTime = Time.deltaTime;
            for (fixedAccumulated += deltaTime; fixedAccumulated >= fixedTime - 1e-6; fixedAccumulated -= fixedTime)
            {
                Time.deltaTime = (float)fixedTime;
                Each("FixedUpdate");
            }
            Time.deltaTime = deltaTime;

            Each("Update");

            foreach (var timer in timers.Where(t => t.due <= now + 1e-9).ToList())
            {
                timers.Remove(timer);
                if (timer.owner is null || !timer.owner.destroyed) timer.action();
            }

            foreach (Routine r in routines.Where(r => !r.endOfFrame).ToList())
            {
                if (!Alive(r)) routines.Remove(r);
                else if (r.frame < frameCount && now >= r.until - 1e-9 && !Step(r)) routines.Remove(r);
            }

            Each("LateUpdate");

            foreach (Routine r in routines.Where(r => r.endOfFrame).ToList())
                if (!Alive(r) || !Step(r)) routines.Remove(r);

            FlushDestroyed();

            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                LoadNow(index);
            }
            Input.EndFrame();
        }
        #endregion

        #region Input and contacts
        public static void Press(KeyCode key) => Input.Press(key);
        public static void Release(KeyCode key) => Input.Release(key);

        /// <summary>A contact the physics would report: OnCollisionEnter, OnTriggerEnter or OnTriggerExit.</summary>
        public static void Contact(GameObject go, string message, GameObject other)
        {
            object argument = message == "OnCollisionEnter" ? new Collision(other) : (object)other.GetComponent<Collider>();
            Message(go, message, argument);
        }
        #endregion

        /// <summary>
        /// Unity reloads the scripts' domain when play starts: static fields go back to their
        /// initial values, and every object of an earlier run is gone.
        /// </summary>
        public static void Reload(params Assembly[] assemblies)
        {
            foreach (GameObject r in roots.ToList()) MarkDestroyed(r);
            foreach (Assembly assembly in assemblies)
                foreach (Type type in assembly.GetTypes())
                {
                    // GetTypes lists only type definitions, and those with open generic parameters
                    // are skipped here, so static fields of generic classes keep their values.
                    // Unity's reload resets them too.
                    if (type.ContainsGenericParameters || type.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute))) continue;
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                    if (type.TypeInitializer == null) continue;
                    // Static constructors are rerun here at once, in the order GetTypes lists the
                    // types. After Unity's reload, each one is left to the runtime, which runs it
                    // when the type is first used.
                    DynamicMethod rerun = new DynamicMethod("Reload", null, Type.EmptyTypes, type.Module, true);
                    ILGenerator il = rerun.GetILGenerator();
                    il.Emit(OpCodes.Call, type.TypeInitializer);
                    il.Emit(OpCodes.Ret);
                    rerun.Invoke(null, null);
                }
        }
    }
}
