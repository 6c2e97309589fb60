// Stand-in for Unity's built-in components and assets (AudioSource, Animation, Renderer, Material,
// Texture, Camera, ParticleEmitter, Rigidbody, Collider, Collision): plain state that the scripts set
// and the console's show command reads; nothing is drawn or heard. Not Unity.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture(string name = "texture") { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1);

        public Material(string name = "material") { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] Material own;

        // One material of its own per renderer, copied from the shared one the first time it is asked for.
        public Material material
        {
            get => own ??= sharedMaterial == null ? new Material() : new Material(sharedMaterial);
            set => own = value;
        }

        internal override string Describe()
        {
            Material m = own ?? sharedMaterial;
            return "Renderer " + (enabled ? "on" : "off") + (m == null ? "" : " texture " + m.mainTexture + " " + m.color);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        [NonSerialized] bool playing;

        public void Play() => playing = true;

        public void Stop() => playing = false;

        internal override string Describe() => "AudioSource " + (playing ? "playing" : "stopped") + " volume " + volume;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] string playing, queued;

        public void CrossFade(string clip)
        {
            playing = clip;
            queued = null;
        }

        public void CrossFadeQueued(string clip) => queued = clip;

        internal override string Describe() => "Animation " + (playing ?? "-") + (queued == null ? "" : " then " + queued);
    }

    public class Camera : Behaviour { }

    public class ParticleEmitter : Component
    {
        public bool emit;

        internal override string Describe() => "ParticleEmitter " + (emit ? "emitting" : "idle");
    }

    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public RigidbodyConstraints constraints;

        // The velocity changes by force / mass x the step.
        public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * (Time.deltaTime / mass);

        internal override string Describe() => "Rigidbody velocity " + velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger, enabled = true;

        internal override string Describe() => GetType().Name + (enabled ? " on" : " off") + (isTrigger ? " trigger" : "");
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }
}
