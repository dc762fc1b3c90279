// Stand-in for the Unity player loop (UnityEngine): the build list, scene loading, frames of
// 0.02 s, pressed keys and a reset for tests. The host program drives the game through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const double FrameSeconds = 0.02;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool building;
        internal static int frameCount, sceneIndex = -1, pendingScene = -1;
        internal static double gameTime, realTime;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static void LoadScene(string name)
        {
            Load(IndexOf(name));
        }

        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
            Frame();
        }

        // Order in a frame: pending Starts, Update, coroutines, LateUpdate, then a pending scene load.
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = (float)(FrameSeconds * Time.timeScale);
            gameTime += FrameSeconds * Time.timeScale;
            realTime += FrameSeconds;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // Unlike Unity, no FixedUpdate or OnGUI message is ever sent.
            Call("Update");
            foreach (Coroutine coroutine in Behaviours().SelectMany(b => b.routines.ToList()))
            {
                if (!coroutine.done && frameCount > coroutine.frame && (coroutine.realtime ? realTime : gameTime) >= coroutine.until - 1e-9)
                {
                    Step(coroutine);
                }
            }
            Call("LateUpdate");
            keys.Clear();
            if (pendingScene >= 0)
            {
                int next = pendingScene;
                pendingScene = -1;
                Load(next);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent is null).ToList())
            {
                go.DestroyNow();
            }
            scenes.Clear();
            keys.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            gameTime = realTime = 0;
            frameCount = 0;
            sceneIndex = pendingScene = -1;
        }

        internal static int IndexOf(string name)
        {
            // An unknown name gives -1. Through SceneManager.LoadScene(string) that means no load
            // and no message, where Unity logs an error.
            return scenes.FindIndex(s => s.name == name);
        }

        internal static SceneManagement.Scene ActiveScene()
        {
            return new SceneManagement.Scene { name = scenes[sceneIndex].name, buildIndex = sceneIndex };
        }

        // Every object of the old scene but those kept by DontDestroyOnLoad goes; no Awake fires
        // while the builder runs, then the new objects get Awake and OnEnable in creation order.
        static void Load(int index)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent is null && !o.keep).ToList())
            {
                go.DestroyNow();
            }
            sceneIndex = index;
            int first = objects.Count;
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).ToList())
            {
                Sync(go, false);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.live && behaviour.started)
                {
                    Send(behaviour, message);
                }
            }
        }

        internal static void Sync(GameObject go, bool recursive)
        {
            if (building || go.destroyed)
            {
                return;
            }
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToList())
            {
                behaviour.Refresh();
            }
            if (recursive)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    Sync(child.gameObject, true);
                }
            }
        }

        // Calls a script's method by name, as Unity's messages do; false when it has none.
        internal static bool Send(MonoBehaviour target, string name, object value = null)
        {
            (Type, string, bool) key = (target.GetType(), name, value != null);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                method.Invoke(target, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a script and goes on with the other scripts.
                // Here the exception propagates out of Frame and ends that frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        // Runs a coroutine up to its next yield; a routine stopped during its step ends there.
        internal static void Step(Coroutine coroutine)
        {
            bool more = coroutine.routine.MoveNext();
            if (coroutine.done)
            {
                return;
            }
            if (!more)
            {
                coroutine.owner.StopCoroutine(coroutine);
                return;
            }
            coroutine.frame = frameCount;
            object current = coroutine.routine.Current;
            coroutine.realtime = current is WaitForSecondsRealtime;
            // Any other yield, including a nested Coroutine or IEnumerator, resumes on the next
            // frame, whereas Unity waits for a nested one to finish.
            coroutine.until = current is WaitForSeconds wait ? gameTime + wait.seconds
                : current is WaitForSecondsRealtime real ? realTime + real.seconds : 0;
        }
    }
}
