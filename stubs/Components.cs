// Stand-in for Unity's built-in components: Animation, Animator, audio, NavMeshAgent (moves
// straight to its destination, no navigation mesh), Rigidbody and Collider boxes (no physics
// solver; Physics.Raycast tests the boxes), Camera, Light, renderers, particles and CanvasGroup.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly HashSet<string> playing = new HashSet<string>();
        public AnimationClip clip;

        /// <summary>
        /// Any name gets a state, made on first use, unlike Unity, where an unknown clip name gives
        /// null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState { name = name };
                return state;
            }
        }

        public void Play() { if (clip != null) Play(clip.name); }
        public void Play(string animation) { Play(animation, PlayMode.StopSameLayer); }

        /// <summary>
        /// mode is ignored and every other animation stops, even for a name with no clip. Unity's
        /// StopSameLayer stops only that layer, and its Play fails for a missing clip.
        /// </summary>
        public void Play(string animation, PlayMode mode)
        {
            playing.Clear();
            playing.Add(this[animation].name);
        }

        public void Stop() { playing.Clear(); }
        public void Stop(string name) { playing.Remove(name); }
        public bool IsPlaying(string name) { return playing.Contains(name); }
        public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip PlayOneShot has played, for the host to read.</summary>
        public readonly List<AudioClip> playedOneShots = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true until Stop, since no clip ends here. In Unity it turns false once
        /// the clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { playedOneShots.Add(clip); }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed = 3.5f;
        public bool autoBraking = true;

        public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }
        /// <summary>
        /// This is straight-line distance, where Unity measures along the path.
        /// </summary>
        public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        void Update() { transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime); }
    }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        const float physicsStep = 0.02f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public RigidbodyConstraints constraints;

        /// <summary>
        /// Mass is ignored and the force counts once, as one 0.02 s step. Unity divides the force
        /// by mass.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * physicsStep; }
        public void AddTorque(Vector3 torque) { angularVelocity += torque * physicsStep; }
    }

    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// This tests every layer, while Unity's default mask skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, ~0); }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }

        static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 dir = direction / direction.magnitude;
            foreach (Collider box in Host.Live().Where(g => (layerMask & 1 << g.layer) != 0).SelectMany(g => g.components.OfType<Collider>()))
            {
                float entry;
                // A ray starting inside a box hits it at distance 0, and boxes ignore rotation.
                // Unity's Raycast does not report colliders the ray starts in.
                if (Enters(origin, dir, box, out entry) && entry <= maxDistance && entry < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = box, distance = entry };
            }
            return hitInfo.collider != null;
        }

        /// <summary>Slab test of the ray against the collider's axis-aligned box.</summary>
        static bool Enters(Vector3 origin, Vector3 dir, Collider box, out float entry)
        {
            Vector3 c = box.transform.position + box.center;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
            float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { entry = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            entry = near;
            return near <= far;
        }
    }

    public class Camera : Behaviour
    {
        const float orthographicSize = 5;

        public static Camera current
        {
            // This gives the first enabled camera, where Unity's Camera.current is the camera now
            // rendering.
            get { return Host.Live().SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        /// <summary>The first enabled camera on an active object tagged MainCamera, or null.</summary>
        public static Camera main
        {
            get { return Host.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The camera is always treated as orthographic with half-height 5, unlike Unity, which
            // uses the camera's own projection.
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 local = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public Material[] materials;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleEmitter : Component { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
