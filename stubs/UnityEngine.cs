// Stand-in for the Unity engine (UnityEngine): objects, components and services that the game's scripts call.
// It draws and plays nothing; it keeps the state the scripts read back. The player loop is in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>
        /// Searches inactive children too, unlike Unity's default, which skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

        // Calls the method on every MonoBehaviour of the object, private ones too.
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) Engine.Invoke(method, behaviour, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) => Debug.Log(message);
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(routine);
    }

    public class Transform : Component
    {
        /// <summary>
        /// These are plain fields: setting one leaves the others as they are, and children don't
        /// move with their parent, unlike Unity's transform.
        /// </summary>
        public Vector3 position, eulerAngles, localEulerAngles;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // The heading only: the stand-in has no rotation maths beyond the turn about the vertical axis.
        public Vector3 forward => new Vector3((float)Math.Sin(eulerAngles.y * Math.PI / 180), 0, (float)Math.Cos(eulerAngles.y * Math.PI / 180));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Saved values, kept in a JSON file; FilePath says where (tests point it at a temporary file).
    public static class PlayerPrefs
    {
        static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KA50", "PlayerPrefs.json");
        static Dictionary<string, string> values;

        public static string FilePath
        {
            get => filePath;
            set { filePath = value; values = null; }
        }

        static Dictionary<string, string> Values => values ??= File.Exists(filePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath))
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : string.Empty;
        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllText(filePath, JsonSerializer.Serialize(Values));
        }
    }

    public class AudioClip { }

    // Plays nothing: a looping source plays until paused, a one-shot counts as finished at once.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1, pitch = 1, minDistance = 1;
        bool playing;
        public bool isPlaying => playing && loop;
        public void Play() => playing = true;
        public void Pause() => playing = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14 }

    // Keeps a velocity, takes forces and gravity, and stops on the flat ground at height 0.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        Vector3 force;

        public void AddForce(Vector3 value) => force += value;

        internal void Step(float deltaTime)
        {
            var acceleration = force * (1 / mass) + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero);
            force = Vector3.zero;
            // Only all three position flags together hold the body, dropping its velocity and
            // forces; a single axis flag does nothing here, unlike Unity, which freezes that axis
            // alone.
            if ((constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition)
            {
                velocity = Vector3.zero;
                return;
            }
            velocity += acceleration * deltaTime;
            var position = transform.position + velocity * deltaTime;
            if (position.y <= 0)
            {
                position.y = 0;
                velocity.y = Math.Max(0, velocity.y);
            }
            transform.position = position;
        }
    }

    public class Collider : Component { }

    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public static class Application
    {
        /// <summary>
        /// Only sets Engine.HasQuit, so the start's read loop stops before the next command, unlike
        /// Unity, which closes the player.
        /// </summary>
        public static void Quit() => Engine.HasQuit = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame counts as a fixed FixedStep, so deltaTime changes only with timeScale, unlike
        /// Unity's measured frame time; for example, a timeScale of 2 gives 0.04.
        /// </summary>
        public static float deltaTime => Engine.FixedStep * timeScale;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
