// Headless stand-in of the Unity engine: the built-in components that src/ touches (Camera, Animator,
// colliders) and Physics. Nothing is drawn or simulated: they keep their settings, and a camera maps
// screen points with its orthographic size.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private bool _isDone;

        public bool isDone
        {
            get { return _isDone; }
            internal set
            {
                _isDone = value;
                if (value && completed != null)
                {
                    Action<AsyncOperation> c = completed;
                    completed = null;
                    c(this);
                }
            }
        }

        /// <summary>
        /// Unlike Unity, progress is only ever 0 or 1, and allowSceneActivation is only stored:
        /// setting it to false does not hold isDone back.
        /// </summary>
        public float progress { get { return _isDone ? 1f : 0f; } }

        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }

        public event Action<AsyncOperation> completed;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; } = true;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>
        /// Unlike Unity, which gives null when no enabled camera is tagged MainCamera, this falls
        /// back to the first active, enabled camera it finds.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject go in EngineLoop.SceneObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    Camera c = go.FindComponent(typeof(Camera)) as Camera;
                    if (c == null || !c.enabled) continue;
                    if (go.CompareTag("MainCamera")) return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        // viewport (0..1) to the camera's local space at distance z
        private Vector3 ViewportToLocal(Vector3 v)
        {
            // Every mapping here treats the camera as orthographic, even when orthographic is
            // false; Unity projects a perspective camera with fieldOfView instead.
            return new Vector3((v.x * 2f - 1f) * orthographicSize * aspect, (v.y * 2f - 1f) * orthographicSize, v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ViewportToLocal(position);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Math.Max(1, Screen.width), position.y / Math.Max(1, Screen.height), position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / (orthographicSize * aspect) + 1f) / 2f, (local.y / orthographicSize + 1f) / 2f, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, transform.forward);
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> ints = new Dictionary<int, int>();

        /// <summary>
        /// This is 32-bit FNV-1a, so its ids differ from those Unity's own StringToHash gives for
        /// the same name.
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return h;
            }
        }

        /// <summary>
        /// An unknown parameter reads as false or 0 here, and setting it creates it; Unity warns
        /// that it does not exist.
        /// </summary>
        public bool GetBool(int id) { bool v; return bools.TryGetValue(id, out v) && v; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public int GetInteger(int id) { int v; return ints.TryGetValue(id, out v) ? v : 0; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public void SetInteger(int id, int value) { ints[id] = value; }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// The bounds have zero size, and BoxCollider center and size are ignored.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    // Nothing is simulated: a ray meets the collider of the object under the finger (the one the last tap
    // reached), if any.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            Collider collider = Input.touched == null ? null : Input.touched.GetComponent<Collider>();
            hitInfo = new RaycastHit { collider = collider };
            return collider != null && collider.enabled;
        }
    }
}
