// Stand-in for Unity's player loop and scene loading (UnityEngine.SceneManagement). The start registers a builder
// for each scene, loads the first and runs frames; the tests drive it the same way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string nextScene;
        static AsyncOperation loading;

        public static string SceneName { get; private set; }
        public static bool HasQuit { get; set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        // Drops the scene's objects and builds the named one; its behaviours wake on the next frame.
        public static void Load(string sceneName)
        {
            objects = new List<GameObject>();
            coroutines.Clear();
            loading = null;
            SceneName = sceneName;
            builders[sceneName]();
        }

        internal static AsyncOperation LoadAsync(string sceneName) => loading = new AsyncOperation { sceneName = sceneName };

        public static void Frame()
        {
            // Awake and OnEnable wait for the next frame after an object is made, and OnEnable
            // runs even for a disabled behaviour, unlike Unity, which wakes an object as it is
            // created and enables only enabled ones.
            foreach (var behaviour in Live().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
                Call(behaviour, "OnEnable");
            }
            foreach (var behaviour in Live().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run once per frame on the same deltaTime,
                // unlike Unity, which runs them zero or more times per frame on a fixed interval.
                Each("FixedUpdate");
                foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
                    body.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (var routine in coroutines.ToList())
                if (!Guard(routine.MoveNext)) coroutines.Remove(routine);
            Each("LateUpdate");
            if (loading != null)
            {
                // Progress rises a fixed 0.3 per frame up to 0.9, and the next frame switches
                // scenes, unlike Unity, where it follows the real load.
                if (loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                else
                {
                    loading.isDone = true;
                    nextScene = loading.sceneName;
                }
            }
            if (nextScene != null)
            {
                var sceneName = nextScene;
                nextScene = null;
                Load(sceneName);
            }
        }

        // Runs until its first yield now, then a step each frame.
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (Guard(routine.MoveNext)) coroutines.Add(routine);
        }

        // Calls a script's method; what it throws is logged and the loop goes on.
        public static object Invoke(MethodInfo method, object target, params object[] arguments)
        {
            try { return method.Invoke(target, arguments); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static bool Guard(Func<bool> step)
        {
            try { return step(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static void Each(string callback)
        {
            foreach (var behaviour in Live())
                if (behaviour.enabled && behaviour.started && behaviour.gameObject.activeInHierarchy) Call(behaviour, callback);
        }

        static void Call(MonoBehaviour behaviour, string callback)
        {
            var method = behaviour.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Invoke(method, behaviour);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName };
    }
}
