// Headless stand-in of the Unity engine: the player loop, stepped by a host or a test.
// Calls Awake / OnEnable / Start / Update / LateUpdate / OnDisable / OnDestroy (found by reflection,
// private or public, as Unity does), runs coroutines and Invokes, destroys at the end of the frame,
// and logs an exception thrown by any callback and goes on with the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<Object, float>> destroyLater = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        private static readonly List<string> errors = new List<string>();

        /// <summary>Exceptions logged (Debug.LogException, or thrown by a callback / coroutine / handler).</summary>
        public static int ExceptionCount { get; private set; }

        /// <summary>Errors logged (Debug.LogError and the engine's own errors).</summary>
        public static int ErrorCount { get; private set; }

        /// <summary>The text of each logged error and exception, oldest first.</summary>
        public static IList<string> Errors { get { return errors.AsReadOnly(); } }

        /// <summary>When set, every log line is written to the console as well.</summary>
        public static bool EchoLog { get; set; }

        /// <summary>Set by Application.Quit; the host ends its loop.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>How long (real seconds) a frame waits for a WWW still in flight before the clock goes on.</summary>
        public static float MaxRequestWait { get; set; } = 30f;

        /// <summary>The frame's delta that RunFrames uses when none is given.</summary>
        public const float DefaultDelta = 1f / 30f;

        internal static bool inEndOfFrame;
        private static float fixedTime;

        // ---- host entry points ----

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            WWW.WaitForInFlight(MaxRequestWait);
            Time.Advance(dt);
            Input.BeginFrame();
            SceneManagement.SceneManager.ProcessPending();
            RunStarts();
            // Unlike Unity, which runs fixed steps for at most Time.maximumDeltaTime of a long
            // frame, this loop catches up on the whole of dt: with Time.fixedDeltaTime at 0.25,
            // Step(1.1f) calls FixedUpdate four times on each started behaviour and carries about
            // 0.1 over in fixedTime to the next frame.
            for (fixedTime += dt; fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f; fixedTime -= Time.fixedDeltaTime)
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            Coroutines.Resume(false);
            Invokes.Run();
            RunStarts();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            inEndOfFrame = true;
            try { Coroutines.Resume(true); }
            finally { inEndOfFrame = false; }
            ProcessDestroys();
            Input.EndFrame();
        }

        public static void RunFrames(int n) { RunFrames(n, DefaultDelta); }

        public static void RunFrames(int n, float dt)
        {
            for (int i = 0; i < n && !QuitRequested; i++) Step(dt);
        }

        /// <summary>Steps frames until the condition holds (checked before each frame); false if maxFrames ran out.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames, float dt = DefaultDelta)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Step(dt);
            }
            return condition();
        }

        /// <summary>Presses a key: Input.GetKeyDown answers true for it during the next frame, GetKeyUp during the
        /// frame after (KeyCode.Mouse0: a tap on nothing).</summary>
        public static void PressKey(KeyCode key) { Input.Press(key); }

        /// <summary>Destroys every object, clears the clock, counters, prefs cache and pending work.</summary>
        public static void Reset()
        {
            // Objects made while the scene goes (a singleton asked for in an OnDisable) go as well.
            for (int pass = 0; pass < 3 && scene.Count > 0; pass++)
                foreach (GameObject go in scene.ToArray())
                    if (!go.isDestroyed && go.transform.parentRef == null) DestroyNow(go);
            scene.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            destroyLater.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            errors.Clear();
            ExceptionCount = 0;
            ErrorCount = 0;
            QuitRequested = false;
            fixedTime = 0f;
            Time.Reset();
            Input.Reset();
            Resources.Clear();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.Reset();
            Application.ResetState();
        }

        /// <summary>Clears the exception and error counters (and the list of errors).</summary>
        public static void ClearErrors()
        {
            errors.Clear();
            ExceptionCount = 0;
            ErrorCount = 0;
        }

        /// <summary>Every live GameObject in the scene, in creation order.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            return scene.Where(g => !g.isDestroyed).ToArray();
        }

        // ---- log ----

        internal static void CountLog(LogType type, string condition, string stackTrace)
        {
            if (type == LogType.Exception) ExceptionCount++;
            else if (type == LogType.Error || type == LogType.Assert) ErrorCount++;
            if (type == LogType.Exception || type == LogType.Error || type == LogType.Assert)
                errors.Add(condition + (string.IsNullOrEmpty(stackTrace) ? "" : "\n" + stackTrace));
            if (EchoLog) Console.WriteLine("[" + type + "] " + condition);
        }

        // ---- registration ----

        internal static void Register(GameObject go)
        {
            scene.Add(go);
        }

        // A placeholder asset put under a scene object joins the scene.
        internal static void Adopt(GameObject go)
        {
            foreach (GameObject g in GameObject.Walk(go, true))
            {
                if (!g.isAsset) continue;
                g.isAsset = false;
                scene.Add(g);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
            }
            if (go.activeInHierarchy) ActivateTree(go);
        }

        internal static Component AddComponent(GameObject go, Type type, bool awake)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + (type == null ? "null" : type.FullName));
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transform is RectTransform)) go.SwapTransform(new RectTransform());
                return go.transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = go;
            go.components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !go.isAsset) behaviours.Add(mb);
            if (awake) Awaken(c);
            return c;
        }

        // Awake (and OnEnable) for a new component whose object is active in the scene.
        internal static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.gameObjectRef.isAsset || !mb.gameObjectRef.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.onEnableCalled && !mb.isDestroyed && mb.gameObjectRef.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset) return;
            if (nowActive) ActivateTree(go);
            else DeactivateTree(go);
        }

        internal static void ActivateTree(GameObject go)
        {
            if (go.isDestroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObjectRef.activeSelfFlag) ActivateTree(child.gameObjectRef);
        }

        private static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                Coroutines.StopAll(mb);
                if (mb.onEnableCalled)
                {
                    mb.onEnableCalled = false;
                    Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObjectRef.activeSelfFlag) DeactivateTree(child.gameObjectRef);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.isDestroyed || mb.gameObjectRef == null || mb.gameObjectRef.isAsset) return;
            if (!mb.gameObjectRef.activeInHierarchy) return;
            if (mb.enabledFlag) Awaken(mb);
            else if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        // ---- Start ----

        private static void RunStarts()
        {
            for (int round = 0; round < 16; round++)
            {
                MonoBehaviour[] due = behaviours.Where(m => !m.started && m.awoken && m.isActiveAndEnabled).ToArray();
                if (due.Length == 0) return;
                foreach (MonoBehaviour mb in due)
                {
                    if (mb.started || !mb.isActiveAndEnabled || Dying(mb)) continue;
                    mb.started = true;
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null) Coroutines.Start(mb, routine, null);
                }
            }
        }

        // As in Unity, a behaviour destroyed before its first frame (it, its object or a parent) never starts.
        private static bool Dying(MonoBehaviour mb)
        {
            if (mb.destroyPending) return true;
            for (Transform t = mb.gameObjectRef.transform; t != null; t = t.parentRef)
                if (t.gameObjectRef.destroyPending) return true;
            return false;
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj) { destroyQueue.Add(obj); }

        internal static void DestroyLater(Object obj, float delay)
        {
            destroyLater.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void ProcessDestroys()
        {
            for (int i = destroyLater.Count - 1; i >= 0; i--)
            {
                if (destroyLater[i].Value > Time.time) continue;
                Object o = destroyLater[i].Key;
                destroyLater.RemoveAt(i);
                Object.Destroy(o);
            }
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.isDestroyed) return;
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go, true); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    c.destroyPending = false;
                    return;
                }
                DestroyComponent(c);
                c.gameObjectRef.components.Remove(c);
                return;
            }
            obj.isDestroyed = true;
        }

        private static void DestroyGameObject(GameObject go, bool detach)
        {
            if (go.isDestroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.onEnableCalled)
                {
                    mb.onEnableCalled = false;
                    Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyGameObject(child.gameObjectRef, false);
            foreach (Component c in go.components.ToArray())
                if (!(c is Transform)) DestroyComponent(c);
            if (detach && go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
            go.transform.isDestroyed = true;
            go.isDestroyed = true;
            scene.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.isDestroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.onEnableCalled)
                {
                    mb.onEnableCalled = false;
                    Call(mb, "OnDisable");
                }
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
                if (mb.awoken) Call(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.isDestroyed = true;
        }

        // Single scene load: everything not kept by DontDestroyOnLoad goes.
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in scene.ToArray())
            {
                if (go.isDestroyed || go.transform.parentRef != null) continue;
                if (go.keepOnLoad) continue;
                DestroyGameObject(go, true);
            }
        }

        internal static void QuitCallbacks()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.awoken && !mb.isDestroyed) Call(mb, "OnApplicationQuit");
        }

        /// <summary>Calls a callback such as OnApplicationPause(bool) on every live behaviour that has one.</summary>
        public static void Broadcast(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.awoken && !mb.isDestroyed) CallByName(mb, methodName, value, false);
        }

        // ---- calling by reflection ----

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    if (m.GetParameters().Length != argCount) continue;
                    found = m;
                    break;
                }
                if (found != null) break;
            }
            methodCache[key] = found;
            return found;
        }

        // A message callback with no arguments; an exception is logged and the frame goes on.
        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return null;
            return Invoke(m, mb, null);
        }

        internal static object CallByName(MonoBehaviour mb, string name, object value, bool reportMissing = true)
        {
            MethodInfo m = value == null ? FindMethod(mb.GetType(), name, 0) : null;
            if (m == null) m = FindMethod(mb.GetType(), name, 1);
            if (m == null && value != null) m = FindMethod(mb.GetType(), name, 0);
            if (m == null)
            {
                if (reportMissing) Debug.LogError("Method '" + name + "' not found on " + mb.GetType().Name);
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
            return Invoke(m, mb, args);
        }

        private static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>Runs an action as Unity runs a callback: an exception is logged and does not escape.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
