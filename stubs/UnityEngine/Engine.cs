/*
 * Stand-in for the Unity engine (not Unity itself): the player loop that the host drives. It loads
 * scenes through the host's builders, calls the scripts' messages by name as Unity does, runs
 * fixed frames of 1/30 s and counts invokes and coroutine waits in scaled time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameLength = 1f / 30f;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();  // Builders in build order
        public static string sceneName;
        public static int sceneLoads;               // Counts loads, the same scene's again included
        public static Action physics;               // The host's trigger contacts, each frame
        public static bool quit;
        internal static string pendingScene;
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        static List<Timer> timers = new List<Timer>();

        class Timer
        {
            public MonoBehaviour owner;
            public float remaining;
            public Action action;
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.FindAll(o => o.transform.parent == null))
            {
                Object.Destroy(go);                 // Takes its children with it
            }
            timers.Clear();
            loads.Clear();
            pendingScene = null;
            sceneName = name;
            sceneLoads++;
            Console.WriteLine("scene: " + name);
            scenes.Find(s => s.Key == name).Value();
            foreach (GameObject go in objects.FindAll(o => o.transform.parent == null && o.activeSelf))
            {
                if (go.activeInHierarchy)
                {
                    Activate(go);
                }
            }
        }

        /// <summary>
        /// Each Step sends only Start and Update to scripts; this stub never sends FixedUpdate,
        /// LateUpdate or OnDisable, as Unity would.
        /// </summary>
        public static void Step()
        {
            foreach (AsyncOperation load in loads.ToArray())
            {
                load.Advance();
            }
            List<MonoBehaviour> live = Running();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Message(b, "Start");
                }
            }
            if (physics != null)
            {
                physics();
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.started && Running(b))
                {
                    Message(b, "Update");
                }
            }
            foreach (Timer t in timers.ToArray())
            {
                t.remaining -= Time.deltaTime;
                if (t.remaining <= 0.0001f && timers.Remove(t) && !t.owner.destroyed)
                {
                    t.action();
                }
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)c);
                    }
                }
            }
            return list;
        }

        static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken)
                {
                    b.awoken = true;
                    Message(b, "Awake");
                }
                if (b != null && b.enabled)
                {
                    Message(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        public static object Message(Component target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.GetTypeArray(args), null);
                if (m != null)
                {
                    try
                    {
                        return m.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.Log("Exception in " + target.GetType().Name + "." + method + ": " + e.InnerException.Message);
                        return null;
                    }
                }
            }
            return null;
        }

        internal static void Schedule(MonoBehaviour owner, float seconds, Action action)
        {
            timers.Add(new Timer { owner = owner, remaining = seconds, action = action });
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && routine.MoveNext())
            {
                // A yielded value other than WaitForSeconds, a nested coroutine included, resumes
                // on the next Step; in Unity a yielded Coroutine waits for that coroutine to end.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                Schedule(owner, wait != null ? wait.seconds : 0, () => Run(owner, routine));
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime
        {
            // Each frame here lasts a fixed 1/30 s scaled by timeScale, so at timeScale 0 Invoke
            // delays and WaitForSeconds stall; Unity's deltaTime follows the real frame time.
            get { return Engine.FrameLength * timeScale; }
        }
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal string scene;

        internal void Advance()
        {
            // Progress climbs 0.05 a Step whatever the scene, and the scene switches at the end of
            // the Step that completes it; Unity's progress follows the real load.
            progress = Math.Min(1f, progress + 0.05f);
            if (progress >= 1f)
            {
                isDone = true;
                Engine.pendingScene = scene;
            }
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation load = new AsyncOperation { scene = name };
            Engine.loads.Add(load);
            return load;
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            return LoadLevelAsync(Engine.scenes[index].Key);
        }

        /// <summary>
        /// Only prints the address in this stub; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }

        /// <summary>
        /// Only prints and raises Engine.quit in this stub; Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("application quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class PlayerPrefs
    {
        public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float ? (float)v : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
