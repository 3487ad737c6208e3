// Stand-in for the Unity engine: the frame loop, input and scene loading. Engine, the scene registry
// and Input's fields are the host's side: they are what the editor and the player loop would do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> toDestroy = new HashSet<Object>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Runs one frame: Start, Update, animators, agents, LateUpdate, physics, then Destroy and LoadScene.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var s in Live<MonoBehaviour>().Where(s => !s.started).ToList())
            {
                s.started = true;
                Call(s, "Start");
            }
            foreach (var s in Live<MonoBehaviour>().Where(s => s.started).ToList()) if (s) Call(s, "Update");
            foreach (var a in objects.SelectMany(o => o.components.OfType<Animator>()).ToList()) if (a) a.Step(a.enabled && a.gameObject.activeInHierarchy);
            foreach (var a in Live<AI.NavMeshAgent>().ToList()) a.Step();
            foreach (var s in Live<MonoBehaviour>().Where(s => s.started).ToList()) if (s) Call(s, "LateUpdate");
            Physics2D.Step();
            foreach (var o in toDestroy.ToList()) Remove(o);
            toDestroy.Clear();
            if (SceneManager.pending != null) Load(SceneManager.pending);
            Input.EndFrame();
        }

        // Ends every object but those kept by DontDestroyOnLoad and builds the named scene.
        public static void Load(string scene)
        {
            SceneManager.pending = null;
            foreach (var o in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) Remove(o);
            Physics2D.contacts.Clear();
            SceneManager.activeScene = scene;
            SceneManager.scenes[scene]();
        }

        // Forgets everything, kept objects too, as a new start of the game.
        public static void Reset()
        {
            kept.Clear();
            toDestroy.Clear();
            foreach (var o in objects.ToList()) Remove(o);
            Physics2D.contacts.Clear();
            SceneManager.pending = null;
            Input.axes.Clear();
            Input.held.Clear();
            Input.EndFrame();
        }

        // Takes an object and its children out of the scene, as a prefab asset that Instantiate copies.
        public static void Asset(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) Asset(child.gameObject);
        }

        internal static IEnumerable<T> Live<T>() where T : Behaviour =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled);

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is not GameObject g) return;
            objects.Remove(g);
            kept.Remove(g);
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
        }

        // Sends a message to every script on the object that has a method of that name, public or not.
        internal static void Send(GameObject target, string method, object argument = null)
        {
            foreach (var s in target.components.OfType<MonoBehaviour>().ToList()) Call(s, method, argument);
        }

        static void Call(MonoBehaviour script, string method, object argument = null)
        {
            var key = (script.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || script.destroyed) return;
            m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), keys = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
        public static bool GetKeyDown(string name) => keys.Contains(name);

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            keys.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string activeScene { get; internal set; }
        internal static string pending;

        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
