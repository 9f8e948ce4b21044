// Stand-in for the Unity engine: the plain screen-side, sound and physics components and assets.
// Nothing is drawn or heard: the screen is text (Host.Show) and sounds are printed.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1 }

    public class Camera : Behaviour
    {
        public DepthTextureMode depthTextureMode;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    /// <summary>A plain orthographic mapping: 100 pixels a world unit, seen from the camera's position.</summary>
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            // A null camera sits at the origin here, so the point is still scaled by 100; Unity,
            // given no camera, returns the world point's x and y as the screen point.
            Vector3 eye = cam == null ? Vector3.zero : cam.transform.position;
            return new Vector2((worldPoint.x - eye.x) * 100f, (worldPoint.y - eye.y) * 100f);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The camera and the rectangle's rotation and scale are ignored, and the call always
            // returns true; Unity casts through the camera onto the rectangle's plane and returns
            // false when it misses.
            Vector3 origin = rect.position;
            localPoint = new Vector2(screenPoint.x - origin.x, screenPoint.y - origin.y);
            return true;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always makes a new shader of that name; Unity returns null when no shader of that name
        /// exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;

        internal Material() { }

        public Material(Shader shader) { name = shader.name; }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public float GetFloat(string propertyName) { float v; return floats.TryGetValue(propertyName, out v) ? v : 0f; }
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
    }

    public class Sprite : Object
    {
        internal Sprite() { }
    }

    public class Font : Object { }

    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];
        [NonSerialized] bool instanced;

        /// <summary>The renderer's own material instances, copied from the shared ones on first use, as in Unity.</summary>
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    for (int i = 0; i < m_Materials.Length; i++)
                        if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                    instanced = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = (Material[])value.Clone(); }
        }

        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); instanced = false; } }

        /// <summary>The materials in slot order, each by name and colour as hex RGB.</summary>
        internal override string Describe()
        {
            List<string> slots = new List<string>();
            foreach (Material m in m_Materials)
                if (m != null) slots.Add(m.name.Replace(" (Instance)", "") + " #" + ColorUtility.ToHtmlStringRGBA(m.color).Substring(0, 6));
            return slots.Count == 0 ? null : "[materials " + string.Join(", ", slots) + "]";
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        internal override string Describe() { return sprite == null ? null : "[sprite " + sprite.name + "]"; }
    }

    public class TextMesh : Component
    {
        public string text = "";

        internal override string Describe() { return "\"" + text + "\""; }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    /// <summary>
    /// Plays named states of a set length. The host adds the states a scene's controller holds; the first
    /// is the entry state, entered whenever the animator is enabled. A state's end can run what its clip
    /// keys or an animation event would.
    /// </summary>
    public class Animator : Behaviour
    {
        sealed class State
        {
            internal string name;
            internal float length;
            internal Action onEnd;
        }

        [SerializeField] List<State> states = new List<State>();
        [NonSerialized] State current;
        [NonSerialized] float elapsed;
        [NonSerialized] bool ended;

        /// <summary>Host: adds a state of the scene's controller.</summary>
        public void AddState(string stateName, float length, Action onEnd = null)
        {
            states.Add(new State { name = stateName, length = length, onEnd = onEnd });
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            // An unknown name enters an empty state of length 0 here, which ends on the next
            // advance; Unity logs a warning and keeps the state it was in.
            State s = states.Find(x => x.name == stateName) ?? new State { name = stateName };
            Enter(s, normalizedTime * s.length);
        }

        void Enter(State s, float at)
        {
            current = s;
            elapsed = Math.Max(0f, at);
            ended = false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            State s = current ?? (states.Count > 0 ? states[0] : null);
            return new AnimatorStateInfo { length = s == null ? 0f : s.length };
        }

        internal void Restart() { current = null; }

        internal void Advance(float dt)
        {
            if (current == null)
            {
                if (states.Count == 0) return;
                Enter(states[0], 0f);
            }
            elapsed += dt;
            if (ended || elapsed < current.length - 1e-4f) return;
            ended = true;
            if (current.onEnd != null) Engine.Guard(current.onEnd);
        }

        internal override string Describe() { return current == null ? null : "[anim " + current.name + "]"; }
    }

    public class AudioClip : Object
    {
        internal AudioClip() { }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Only the name is kept; Unity builds a clip of the given samples, channels and
            // frequency.
            return new AudioClip { name = name };
        }
    }

    /// <summary>Records and prints what it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play() { Record(clip, volume, loop ? " looped" : ""); }

        /// <summary>Nothing sounds, so nothing is left to stop.</summary>
        public void Stop() { }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Record(clip, volume * volumeScale, " over what sounds"); }

        void Record(AudioClip c, float v, string how)
        {
            if (c == null) return;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[sound] {0} plays {1} at volume {2:0.##}{3}", name, c.name, v, how));
        }
    }

    /// <summary>
    /// A body of mass 1 that moves each physics step by its velocity; drag slows it. No gravity, no
    /// collision detection.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        [NonSerialized] Vector3 gained;
        [NonSerialized] Quaternion? turn;

        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force) { gained += force * Time.deltaTime; }

        public void MoveRotation(Quaternion rot) { turn = rot; }

        internal override string Describe() { return "[at " + transform.position + "]"; }

        internal void Step(float dt)
        {
            if (turn.HasValue) transform.rotation = turn.Value;
            turn = null;
            velocity += gained;
            gained = Vector3.zero;
            transform.position += velocity * dt;
            velocity = velocity * Mathf.Clamp01(1f - drag * dt);
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; private set; }
    }
}
