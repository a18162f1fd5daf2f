// Stand-in for the Unity engine's assets and built-in components: assets, colliders, bodies, renderers,
// cameras, animators and audio. Physics is not simulated; audio writes a line for each sound it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }

        /// <summary>A push away from the centre, falling off to nothing at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (isKinematic || away.magnitude > explosionRadius) return;
            // Adds the force straight to velocity, ignoring mass and physics steps, where Unity
            // applies it as a force over a step.
            velocity = velocity + away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius));
        }
    }

    public class Renderer : Component
    {
        Material shared;
        bool ownCopy;

        public Material material
        {
            get
            {
                // The per-renderer copy is a new Material with only the new name, where Unity's
                // copy keeps the shared material's properties such as mainTextureOffset.
                if (!ownCopy && shared) shared = new Material { name = shared.name + " (Instance)" };
                ownCopy = true;
                return shared;
            }
            set { shared = value; ownCopy = true; }
        }

        public Vector4 lightmapScaleOffset { get; set; }
        public int lightmapIndex { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        public void Rebind() { bools.Clear(); }
    }

    public sealed class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool mute { get; set; }

        public void Play()
        {
            if (!Audible()) return;
            isPlaying = true;
            Debug.Log("Audio: " + name + " plays " + (clip ? clip.name : "nothing") + (mute ? " (muted)" : ""));
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (Audible()) Debug.Log("Audio: " + name + " plays " + (clip ? clip.name : "nothing") + " once" + (mute ? " (muted)" : ""));
        }

        public void Stop() { isPlaying = false; }

        bool Audible() { return enabled && gameObject.activeInHierarchy; }
    }
}
