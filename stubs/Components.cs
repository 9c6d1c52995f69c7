// Stand-in for the Unity engine's built-in components. There is no physics simulation, renderer,
// clip data or sound output: each keeps the state the scripts set and read. Every animation clip
// plays for 1 s of the stand-in's clock, and so does a sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color = new Color(1, 1, 1);
        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class Animation : Behaviour
    {
        string clip;
        double startedAt;
        public void Play(string name) { clip = name; startedAt = Host.now; }
        public bool IsPlaying(string name) => clip == name && Host.now - startedAt < 1;
        public void Stop() => clip = null;
        public void Stop(string name) { if (clip == name) clip = null; }
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        double startedAt = double.NegativeInfinity;
        public AudioClip clip;
        public void Play() { if (clip) startedAt = Host.now; }
        public bool isPlaying => Host.now - startedAt < 1;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component { }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Vector2 pixelOffset;
    }
}
