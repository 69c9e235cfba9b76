// Stands in for the Unity engine's player loop, which the host drives: scene builds and loads,
// Awake/OnEnable/Start, Update, coroutines and OnGUI, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string name;
            public float wait;
            public bool dead;
        }

        /// <summary>The host's builder for each scene name: it creates the scene's objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> Loaded = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly HashSet<string> clicks = new HashSet<string>();
        internal static string building;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>A new start: no objects, no scenes, full time scale, PlayerPrefs read from disk.</summary>
        public static void Reset()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            routines.Clear();
            loads.Clear();
            Loaded.Clear();
            Time.timeScale = 1;
            PlayerPrefs.Load();
        }

        /// <summary>A click on the OnGUI button with that label, seen by the next frame.</summary>
        public static void Click(string label) => clicks.Add(label);

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            // Real time advances by the frame's length, not by the wall clock as in Unity, so
            // StandInAd's one-second load takes 50 host frames however fast they run.
            Time.realtimeSinceStartup += seconds;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            List<Routine> due = routines.ToList();
            foreach (MonoBehaviour script in scripts)
                if (script.Live && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (MonoBehaviour script in scripts)
                if (script.Live && script.started) Call(script, "Update");
            foreach (Routine routine in due)
                if (!routine.dead && routine.owner.Live && (routine.wait -= Time.deltaTime) <= 0.0001f) Step(routine);
            // OnGUI is called once per frame here, while Unity calls it at least twice per frame,
            // for layout and for repaint.
            foreach (MonoBehaviour script in scripts)
                if (script.Live) Call(script, "OnGUI");
            clicks.Clear();
            // Async loads rise to 0.9 over three frames and finish on the fourth, whatever timeScale is.
            foreach (AsyncOperation load in loads.ToList())
            {
                if (load.progress < 0.9f) load.progress = Math.Min(0.9f, load.progress + 0.3f);
                else
                {
                    loads.Remove(load);
                    Load(load.scene, load.mode);
                    load.isDone = true;
                }
            }
            routines.RemoveAll(r => r.dead);
        }

        internal static void Load(string scene, LoadSceneMode mode)
        {
            if (!Scenes.TryGetValue(scene, out Action build))
            {
                Debug.Log("Scene '" + scene + "' couldn't be loaded: it is not in the build");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject root in objects.Where(o => o.scene != null && o.transform.parent == null).ToList()) Destroy(root);
                Loaded.Clear();
                Application.loadedLevelName = scene;
            }
            Loaded.Add(scene);
            building = scene;
            try { build(); }
            finally { building = null; }
            foreach (GameObject built in objects.Where(o => o.scene == scene).ToList()) RefreshOne(built);
        }

        internal static void Unload(string scene)
        {
            foreach (GameObject root in objects.Where(o => o.scene == scene && o.transform.parent == null).ToList()) Destroy(root);
            Loaded.Remove(scene);
        }

        internal static GameObject Root(GameObject target) => target.transform.parent == null ? target : Root(target.transform.parent.gameObject);

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));

        /// <summary>
        /// Objects are removed at once and none of their scripts gets OnDisable or OnDestroy, while
        /// Unity calls OnDestroy on scripts that had Awake.
        /// </summary>
        internal static void Destroy(GameObject target)
        {
            target.transform.parent?.children.Remove(target.transform);
            foreach (GameObject o in Tree(target).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
                routines.ForEach(r => r.dead |= r.owner.gameObject == o);
            }
        }

        /// <summary>
        /// After an object or a script is switched on or off: Awake on first activation, OnEnable
        /// on each activation, and coroutines stopped when the object leaves the hierarchy.
        /// </summary>
        internal static void Refresh(GameObject target)
        {
            if (building == null && !target.destroyed)
                foreach (GameObject o in Tree(target).ToList()) RefreshOne(o);
        }

        /// <summary>
        /// A script that is disabled or leaves the hierarchy only has its enableCalled flag
        /// cleared; this stub never calls OnDisable, which Unity does.
        /// </summary>
        static void RefreshOne(GameObject o)
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awoken && o.activeInHierarchy)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
                bool live = script.awoken && script.Live;
                if (live && !script.enableCalled)
                {
                    script.enableCalled = true;
                    Call(script, "OnEnable");
                }
                else if (!live) script.enableCalled = false;
                if (!o.activeInHierarchy) routines.ForEach(r => r.dead |= r.owner == script);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps, string name)
        {
            var routine = new Routine { owner = owner, steps = steps, name = name };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            try
            {
                if (routine.steps.MoveNext()) routine.wait = routine.steps.Current is WaitForSeconds w ? w.seconds : 0;
                else routine.dead = true;
            }
            catch (Exception e)
            {
                routine.dead = true;
                Console.WriteLine(e);
            }
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo method))
                methods[(type, name, parameters)] = method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return method;
        }

        static void Call(MonoBehaviour script, string name) => Invoke(script, Find(script.GetType(), name, 0));

        /// <summary>An exception in a script is logged and the game goes on, as in Unity.</summary>
        internal static object Invoke(MonoBehaviour script, MethodInfo method, params object[] args)
        {
            try { return method?.Invoke(script, args); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }
    }
}
