// Stand-in for Unity's built-in components (Camera, AudioSource, AudioClip, Animation, Animator, Collider,
// Rigidbody): plain data, no renderer, no sound device; what they do is printed or kept to be read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main => Host.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public int pixelWidth => 1080;
        public int pixelHeight => 1920;

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position,
            transform.rotation * new Vector3((position.x - pixelWidth / 2f) / pixelHeight, (position.y - pixelHeight / 2f) / pixelHeight, 1));
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip) => Host.Print("Sound " + clip.name + " at volume " + volume);
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class Animation : Component
    {
        public string clip;

        public void Play(string animation) => clip = animation;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class Animator : Component
    {
        // Made on first use, so a copy of a prefab gets values of its own.
        public SortedDictionary<string, object> values;

        public void SetBool(string name, bool value) => (values ??= new SortedDictionary<string, object>())[name] = value;
        public void SetInteger(string name, int value) => (values ??= new SortedDictionary<string, object>())[name] = value;
        public bool GetBool(string name) => values != null && values.TryGetValue(name, out object v) && (bool)v;
        public int GetInteger(string name) => values != null && values.TryGetValue(name, out object v) ? (int)v : 0;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
    }

    /// <summary>A box of the given size, centred on its object.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }
}
