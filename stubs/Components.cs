// Stand-in for the Unity engine: Transform, Camera, renderers and materials, Animator with clip events
// added by the host, AudioSource and ParticleSystem. Only the members that the game and the host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Position is the parent's position plus localPosition; parent rotation and scale are left out.
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Attach(parent, worldPositionStays);
            Engine.Sync(gameObject);
        }

        internal void Attach(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>
        /// Unity treats a null relativeTo as world space; here a null relativeTo throws.
        /// </summary>
        public void Translate(Vector3 translation, Transform relativeTo)
        {
            position = position + relativeTo.rotation * translation;
        }
    }

    // Orthographic, seen on a 1920 x 1080 screen.
    public class Camera : Behaviour
    {
        static Camera current;
        public float orthographicSize = 5;
        public float aspect = 16f / 9;
        public Color backgroundColor;

        public static Camera main
        {
            get
            {
                if (!current || !current.enabled || !current.gameObject.activeInHierarchy)
                {
                    current = Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
                }
                return current;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * 1920, viewport.y * 1080, viewport.z);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 GetTextureOffset(string name)
        {
            offsets.TryGetValue(name, out Vector2 offset);
            return offset;
        }

        public void SetTextureOffset(string name, Vector2 offset)
        {
            offsets[name] = offset;
        }

        internal Material Copy()
        {
            var copy = (Material)MemberwiseClone();
            copy.offsets = new Dictionary<string, Vector2>(offsets);
            return copy;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        bool ownMaterial;

        // As in Unity, the first use of material gives this renderer its own copy.
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    ownMaterial = true;
                    sharedMaterial = sharedMaterial.Copy();
                }
                return sharedMaterial;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    // Clips are engine assets: the host adds their events, each sent to this object at its time.
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, List<(float time, string function)>> clips = new Dictionary<string, List<(float, string)>>();
        string clip;
        float clipStart;
        int nextEvent;
        public string state;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bools.TryGetValue(name, out bool value);
            return value;
        }

        /// <summary>
        /// A trigger acts only when a clip was added under its name and no clip is running;
        /// otherwise it is dropped, whereas Unity sets the trigger parameter for the controller.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (clip == null && clips.ContainsKey(name))
            {
                clip = name;
                clipStart = Time.time;
                nextEvent = 0;
            }
        }

        /// <summary>
        /// Play and Stop here only record a state name, and nothing is played, unlike in Unity.
        /// </summary>
        public void Play(string stateName)
        {
            state = stateName;
        }

        public void Stop()
        {
            state = null;
        }

        public void AddEvent(string trigger, float time, string function)
        {
            if (!clips.ContainsKey(trigger))
            {
                clips[trigger] = new List<(float, string)>();
            }
            clips[trigger].Add((time, function));
            clips[trigger].Sort((a, b) => a.time.CompareTo(b.time));
        }

        internal void Step()
        {
            while (clip != null && nextEvent < clips[clip].Count && clips[clip][nextEvent].time <= Time.time - clipStart + 1e-4f)
            {
                gameObject.SendMessage(clips[clip][nextEvent++].function);
            }
            if (clip != null && nextEvent >= clips[clip].Count)
            {
                clip = null;
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Animator)base.CloneFor(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    // Play counts the plays and sounds for one second.
    public class AudioSource : Behaviour
    {
        public int plays;
        public float pitch = 1;
        float level = 1;
        float until;

        public float volume
        {
            get { return level; }
            set { level = Mathf.Clamp(value, 0, 1); }
        }

        public bool isPlaying
        {
            get { return Time.time < until; }
        }

        public void Play()
        {
            plays++;
            until = Time.time + 1;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play and Stop here only flip isPlaying, and no particles are emitted, unlike in Unity.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
