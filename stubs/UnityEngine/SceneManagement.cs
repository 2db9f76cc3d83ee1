// Headless stand-in of the Unity engine: UnityEngine.SceneManagement. There are no scene files: a load
// destroys what a Single load doesn't keep (DontDestroyOnLoad) at the start of the next frame, then
// raises sceneLoaded, on which the host places the scene's own scripts.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal int handle;
        internal string sceneName;

        public string name { get { return sceneName; } }
        public bool isLoaded { get { return handle != 0 && SceneManager.IsLoaded(handle); } }
        public bool IsValid() { return handle != 0; }

        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        private class Pending
        {
            public string name;
            public LoadSceneMode mode;
            public AsyncOperation op;
        }

        private static readonly List<Pending> pending = new List<Pending>();
        private static readonly List<Scene> loaded = new List<Scene>();
        private static int nextHandle = 1;
        private static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Every scene load asked for, oldest first (for the host and tests).</summary>
        public static readonly List<string> LoadHistory = new List<string>();

        public static Scene GetActiveScene() { return active; }

        internal static bool IsLoaded(int handle)
        {
            foreach (Scene s in loaded) if (s.handle == handle) return true;
            return false;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Queue(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return Queue(sceneName, mode);
        }

        /// <summary>
        /// Any scene name is queued and loaded here, while Unity logs an error and loads nothing
        /// for a scene that is not in the build settings.
        /// </summary>
        private static AsyncOperation Queue(string sceneName, LoadSceneMode mode)
        {
            LoadHistory.Add(sceneName);
            Pending p = new Pending { name = sceneName, mode = mode, op = new AsyncOperation() };
            pending.Add(p);
            return p.op;
        }

        // At the start of a frame: the loads asked for during the last one.
        internal static void ProcessPending()
        {
            while (pending.Count > 0)
            {
                Pending p = pending[0];
                pending.RemoveAt(0);
                Load(p);
            }
        }

        private static void Load(Pending p)
        {
            if (p.mode == LoadSceneMode.Single)
            {
                EngineLoop.DestroySceneObjects();
                loaded.Clear();
            }
            Scene scene = new Scene { handle = nextHandle++, sceneName = p.name };
            loaded.Add(scene);
            if (p.mode == LoadSceneMode.Single || active.handle == 0)
            {
                active = scene;
                Time.LevelLoaded();
            }
            if (sceneLoaded != null) EngineLoop.Guard(() => sceneLoaded(scene, p.mode));
            p.op.isDone = true;
        }

        internal static void Reset()
        {
            pending.Clear();
            loaded.Clear();
            LoadHistory.Clear();
            active = new Scene();
        }
    }
}
