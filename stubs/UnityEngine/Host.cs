// The host side of the engine stand-in (not Unity API): registers scene builders, loads scenes, runs the
// frame loop and its messages, Invoke timers and coroutines in scaled time, and takes the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameStep = 1f / 60, FixedStep = 0.02f;

        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public IEnumerator routine;
            public double due;
            public float repeat;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<(string name, Action build)> builders = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static object pendingLoad;
        internal static bool loading;
        internal static double clock;
        static float fixedTime;

        /// <summary>Every line the engine printed since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();
        public static bool quit;

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>A fresh start, as a new launch of the app: no objects, scenes or input; prefs read from the file (null: kept in memory).</summary>
        public static void Reset(string prefsFile, int? seed)
        {
            scene.Clear(); destroyed.Clear(); timers.Clear(); builders.Clear(); Log.Clear();
            Input.keysDown.Clear(); Input.axes.Clear(); Input.tapped = false; Input.acceleration = Vector3.zero; GUI.pressed.Clear();
            SystemInfo.deviceType = DeviceType.Desktop;
            Physics.Reset();
            Time.timeScale = 1;
            clock = fixedTime = 0;
            pendingLoad = null;
            quit = false;
            PlayerPrefs.Open(prefsFile);
            Random.generator = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
        }

        public static void Register(string name, Action build) => builders.Add((name, build));

        public static IEnumerable<GameObject> Objects => scene;
        public static IEnumerable<string> Prefs => PlayerPrefs.values.Select(p => p.Key + "=" + p.Value);
        internal static List<GameObject> Active() => scene.Where(g => g.activeInHierarchy).ToList();

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            foreach (GameObject g in prefab.Subtree()) { scene.Remove(g); g.inScene = false; }
            return prefab;
        }

        // input for the next frame (keys, taps, GUI buttons) or until changed (axes, tilt)
        public static void Press(KeyCode key) => Input.keysDown.Add(key);
        public static void Tap() => Input.tapped = true;
        public static void PressButton(string text) => GUI.pressed.Add(text);
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void Tilt(Vector3 acceleration) { SystemInfo.deviceType = DeviceType.Handheld; Input.acceleration = acceleration; }

        /// <summary>Loads a scene by name or build index now: every object not kept goes, the builder runs, then Awake and OnEnable.</summary>
        public static void Load(object level)
        {
            int index = level is int i ? i : builders.FindIndex(b => b.name == (string)level);
            if (index < 0 || index >= builders.Count) { Debug.LogError("Level '" + level + "' is not in the build"); return; }
            foreach (GameObject g in scene.Where(g => !g.kept && g.transform.parent == null).ToList()) Remove(g);
            Application.loadedLevel = index;
            Print("Scene " + builders[index].name);
            var before = scene.ToList();
            loading = true;
            try { builders[index].build(); } finally { loading = false; }
            foreach (GameObject g in scene.Except(before).Where(g => g.transform.parent == null).ToList()) Enable(g);
            RemoveDestroyed();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameStep); n > 0 && !quit; n--) Frame();
        }

        public static void Frame()
        {
            // Each frame advances a fixed 1/60 second times timeScale, whereas Unity measures the
            // real time of each frame.
            float scaled = FrameStep * Time.timeScale;
            clock += scaled;
            foreach (MonoBehaviour s in Scripts().Where(s => !s.started)) { s.started = true; Call(s, "Start"); }
            for (fixedTime += scaled; fixedTime >= FixedStep; fixedTime -= FixedStep)
            {
                Time.deltaTime = FixedStep;
                Each("FixedUpdate");
                Physics.Step(FixedStep);
            }
            Time.deltaTime = scaled;
            // Update and OnGUI are the only messages sent every frame; unlike Unity, this loop
            // sends no LateUpdate.
            Each("Update");
            foreach (Timer t in timers.OrderBy(t => t.due).ToList())
            {
                if (!timers.Contains(t) || t.due > clock) continue;
                if (t.routine != null) Step(t);
                else
                {
                    if (t.repeat >= 0) t.due += t.repeat; else timers.Remove(t);
                    Call(t.target, t.method);
                }
            }
            Each("OnGUI");
            RemoveDestroyed();
            Input.keysDown.Clear(); Input.tapped = false; GUI.pressed.Clear();
            if (pendingLoad != null) { object level = pendingLoad; pendingLoad = null; Load(level); }
        }

        static void RemoveDestroyed()
        {
            foreach (GameObject g in destroyed.ToList()) Remove(g);
            destroyed.Clear();
        }

        static List<MonoBehaviour> Scripts() => Active().SelectMany(g => g.Scripts()).ToList();

        static void Each(string message)
        {
            foreach (MonoBehaviour s in Scripts())
                if (s.started && s.gameObject.inScene && s.gameObject.activeInHierarchy) Call(s, message);
        }

        /// <summary>Runs a coroutine on to its next yield: a WaitForSeconds counts scaled time, anything else waits a frame.</summary>
        internal static void Step(Timer t)
        {
            timers.Remove(t);
            if (!t.target.gameObject.activeInHierarchy) return;
            bool more;
            try { more = t.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + t.target.GetType().Name); return; }
            if (!more) return;
            t.due = clock + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            timers.Add(t);
        }

        /// <summary>Calls a method of the script by name, on any access level; false when it has none.</summary>
        internal static bool Call(MonoBehaviour script, string name, object value = null)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            if (method == null) return false;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + name);
            }
            return true;
        }

        /// <summary>Awake (once) and OnEnable on the scripts of an object and its active children.</summary>
        internal static void Enable(GameObject root)
        {
            foreach (GameObject g in root.Subtree().Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour script in g.Scripts()) Enable(script);
        }

        internal static void Enable(MonoBehaviour script)
        {
            if (!script.awoken) { script.awoken = true; Call(script, "Awake"); }
            Call(script, "OnEnable");
        }

        /// <summary>
        /// Removal drops the objects and their timers without calling OnDisable or OnDestroy, which
        /// Unity sends when objects are destroyed or a scene unloads.
        /// </summary>
        static void Remove(GameObject root)
        {
            root.transform.parentTransform?.children.Remove(root.transform);
            root.transform.parentTransform = null;
            foreach (GameObject g in root.Subtree())
            {
                scene.Remove(g);
                g.inScene = false;
                timers.RemoveAll(t => t.target.gameObject == g);
            }
        }

        /// <summary>Instantiate's copy: the object, its children and scripts, fields that point inside the tree pointing at the copy.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.FieldType.IsValueType && f.GetValue(c) is object v && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
