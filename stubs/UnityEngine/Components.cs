// Stand-in for Unity's engine (UnityEngine): physics bodies and colliders, animator, renderers,
// materials, textures, sprites and audio. Unity is not rebuilt: there is no physics engine,
// renderer or sound device; these keep what they are given and log what they would play.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    /// <summary>Keeps the forces it is given; nothing integrates them.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public List<Vector3> forces = new List<Vector3>(), torques = new List<Vector3>();
        public void AddForce(Vector3 force, ForceMode mode) => forces.Add(force);
        public void AddTorque(Vector3 torque, ForceMode mode) => torques.Add(torque);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) => gameObject = other;
    }

    /// <summary>Logs the parameters and triggers the animation would react to.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value)
        {
            if (bools.TryGetValue(name, out bool old) && old == value) return;
            bools[name] = value;
            Debug.Log(gameObject.name + " animator " + name + " = " + value);
        }
        public void SetTrigger(string name) => Debug.Log(gameObject.name + " animator " + name);
    }

    public class Material
    {
        public Color color = Color.white;
        public Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => textureOffsets[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public enum TextureFormat { RGB24 }

    /// <summary>A blank texture: there is no screen to read.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipChain = false)
        {
            this.width = width;
            this.height = height;
        }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { name = texture.name, texture = texture };
    }

    public class AudioClip : Object { }

    /// <summary>Logs the clips it would play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Debug.Log(gameObject.name + " plays " + clip?.name);
        public void Stop() { }
        public void PlayOneShot(AudioClip shot) => Debug.Log(gameObject.name + " plays " + shot?.name);
    }
}
