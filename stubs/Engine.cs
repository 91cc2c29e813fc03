// Stand-in for what the Unity engine does for scripts, kept plain: it keeps the scene's objects,
// calls Awake, Start, Update and FixedUpdate, runs Invoke timers, destroys at the end of a frame and
// loads scenes from builders that the host registers. Its state is static, as Unity's is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Component> awakeQueue;
        static HashSet<KeyCode> nextKeysUp = new HashSet<KeyCode>();
        static HashSet<int> nextButtonsDown = new HashSet<int>(), nextButtonsUp = new HashSet<int>();
        static float clock;
        internal static string activeScene, sceneToLoad;

        /// <summary>
        /// Registers what the named scene holds: the builder creates its objects and sets their fields.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Drops every object not kept by DontDestroyOnLoad and builds the named scene; Awake runs once
        /// the whole scene stands.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects.Where(o => !o.persistent).ToList()) Remove(gameObject);
            activeScene = name;
            awakeQueue = new List<Component>();
            scenes[name]();
            List<Component> built = awakeQueue;
            awakeQueue = null;
            Awake(built);
        }

        /// <summary>
        /// Creates an object outside the scene, as a prefab: never updated or found, only copied.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>
        /// A key released during the next frame.
        /// </summary>
        public static void KeyUp(KeyCode key)
        {
            nextKeysUp.Add(key);
        }

        /// <summary>
        /// A mouse button, the Cardboard trigger being 0, pressed during the next frame.
        /// </summary>
        public static void ButtonDown(int button)
        {
            nextButtonsDown.Add(button);
        }

        public static void ButtonUp(int button)
        {
            nextButtonsUp.Add(button);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            Input.keysUp = nextKeysUp;
            nextKeysUp = new HashSet<KeyCode>();
            Input.buttonsDown = nextButtonsDown;
            nextButtonsDown = new HashSet<int>();
            Input.buttonsUp = nextButtonsUp;
            nextButtonsUp = new HashSet<int>();

            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                if (IsLive(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
            {
                if (IsLive(behaviour)) Call(behaviour, "FixedUpdate");
                if (IsLive(behaviour)) Call(behaviour, "Update");
            }
            foreach (KeyValuePair<float, Action> timer in timers.Where(t => t.Key <= clock).ToList())
            {
                timers.Remove(timer);
                timer.Value();
            }

            foreach (Object obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
            Input.keysUp.Clear();
            Input.buttonsDown.Clear();
            Input.buttonsUp.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        /// <summary>
        /// Forgets every object, scene, timer, stored preference and request; for tests.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            timers.Clear();
            scenes.Clear();
            nextKeysUp.Clear();
            nextButtonsDown.Clear();
            nextButtonsUp.Clear();
            PlayerPrefs.values.Clear();
            activeScene = sceneToLoad = null;
            Application.quitRequested = false;
            NetworkManager.singleton = null;
        }

        internal static void After(float delay, Action action)
        {
            timers.Add(new KeyValuePair<float, Action>(clock + delay, action));
        }

        internal static void Awake(List<Component> components)
        {
            if (awakeQueue != null)
            {
                awakeQueue.AddRange(components);
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                GameObject gameObject = behaviour.gameObject;
                if (!behaviour.awoken && !gameObject.prefab && !gameObject.destroyed && gameObject.activeSelf)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        internal static void Remove(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        /// <summary>
        /// Calls the named method, public or not, declared by the behaviour's class or a base class.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            GameObject gameObject = behaviour.gameObject;
            return behaviour.enabled && !gameObject.destroyed && gameObject.activeSelf && gameObject.components.Contains(behaviour);
        }
    }
}
