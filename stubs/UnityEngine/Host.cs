// Stand-in for the Unity engine: the host's part, which Unity's player does and no script calls. It
// keeps the scene's objects, runs the frame loop and builds the scenes that LoadScene names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> dying = new Dictionary<GameObject, float>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// What the host sets up for each scene name that SceneManager.LoadScene is given.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>
        /// An object kept outside the scene, as a prefab is: Find does not see it, its copies are in the scene.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// One frame: delayed destroys come due, then every enabled script on an active object gets
        /// Start once and Update. Objects made during the frame start on the next.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (GameObject o in dying.Keys.ToList())
                if ((dying[o] -= deltaTime) <= 0)
                    Remove(o);
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
                if (Runs(script) && started.Add(script))
                    Call(script, "Start");
            foreach (MonoBehaviour script in scripts)
                if (Runs(script))
                    Call(script, "Update");
        }

        internal static void Load(string sceneName)
        {
            objects.Clear();
            dying.Clear();
            started.Clear();
            if (Scenes.ContainsKey(sceneName))
                Scenes[sceneName]();
        }

        internal static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            dying.Remove(obj);
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeSelf && objects.Contains(script.gameObject);
        }

        internal static void Call(MonoBehaviour script, string methodName, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
