// Stand-in for Unity's built-in components the game uses: Renderer, SpriteRenderer, Sprite, Material,
// AudioSource, AudioClip, Collider2D, BoxCollider2D, GUITexture, Camera and Animator. Nothing is drawn
// or played: each keeps the state the scripts set, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Color color { get; set; } = Color.white;

        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
        public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        Material[] rendererMaterials = { new Material() };

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material material
        {
            get => rendererMaterials[0];
            set => rendererMaterials[0] = value;
        }

        public Material[] materials
        {
            get => rendererMaterials;
            set => rendererMaterials = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }
    }

    public class GUITexture : Behaviour { }

    /// <summary>An orthographic camera: world, viewport and screen map linearly onto each other.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;

        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        float HalfWidth => orthographicSize * pixelWidth / pixelHeight;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 rel = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((rel.x / HalfWidth + 1f) * 0.5f * pixelWidth, (rel.y / orthographicSize + 1f) * 0.5f * pixelHeight, rel.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((position.x / pixelWidth * 2f - 1f) * HalfWidth,
                (position.y / pixelHeight * 2f - 1f) * orthographicSize, nearClipPlane);
            return new Ray(transform.position + transform.rotation * local, transform.forward);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => state == name;
    }

    /// <summary>
    /// No controller assets exist: each layer is in the state that Play last set (the host plays the
    /// animations), and parameters are stored for the host to read; a trigger reads as a bool.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, string> states = new Dictionary<int, string>();
        readonly Dictionary<int, string> entryStates = new Dictionary<int, string>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void Play(string stateName) => Play(stateName, 0);

        /// <summary>The first state played on a layer is its entry state.</summary>
        public void Play(string stateName, int layer)
        {
            layer = layer < 0 ? 0 : layer;
            states[layer] = stateName;
            entryStates.TryAdd(layer, stateName);
        }

        /// <summary>Back to the entry states, with every parameter cleared.</summary>
        public void Rebind()
        {
            states.Clear();
            foreach (KeyValuePair<int, string> entry in entryStates)
            {
                states[entry.Key] = entry.Value;
            }
            parameters.Clear();
        }
        public string CurrentState(int layer) => states.TryGetValue(layer, out string s) ? s : null;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(CurrentState(layerIndex));

        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
    }
}
