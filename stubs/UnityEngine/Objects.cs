// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour, Transform):
// only the members the game's scripts call; the Host runs their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Object does not override ==, so a destroyed GameObject still differs from null, unlike
    /// Unity, where a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// The original is cast to GameObject, so passing a Component throws InvalidCastException,
        /// unlike Unity, which clones the component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Host.Copy((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Enable(copy);
            return copy;
        }

        /// <summary>
        /// A Component here throws InvalidCastException, unlike Unity, which removes just that
        /// component from its GameObject.
        /// </summary>
        public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        internal bool inScene = true, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (!Host.loading && inScene && activeInHierarchy && component is MonoBehaviour script) Host.Enable(script);
            return component;
        }

        internal IEnumerable<GameObject> Subtree() => new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Subtree()));

        internal List<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>().ToList();

        public void SetActive(bool value)
        {
            var wasActive = Subtree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            if (!inScene) return;
            foreach (GameObject g in Subtree().Where(g => g.activeInHierarchy != wasActive.Contains(g)).ToList())
                foreach (MonoBehaviour script in g.Scripts())
                    if (value) Host.Enable(script); else Host.Call(script, "OnDisable");
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour script in Scripts()) received |= Host.Call(script, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public AudioSource audio => gameObject.audio;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour script) script.awoken = script.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.timers.Add(new Host.Timer { target = this, method = methodName, due = Host.clock + time, repeat = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.timers.Add(new Host.Timer { target = this, method = methodName, due = Host.clock + time, repeat = repeatRate });
        public void CancelInvoke() => Host.timers.RemoveAll(t => t.target == this && t.method != null);
        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.target == this && t.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The Coroutine returned holds nothing tied to the routine, unlike Unity's, which can
            // be passed to StopCoroutine.
            Host.Step(new Host.Timer { target = this, routine = routine });
            return new Coroutine();
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        public Vector3 position
        {
            // Positions carry no scale, unlike Unity, where a parent's scale also multiplies the
            // local position.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
