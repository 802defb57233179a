// Stand-in for the Unity engine (headless): the player loop. Not a Unity API: the start
// (stubs/Player) and the tests drive the engine through it. It runs the lifecycle messages, the
// simulated clock, coroutines, deferred destroys, scene loads and the messages the Android side
// posts back, one 0.02 s frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Unscaled length of one frame; one fixed step at time scale 1.</summary>
        public const float FrameTime = 0.02f;

        internal enum Mode { Live, Pending, Asset }
        internal static Mode mode = Mode.Live;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double time)> destroyQueue = new List<(Object, double)>();
        static readonly List<Action> posted = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string sceneToLoad;
        static Action releaseAction;
        static bool quitPending;

        internal static int frameCount;
        internal static double time, fixedTime;
        internal static float frameDelta;
        internal static bool inFixed;
        static double fixedAccumulator;

        /// <summary>Where Debug.Log, SDK calls and scene loads are written.</summary>
        public static TextWriter Output = Console.Out;
        /// <summary>Exceptions thrown by scripts; each is also written to standard error.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string ActiveScene { get; private set; }
        public static bool QuitRequested { get; private set; }
        /// <summary>DOTween's update, called once a frame with the scaled and unscaled delta.</summary>
        public static event Action<float, float> TweenUpdate;
        public static event Action Resetting;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        /// <summary>The live root objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get
            {
                foreach (GameObject go in objects.ToArray())
                    if (go.live && go.transform.parent == null) yield return go;
            }
        }
        /// <summary>A prefab that Resources.Load&lt;GameObject&gt;(path) returns, built on first load.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build) => Resources.prefabs[path] = build;

        /// <summary>Builds objects that stay assets (prefabs): never awoken, never found, never unloaded.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            Mode previous = mode;
            mode = Mode.Asset;
            try { return build(); }
            finally { mode = previous; }
        }

        /// <summary>Forgets every object, the clock and queued work, then loads the first scene.</summary>
        public static void Boot(string scene)
        {
            Reset();
            LoadNow(scene);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            mode = Mode.Live;
            behaviours.Clear();
            colliders.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            posted.Clear();
            sceneToLoad = null;
            releaseAction = null;
            frameCount = 0;
            time = fixedTime = fixedAccumulator = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = FrameTime;
            Debug.unityLogger.logEnabled = true;
            QuitRequested = quitPending = false;
            Exceptions.Clear();
            Input.Clear();
            Resources.Clear();
            PlayerPrefs.Load();
            Resetting?.Invoke();
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>Three frames: a press at a screen point, holding it, its release. overUI says whether
        /// the press is on UI; onRelease runs in the release frame, where the event system clicks.</summary>
        public static void Press(Vector2 screenPoint, bool overUI, Action onRelease = null)
        {
            Input.Set(TouchPhase.Began, screenPoint, overUI);
            Frame();
            Input.Set(TouchPhase.Stationary, screenPoint, overUI);
            Frame();
            Input.Set(TouchPhase.Ended, screenPoint, overUI);
            releaseAction = onRelease;
            Frame();
            Input.Clear();
        }

        public static void Key(KeyCode key)
        {
            Input.keysDown.Add(key);
            Frame();
            Input.Clear();
        }

        /// <summary>Queues work for the start of the next frame, as messages from the Java side arrive.</summary>
        public static void Post(Action action) => posted.Add(action);

        internal static void RequestQuit() => quitPending = true;

        public static void Quit()
        {
            QuitRequested = true;
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && mb.gameObject.mode == Mode.Live) Call(mb, Message.OnApplicationQuit);
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Kill(go);
            PlayerPrefs.Save();
        }

        public static void Frame()
        {
            frameCount++;
            frameDelta = FrameTime * Time.timeScale;
            time += frameDelta;

            Action[] messages = posted.ToArray();
            posted.Clear();
            foreach (Action m in messages) Guard(m);

            RunStarts();
            fixedAccumulator += frameDelta;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                fixedTime += Time.fixedDeltaTime;
                inFixed = true;
                try { Broadcast(Message.FixedUpdate); }
                finally { inFixed = false; }
            }

            Action release = releaseAction;
            releaseAction = null;
            if (release != null) Guard(release);

            Broadcast(Message.Update);
            ResumeCoroutines();
            Guard(() => TweenUpdate?.Invoke(frameDelta, FrameTime));
            Broadcast(Message.LateUpdate);
            EndOfFrame();
        }

        static void RunStarts()
        {
            MonoBehaviour[] due = pendingStart.ToArray();
            pendingStart.Clear();
            foreach (MonoBehaviour mb in due)
            {
                if (mb.destroyed || mb.started) continue;
                if (!mb.isActiveAndEnabled) continue;
                mb.started = true;
                Call(mb, Message.Start);
            }
        }

        static void Broadcast(Message message)
        {
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
                if (!mb.destroyed && mb.started && mb.gameObject.mode == Mode.Live && mb.isActiveAndEnabled)
                    Call(mb, message);
        }

        /// <summary>Due destroys, then the scene load; objects destroyed while the new scene
        /// wakes (copies of kept managers) go before the next frame, so they never start.</summary>
        static void EndOfFrame()
        {
            DestroyDue();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                LoadNow(scene);
            }
            if (quitPending)
            {
                quitPending = false;
                Quit();
            }
        }

        static void DestroyDue()
        {
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                (Object obj, double when) = destroyQueue[i];
                if (when > time + 1e-6) continue;
                destroyQueue.RemoveAt(i--);
                if (obj is GameObject go) Kill(go);
            }
            behaviours.RemoveAll(b => b.destroyed);
            objects.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        static void LoadNow(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.dontDestroy && go.transform.parent == null && go.mode != Mode.Asset) Kill(go);
            Output.WriteLine("[Scene] " + name);
            ActiveScene = name;
            int first = behaviours.Count;
            mode = Mode.Pending;
            try { build(); }
            finally { mode = Mode.Live; }
            foreach (GameObject go in objects)
                if (go.mode == Mode.Pending) go.mode = Mode.Live;
            MonoBehaviour[] built = behaviours.GetRange(first, behaviours.Count - first).ToArray();
            foreach (MonoBehaviour mb in built)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
            DestroyDue();
        }

        // ---------------------------------------------------------------- objects and messages

        internal enum Message { Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit }
        static readonly string[] messageNames = Enum.GetNames(typeof(Message));
        static readonly Dictionary<Type, MethodInfo[]> messageMethods = new Dictionary<Type, MethodInfo[]>();

        /// <summary>Makes an object as the engine does: with its constructor when it has one without
        /// parameters, else bare (its field values come from the scene or prefab).</summary>
        internal static object Construct(Type type)
        {
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                MethodInfo[] methods = MessagesOf(mb.GetType());
                mb.messages = new Action[methods.Length];
                for (int i = 0; i < methods.Length; i++)
                    if (methods[i] != null) mb.messages[i] = (Action)methods[i].CreateDelegate(typeof(Action), mb);
                if (c.gameObject.mode != Mode.Asset) behaviours.Add(mb);
            }
            if (c is Collider col && c.gameObject.mode != Mode.Asset) colliders.Add(col);
        }

        static MethodInfo[] MessagesOf(Type type)
        {
            if (messageMethods.TryGetValue(type, out MethodInfo[] found)) return found;
            var methods = new MethodInfo[messageNames.Length];
            for (int i = 0; i < messageNames.Length; i++)
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(messageNames[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (m == null) continue;
                    // Only a void method counts. The first method found with the message's name
                    // ends the search even when it is not void, so an IEnumerator Start is never
                    // called, while Unity runs a Start declared as IEnumerator as a coroutine.
                    if (m.ReturnType == typeof(void)) methods[i] = m;
                    break;
                }
            return messageMethods[type] = methods;
        }

        static void Call(MonoBehaviour mb, Message message)
        {
            Action a = mb.messages?[(int)message];
            if (a != null) Guard(a);
        }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException { InnerException: not null } tie) e = tie.InnerException;
                Exceptions.Add(e);
                Console.Error.WriteLine(e);
            }
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, Message.Awake);
            }
            if (!mb.destroyed && mb.enabled && !mb.enableDelivered && mb.gameObject.activeInHierarchy)
            {
                mb.enableDelivered = true;
                Call(mb, Message.OnEnable);
                if (!mb.started) pendingStart.Add(mb);
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableDelivered) return;
            mb.enableDelivered = false;
            Call(mb, Message.OnDisable);
        }

        /// <summary>OnDisable, and its coroutines stop, as when its object goes inactive.</summary>
        static void Deactivate(MonoBehaviour mb)
        {
            Disable(mb);
            StopCoroutines(mb);
        }

        /// <summary>Delivers Awake, OnEnable and OnDisable after the object's active state in the
        /// hierarchy changed; deactivation stops its coroutines.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.mode != Mode.Live || go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    if (active) Activate(mb);
                    else Deactivate(mb);
                }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroyQueue.Add((obj, time + t));
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Deactivate(mb);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) Call(mb, Message.OnDestroy);
                c.destroyed = true;
            }
            go.destroyed = true;
            go.transform.Detach();
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // This starts the coroutine whatever the owner's active state, while Unity refuses to
            // start a coroutine on an inactive object and logs an error instead.
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner) co.done = true;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool moved = false, threw = true;
                Guard(() =>
                {
                    moved = top.MoveNext();
                    threw = false;
                });
                if (threw) { co.done = true; return; }
                if (!moved) { co.stack.Pop(); continue; }
                object current = top.Current;
                co.waitFor = null;
                co.resumeTime = double.NegativeInfinity;
                co.resumeFrame = frameCount + 1;
                switch (current)
                {
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    case Coroutine other: co.waitFor = other; return;
                    case WaitForSeconds w: co.resumeTime = time + w.seconds; return;
                    // Any other yielded value waits for the next frame's pass after Update, as
                    // null does, while Unity resumes a WaitForEndOfFrame at the end of the same
                    // frame and a WaitForFixedUpdate after the next fixed step.
                    default: return;
                }
            }
        }

        static void ResumeCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || frameCount < co.resumeFrame) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                if (time + 1e-6 < co.resumeTime) continue;
                Step(co);
            }
        }
    }
}
