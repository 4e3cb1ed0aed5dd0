// Stand-in for Unity's player loop, facing the host program: it registers the scenes, runs the frames
// and holds the keys pressed for the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class UnityHost
    {
        public const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Action> nextFrame = new List<Action>();
        internal static bool live;
        internal static int activeScene;

        /// <summary>
        /// The objects of the loaded scene.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Called after every scene load, once the scene's objects are awake.
        /// </summary>
        public static event Action<int> Loaded;

        public static void Register(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// Takes a built object out of the scene, so that only its copies run.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>
        /// Runs once at the start of the next frame, as an answer that arrives while the game runs.
        /// </summary>
        public static void NextFrame(Action action)
        {
            nextFrame.Add(action);
        }

        internal static void Load(int buildIndex)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) Object.Destroy(go);
            live = false;
            activeScene = buildIndex;
            scenes[buildIndex]();
            live = true;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.awoken) Wake(c);
                }
            }
            Loaded?.Invoke(buildIndex);
        }

        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Each(m => !m.started, m => { m.started = true; Call(m, "Start"); });
            Action[] answers = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in answers) a();
            Each(m => true, m => Call(m, "Update"));
            keys.Clear();
        }

        static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour m && !m.destroyed && m.enabled && go.activeInHierarchy && when(m)) act(m);
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
        }

        /// <summary>
        /// Calls a component's method by name, private ones too, as Unity does; the method's own exception is thrown.
        /// </summary>
        internal static void Call(Component c, string method, object arg = null)
        {
            MethodInfo m = c.GetType().GetMethod(method, Fields);
            try
            {
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
