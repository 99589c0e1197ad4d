// Stand-in for Unity 4's UnityEngine (the engine itself is not rebuilt): the built-in components
// and assets the scripts touch. Nothing is rendered or heard; sounds are printed.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Moves its object by velocity each frame; AddForce adds force x 0.02 to velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * 0.02f;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 Size
        {
            get { return Vector3.one; }
        }
    }

    /// <summary>A box of its size around the object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 Size
        {
            get { return size; }
        }
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public class Renderer : Component
    {
        private Material ownMaterial;
        internal bool visible;

        public bool isVisible
        {
            get { return visible; }
        }

        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            offsets[propertyName] = offset;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 offset;
            return offsets.TryGetValue(propertyName, out offset) ? offset : new Vector2(0f, 0f);
        }

        /// <summary>Nothing is drawn, so the tiling is not kept.</summary>
        public void SetTextureScale(string propertyName, Vector2 scale)
        {
        }
    }

    public class Light : Component
    {
        public float intensity = 1f;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Prints what it plays; the stand-in has no sound, so a sound is over as soon as it starts.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying
        {
            get { return false; }
        }

        public void Play()
        {
            Debug.Log("sound: " + (clip != null ? clip.name : "(no clip)") + " on " + name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound: " + clip.name + " on " + name);
        }
    }

    public static class AudioListener
    {
        private static bool paused;

        public static bool pause
        {
            get { return paused; }
            set
            {
                paused = value;
                Debug.Log(value ? "audio paused" : "audio resumed");
            }
        }

        internal static void Reset()
        {
            paused = false;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    /// <summary>A blank placeholder: a name and a size, no pixels.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Font : Object
    {
    }
}
