// A stand-in for the Unity engine, which is not rebuilt here: the data components and assets that
// the scripts use. No physics, rendering or sound output: the host moves bodies and delivers contacts.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force) => velocity += force;
    }

    public class Collider : Component
    {
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    /// <summary>
    /// Made by the host from the other object of a contact.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;

        public Collision(GameObject other) => gameObject = other;
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = { new Material() };

        [NonSerialized]
        private bool instanced;

        /// <summary>
        /// Each renderer gets its own copies of its materials on first use, as in the engine.
        /// </summary>
        public Material[] materials
        {
            get
            {
                if (!instanced)
                    sharedMaterials = sharedMaterials.Select(m => new Material(m)).ToArray();
                instanced = true;
                return sharedMaterials;
            }
        }

        public Material material => materials[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material()
        {
        }

        public Material(Material source)
        {
            color = source.color;
            mainTexture = source.mainTexture;
        }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        /// <summary>
        /// Host side: how many one-shots were played.
        /// </summary>
        public int oneShotsPlayed;

        private float playedAt = float.NegativeInfinity;
        private AudioClip playingClip;

        /// <summary>
        /// A different clip stops the one playing; it plays on the next Play.
        /// </summary>
        public AudioClip clip
        {
            get => playingClip;
            set
            {
                if (value != playingClip)
                    playedAt = float.NegativeInfinity;
                playingClip = value;
            }
        }

        /// <summary>
        /// From Play until the clip's length has passed.
        /// </summary>
        public bool isPlaying => clip != null && Time.unscaledTime < playedAt + clip.length;

        public void Play() => playedAt = Time.unscaledTime;

        public void PlayOneShot(AudioClip clip) => oneShotsPlayed++;
    }
}
