// Headless stand-in of the Unity engine: GameObject, a named node of the hierarchy holding components.
// A placeholder GameObject (blank art the project doesn't ship, and every copy of it) gives each
// component asked of it on first request.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;          // a prefab / loaded asset: not in the scene, gets no callbacks
        internal bool isPlaceholder;    // blank stand-in for art the project doesn't ship
        internal bool keepOnLoad;       // DontDestroyOnLoad
        internal int placeholderDepth;
        private Transform _transform;
        private string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            _transform = new Transform();
            _transform.gameObjectRef = this;
            this.components.Add(_transform);
            if (!asset) EngineLoop.Register(this);
        }

        public Transform transform { get { Check(); return _transform; } }

        // AddComponent<RectTransform>() turns the object's Transform into a RectTransform, as in Unity.
        internal void SwapTransform(Transform t)
        {
            Transform old = _transform;
            t.gameObjectRef = this;
            t.localPosition = old.localPosition;
            t.localRotation = old.localRotation;
            t.localScale = old.localScale;
            t.parentRef = old.parentRef;
            if (old.parentRef != null) old.parentRef.children[old.parentRef.children.IndexOf(old)] = t;
            t.children.AddRange(old.children);
            foreach (Transform c in t.children) c.parentRef = t;
            components[components.IndexOf(old)] = t;
            _transform = t;
            old.isDestroyed = true;
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (isDestroyed) return false;
                for (Transform t = _transform; t != null; t = t.parentRef)
                    if (!t.gameObjectRef.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            Check();
            if (activeSelfFlag == value) return;
            bool wasActive = activeInHierarchy;
            activeSelfFlag = value;
            bool nowActive = activeInHierarchy;
            if (wasActive != nowActive) EngineLoop.ActiveChanged(this, nowActive);
        }

        /// <summary>
        /// Any string is accepted as a tag, and CompareTag only compares strings; Unity reports an
        /// error for a tag that is not defined.
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value; } }

        /// <summary>
        /// Any int is kept, where Unity allows only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag) { return _tag == tag; }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Check();
            return EngineLoop.AddComponent(this, componentType, true);
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.isDestroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Check();
            Component c = FindComponent(type);
            if (c == null && isPlaceholder) c = Placeholders.Provide(this, type);
            return c;
        }

        public Component GetComponent(string type)
        {
            Check();
            foreach (Component c in components)
                if (!c.isDestroyed && c.GetType().Name == type) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            return GetComponents(typeof(T)).Cast<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            Check();
            return components.Where(c => !c.isDestroyed && type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Check();
            foreach (GameObject go in Walk(this, includeInactive))
            {
                Component c = go.FindComponent(type);
                if (c != null) return c;
            }
            // A placeholder provides a component only after its whole subtree has none, and only
            // to itself; GetComponentsInChildren never provides one.
            if (isPlaceholder && (includeInactive || activeInHierarchy)) return Placeholders.Provide(this, type);
            return null;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        /// <summary>
        /// Unlike Unity's GetComponentInParent without includeInactive, this does not skip inactive
        /// objects, and it never provides a placeholder component.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parentRef)
            {
                Component c = t.gameObjectRef.FindComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            Check();
            List<Component> found = new List<Component>();
            foreach (GameObject go in Walk(this, includeInactive))
                foreach (Component c in go.components)
                    if (!c.isDestroyed && type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }

        /// <summary>
        /// Components on inactive objects are included, where Unity's overload without
        /// includeInactive leaves them out.
        /// </summary>
        public T[] GetComponentsInParent<T>()
        {
            List<T> found = new List<T>();
            for (Transform t = transform; t != null; t = t.parentRef)
                foreach (Component c in t.gameObjectRef.components)
                    if (!c.isDestroyed && c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        // Depth first, the object itself first; inactive branches only when asked for.
        internal static IEnumerable<GameObject> Walk(GameObject root, bool includeInactive)
        {
            if (root.isDestroyed) yield break;
            if (!includeInactive && !root.activeInHierarchy) yield break;
            yield return root;
            foreach (Transform child in root._transform.children.ToArray())
                foreach (GameObject go in Walk(child.gameObjectRef, includeInactive))
                    yield return go;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.isDestroyed) EngineLoop.CallByName(mb, methodName, value);
            }
        }

        // ---- find ----

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            string first = path.Split('/')[0];
            string rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (name.StartsWith("/") && go._transform.parentRef != null) continue;
                if (go.RawName != first) continue;
                if (rest == null) return go;
                Transform t = go._transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
