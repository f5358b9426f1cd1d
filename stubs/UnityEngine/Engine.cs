// Stand-in for the Unity player loop: the small driver that the host (example/) and the tests use.
// It runs frames (Start, Update, Invoke, coroutines, physics, end-of-frame destroys and scene
// loads), presses keys, registers scene builders and resets all of the stand-in's state. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal struct Pending
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        internal static readonly List<Action> posted = new List<Action>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static double now;
        internal static int activeScene;
        static int pendingScene = -1;
        internal static bool quitRequested;

        /// <summary>True once Application.Quit has run its course: every object is disabled.</summary>
        public static bool Quitted { get; private set; }

        /// <summary>Messages of the exceptions that scripts threw (Unity logs them and goes on).</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>A test may answer Random.Range itself (min, max) -> value.</summary>
        public static Func<int, int, int> RandomOverride;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        /// <summary>Builds a registered scene at once, as the player does at launch.</summary>
        public static void StartScene(int buildIndex)
        {
            activeScene = buildIndex;
            scenes[buildIndex]();
        }

        internal static void LoadSceneAtEndOfFrame(int buildIndex) { pendingScene = buildIndex; }

        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        /// <summary>Runs an action at the start of the next frame (a viewer finishing an ad).</summary>
        public static void Post(Action action) { posted.Add(action); }

        /// <summary>Forgets every object, frame, key, save cache and stand-in setting; keeps the scene builders.</summary>
        public static void Reset()
        {
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            foreach (GameObject go in objects)
                go.destroyed = true;
            foreach (MonoBehaviour mb in behaviours)
                mb.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            posted.Clear();
            keysDown.Clear();
            keysNext.Clear();
            Errors.Clear();
            now = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            activeScene = 0;
            pendingScene = -1;
            quitRequested = false;
            Quitted = false;
            RandomOverride = null;
            Random.source = new System.Random();
            PlayerPrefs.Unload();
            AppLovin.Reset();
            UnityEngine.Advertisements.Advertisement.nextResult = UnityEngine.Advertisements.ShowResult.Finished;
        }

        /// <summary>One frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            if (Quitted)
                return;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)now;
            keysDown.Clear();
            keysDown.UnionWith(keysNext);
            keysNext.Clear();

            Action[] actions = posted.ToArray();
            posted.Clear();
            foreach (Action action in actions)
                Guard(action);

            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
                if (Runs(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in snapshot)
                if (Runs(mb) && mb.started)
                    Call(mb, "Update");

            Pending[] due = invokes.FindAll(p => p.due <= now + 1e-6).ToArray();
            invokes.RemoveAll(p => p.due <= now + 1e-6);
            foreach (Pending p in due)
                if (p.target != null)
                    Call(p.target, p.method);

            var running = coroutines.ToArray();
            coroutines.Clear();
            foreach (var pair in running)
                if (pair.Key != null && pair.Key.gameObject.activeInHierarchy)
                    Guard(() => { if (pair.Value.MoveNext()) coroutines.Add(pair); });

            // Bodies only move by velocity times this frame's deltaTime after Update; unlike
            // Unity's physics, there is no gravity, no collision and no fixed time step.
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
                if (body != null)
                    go.transform.position = go.transform.position + body.velocity * deltaTime;
            }

            EndOfFrame();
        }

        static void EndOfFrame()
        {
            Object[] doomed = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (Object o in doomed)
                DestroyNow(o);
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keep)
                        DestroyNow(go);
                StartScene(index);
            }
            // Quitting only sends OnDisable down the active root objects, and Frame then does
            // nothing; unlike Unity, neither OnApplicationQuit nor OnDestroy is called.
            if (quitRequested && !Quitted)
            {
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && go.activeInHierarchy)
                        ActivationChanged(go, false);
                Quitted = true;
            }
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour mb)
                {
                    if (Runs(mb))
                        Call(mb, "OnDisable");
                    if (mb.awoken)
                        Call(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            if (go.activeInHierarchy)
                ActivationChanged(go, false);
            go.transform.SetParent(null);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    behaviours.Remove(mb);
                    if (mb.awoken)
                        Call(mb, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                MarkDestroyed(child.gameObject);
        }

        /// <summary>Awake and OnEnable, or OnDisable, down the active part of the hierarchy.</summary>
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed)
                    continue;
                if (nowActive)
                    Enable(mb);
                else if (mb.enabled && mb.awoken)
                    Call(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active)
                    ActivationChanged(child.gameObject, nowActive);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable");
        }

        /// <summary>Calls a Unity message (any access, no arguments) when the script has it.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            Type type = mb.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            // What the message returns is dropped, so a Start declared as IEnumerator builds its
            // iterator but none of its body runs; Unity runs such a Start as a coroutine.
            if (method != null)
                Guard(() => method.Invoke(mb, null));
        }

        static bool Guard(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Errors.Add(inner.GetType().Name + ": " + inner.Message);
                Debug.LogError(inner);
                return false;
            }
        }
    }
}
