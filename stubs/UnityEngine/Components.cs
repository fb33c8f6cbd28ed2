// Stand-in for the Unity engine (see Host.cs): rendering and audio kept as data that can be read
// back, physics bodies and colliders, the camera, input, scenes, player prefs and events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        bool ownMaterials;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public Material sharedMaterial { get => m_Materials.FirstOrDefault(); set => m_Materials = new[] { value }; }

        /// <summary>The renderer's own copies, made on first use as Unity does.</summary>
        public Material[] materials
        {
            get
            {
                if (!ownMaterials)
                {
                    ownMaterials = true;
                    m_Materials = m_Materials.Select(m => m is null ? null : new Material(m)).ToArray();
                }
                return (Material[])m_Materials.Clone();
            }
        }

        public Material material => materials.FirstOrDefault();
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }

    public class Sprite : Object { }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh sharedMesh { get => m_Mesh; set => m_Mesh = value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            foreach (var t in source.textures) textures[t.Key] = t.Value;
        }

        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetTexture(string name, Texture value) => textures[name] = value;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Pixels kept in memory, white when new; Apply has nothing to upload.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
        }

        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge here. In Unity they clamp or
        /// repeat according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public void Apply() { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        float Aspect => (float)Screen.width / Screen.height;
        float TanHalf => (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Ray ScreenPointToRay(Vector3 screen)
        {
            var nx = screen.x / Screen.width * 2 - 1;
            var ny = screen.y / Screen.height * 2 - 1;
            var local = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        /// <summary>Pixels from the bottom left, and z the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            // A point behind the camera gives (-1, -1, depth) here. Unity instead projects it
            // through the camera and gives real, mirrored screen coordinates with a negative z.
            if (l.z <= 0) return new Vector3(-1, -1, l.z);
            var nx = l.x / (l.z * TanHalf * Aspect);
            var ny = l.y / (l.z * TanHalf);
            return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, l.z);
        }
    }

    public enum ForceMode { Force, Acceleration, VelocityChange }

    /// <summary>Moved each fixed step by its velocity, with no gravity; its mass is 1.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }

        static Vector3 Change(Vector3 f, ForceMode mode) =>
            mode == ForceMode.Force || mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime : f;

        /// <summary>
        /// The velocity changes at once here, so it can be read back straight after the call. Unity
        /// applies added forces and torques during the next physics step, and divides by the body's
        /// real mass.
        /// </summary>
        public void AddRelativeForce(float x, float y, float z, ForceMode mode) => velocity += transform.rotation * Change(new Vector3(x, y, z), mode);
        public void AddTorque(float x, float y, float z, ForceMode mode) => angularVelocity += Change(new Vector3(x, y, z), mode);
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class SphereCollider : Collider
    {
        public float radius { get => m_Radius; set => m_Radius = value; }
        public Vector3 center { get => m_Center; set => m_Center = value; }
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] Vector3 m_Center;

        internal Vector3 WorldCenter => transform.TransformPoint(m_Center);
        internal float WorldRadius { get { var s = transform.lossyScale; return m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public class ParticleSystem : Component
    {
        bool emissionEnabled = true;
        internal List<ParticleCollisionEvent> collisions = new List<ParticleCollisionEvent>();

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
        }

        public EmissionModule emission => new EmissionModule(this);
        public int GetSafeCollisionEventSize() => collisions.Count;

        /// <summary>Fills the list from the front with this frame's collisions against go.</summary>
        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            var mine = collisions.Where(c => c.other == go).ToList();
            for (var i = 0; i < mine.Count; i++)
                if (i < collisionEvents.Count) collisionEvents[i] = mine[i]; else collisionEvents.Add(mine[i]);
            return mine.Count;
        }
    }

    public struct ParticleCollisionEvent
    {
        internal GameObject other;
        /// <summary>Host side: a collision for Host.ParticleCollision to hand over.</summary>
        public ParticleCollisionEvent(Vector3 intersection, Vector3 normal) { other = null; this.intersection = intersection; this.normal = normal; }
        public Vector3 intersection { get; }
        public Vector3 normal { get; }
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing aloud: keeps its state, and one-shots go to Host.Sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play() { isPlaying = true; isPaused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; isPaused = true; } }
        public void UnPause() { if (isPaused) { isPlaying = true; isPaused = false; } }
        public void Stop() { isPlaying = false; isPaused = false; }
        public void PlayOneShot(AudioClip clip) { if (clip != null) Host.Sounds.Add(clip.name); }
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None = 0, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }
        public static int touchCount => Host.touches.Length;
        public static Touch[] touches => (Touch[])Host.touches.Clone();
        public static Touch GetTouch(int index) => Host.touches[index];
        public static bool GetKey(KeyCode key) => Host.keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static float GetAxisRaw(string axisName) => Host.axes.TryGetValue(axisName, out var v) ? v : 0;
        public static Vector3 mousePosition => Host.mousePosition;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 here, whatever the device. Unity reports the
        /// real window or display size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>Kept in Host.PrefsFile, written on Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                // Changing Host.PrefsFile reloads from the new file and drops any values set but
                // not yet saved. Unity keeps one store and also saves it when the application
                // quits.
                if (values == null || loadedFrom != Host.PrefsFile)
                {
                    loadedFrom = Host.PrefsFile;
                    values = File.Exists(loadedFrom)
                        ? File.ReadAllLines(loadedFrom).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(Host.PrefsFile));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Host.PrefsFile, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame: the current scene's objects go, the named one is built.</summary>
        public static void LoadScene(string sceneName) => Host.QueueScene(sceneName, null);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Host.QueueScene(sceneName, op);
            return op;
        }
    }
}

namespace UnityEngine.XR
{
    public enum XRNode { Head }

    public static class XRSettings
    {
        public static bool enabled { get; set; }
        public static string loadedDeviceName { get; private set; } = "";
        /// <summary>
        /// The name changes at once here. Unity loads the device at the start of the next frame,
        /// and loadedDeviceName changes only then.
        /// </summary>
        public static void LoadDeviceByName(string deviceName) => loadedDeviceName = deviceName;
    }

    public static class InputTracking
    {
        /// <summary>The head rotation from the phone's sensors, which the host sets.</summary>
        public static Quaternion GetLocalRotation(XRNode node) => node == XRNode.Head ? Host.headRotation : Quaternion.identity;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        [SerializeField] string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Image : Behaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public Color color { get => m_Color; set => m_Color = value; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners are kept as delegates; Instantiate re-binds those aimed inside the copied object.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] internal List<Delegate> calls = new List<Delegate>();

        /// <summary>Host side: a method with no arguments wired to the event, as the inspector does.</summary>
        public void AddVoidPersistentListener(UnityAction call) => calls.Add(call);
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) ((UnityAction)c)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var c in calls.ToArray())
                if (c is UnityAction<T0> one) one(arg0); else ((UnityAction)c)();
        }
    }
}
