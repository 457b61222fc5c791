// Stand-in for Unity's static services (Time, Input, SystemInfo, Screen, Application, PlayerPrefs, Debug,
// GUI, Physics) and its enums: input comes from the Host, output is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, Space, Return }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool tapped;

        public static Vector3 acceleration { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// Only button 0 is ever reported, unlike Unity, which also reports the other mouse
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && tapped;
        /// <summary>
        /// An axis name that was never set gives 0 here, unlike Unity, which throws for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get; internal set; } = DeviceType.Desktop;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name) => Host.pendingLoad = name;
        public static void LoadLevel(int index) => Host.pendingLoad = index;
        public static void Quit() { Host.Print("Application.Quit"); Host.quit = true; }
        public static void OpenURL(string url) => Host.Print("OpenURL " + url);
    }

    /// <summary>Kept in the file the Host names, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();
        internal static string file;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        /// <summary>
        /// The value is kept as text rounded to at most four decimals, unlike Unity, which keeps
        /// the full float.
        /// </summary>
        public static void SetFloat(string key, float value) => Set(key, value.ToString("0.0###", CultureInfo.InvariantCulture));

        static void Set(string key, string value) { values[key] = value; Save(); }
        static void Save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
                foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
                    values[pair[0]] = pair[1];
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());
        public static void LogError(object message) => Host.Print("ERROR: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { } // nothing to draw on
    }

    public static class GUI
    {
        internal static readonly HashSet<string> pressed = new HashSet<string>();

        /// <summary>
        /// The Rect is ignored, and a label reports one press per queued entry wherever it is
        /// drawn, unlike Unity, which checks for a click inside the Rect.
        /// </summary>
        public static bool Button(Rect position, string text) => pressed.Remove(text);
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Host.Active().Select(g => g.collider).Where(c => c != null).ToList();

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            for (int i = 0; i < 3; i++)
                if (Math.Abs(pa[i] - pb[i]) >= (a.size[i] + b.size[i]) / 2) return false;
            return true;
        }

        internal static void Reset() => touching.Clear();

        /// <summary>Moves the rigidbodies, then tells both sides of each overlap that holds a trigger.</summary>
        internal static void Step(float step)
        {
            foreach (Rigidbody body in Host.Active().Select(g => g.rigidbody).Where(r => r != null))
                body.transform.position += body.velocity * step;
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // A pair fires without either side having a Rigidbody, and boxes are never
                    // rotated, unlike Unity, which needs a Rigidbody on one side and turns
                    // colliders with their Transform.
                    if (!(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool enter = !touching.Contains((a, b));
                    Trigger(a, b, enter);
                    Trigger(b, a, enter);
                }
            touching = now;
        }

        static void Trigger(Collider self, Collider other, bool enter)
        {
            foreach (MonoBehaviour script in self.gameObject.Scripts())
            {
                if (enter && self.gameObject.activeInHierarchy) Host.Call(script, "OnTriggerEnter", other);
                if (self.gameObject.activeInHierarchy) Host.Call(script, "OnTriggerStay", other);
            }
        }

        /// <summary>The nearest box the ray enters within the distance; a box around the origin is not entered.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = distance;
            foreach (Collider c in Colliders())
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], min = c.transform.position[i] - c.size[i] / 2, max = min + c.size[i];
                    if (Math.Abs(d) < 1e-7f) { if (o < min || o > max) exit = float.NegativeInfinity; continue; }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter > 0 && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * enter };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
