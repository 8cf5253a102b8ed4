// Stand-in for the Unity engine (the host), which cannot run here. Not Unity's API: the calls with
// which a host (example/) registers its scenes, makes prefabs and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static string sceneToLoad;
        private static Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>
        /// The name of the scene last loaded.
        /// </summary>
        public static string scene;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>
        /// An object kept out of the scene: no Awake, no Update, and GameObject.Find does not see it.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>
        /// Every scene object that DontDestroyOnLoad did not keep goes, then the scene's builder runs.
        /// </summary>
        public static void Load(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (Root(go).keep == false) Kill(go);
            }
            scene = sceneName;
            builders[sceneName]();
        }

        /// <summary>
        /// One frame: Start where it has not run, Update, LateUpdate, then the objects destroyed in
        /// it go and a scene asked for is loaded.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (string step in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour b in behaviours)
                {
                    if (Live(b) && b.started) Call(b, step);
                }
            }
            foreach (Object o in toDestroy.ToArray())
            {
                if (o is GameObject) Kill((GameObject)o);
                else { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
            }
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        /// <summary>
        /// Ends every object and pending call, as a new start of the player would.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            toDestroy.Clear();
            sceneToLoad = null;
            builders.Clear();
            PlayerPrefs.values.Clear();
            Input.touches = new Touch[0];
            Input.mouseButtons = new bool[3];
        }

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                // As Unity does, the exception is logged and the other behaviours go on.
                Debug.LogError(e.InnerException);
            }
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
        }

        private static GameObject Root(GameObject go)
        {
            return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
        }

        private static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }
    }
}
