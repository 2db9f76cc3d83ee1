// Headless stand-in of the Unity engine: what Instantiate does (copies the object, its children and its
// components' fields, pointing references inside the copied hierarchy at the copies), and the blank
// placeholders that stand for art the project doesn't ship.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(original, null) || original.isDestroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                // Any other object is copied shallowly in this stub, so its reference fields, such
                // as a Material's texture and offset dictionaries, stay shared with the original,
                // unlike Unity, which gives the copy its own serialized data.
                Object copy = (Object)memberwiseClone.Invoke(original, null);
                copy.isDestroyed = false;
                copy.destroyPending = false;
                copy.name = original.RawName + "(Clone)";
                return copy;
            }
            GameObject src = go ?? comp.gameObjectRef;
            Dictionary<object, object> map = new Dictionary<object, object>(new RefComparer());
            GameObject root = CopyTree(src, map);
            root.name = src.RawName + "(Clone)";
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            foreach (KeyValuePair<object, object> kv in map)
                if (kv.Key is Component && !(kv.Key is Transform)) pairs.Add(new KeyValuePair<Component, Component>((Component)kv.Key, (Component)kv.Value));
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            if (parent != null && !parent.isDestroyed) root.transform.SetParent(parent, worldPositionStays);
            EngineLoop.ActivateTree(root);
            return go != null ? (Object)root : (Object)map[comp];
        }

        // New objects (not yet awake) for the node and its children, and blank components of the same types.
        private static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.RawName, false);
            map[src] = dst;
            dst.activeSelfFlag = src.activeSelfFlag;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.isPlaceholder = src.isPlaceholder;
            dst.placeholderDepth = src.placeholderDepth;
            Transform st = src.transform;
            if (st is RectTransform)
            {
                dst.SwapTransform(new RectTransform());
                ((RectTransform)dst.transform).sizeDelta = ((RectTransform)st).sizeDelta;
                ((RectTransform)dst.transform).pivot = ((RectTransform)st).pivot;
            }
            Transform dt = dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            map[st] = dt;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.isDestroyed) continue;
                Component nc = EngineLoop.AddComponent(dst, c.GetType(), false);
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)nc).enabledFlag = b.enabledFlag;
                map[c] = nc;
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CopyTree(child.gameObjectRef, map);
                cc.transform.parentRef = dt;
                dt.children.Add(cc.transform);
            }
            return dst;
        }

        // Every instance field below the engine's own base classes.
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        private static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                if (f.IsLiteral) continue;
                try
                {
                    // Every instance field is copied, private non-serialized ones included, unlike
                    // Unity's Instantiate, which carries over only serialized fields and leaves
                    // the rest at the values the class gives a new instance.
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                }
                catch (Exception)
                {
                    // a field that can't be written keeps the copy's own value
                }
            }
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal || t.IsValueType) return v;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            Delegate d = v as Delegate;
            if (d != null)
            {
                object target;
                // A single-target delegate whose target lies in the copied hierarchy is rebound to
                // that target's copy; Unity doesn't serialize delegates, so there a copy's
                // delegate fields keep the new instance's own values.
                if (d.Target != null && d.GetInvocationList().Length == 1 && map.TryGetValue(d.Target, out target))
                    return Delegate.CreateDelegate(d.GetType(), target, d.Method);
                return d;
            }
            if (depth > 12) return v;
            Array arr = v as Array;
            if (arr != null)
            {
                Array na = (Array)arr.Clone();
                map[v] = na;
                if (arr.Rank == 1)
                    for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                map[v] = list;
                foreach (object e in (IList)v) list.Add(CopyValue(e, map, depth + 1));
                return list;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable))
            {
                object copy = memberwiseClone.Invoke(v, null);
                map[v] = copy;
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsLiteral || f.FieldType.IsPrimitive || f.FieldType.IsEnum) continue;
                        try { f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1)); }
                        catch (Exception) { }
                    }
                return copy;
            }
            return v;
        }
    }

    internal static class Placeholders
    {
        /// <summary>How deep placeholder children are made for the fields of placeholder components.</summary>
        internal const int MaxDepth = 5;

        internal static GameObject NewAsset(string name)
        {
            GameObject go = new GameObject(name, true);
            go.isPlaceholder = true;
            return go;
        }

        // The component asked of a placeholder object: made on first request, its serialized
        // Component / GameObject fields filled by blank placeholder children.
        internal static Component Provide(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface) return null;
            if (type.IsGenericTypeDefinition || type.ContainsGenericParameters) return null;
            if (typeof(Transform).IsAssignableFrom(type)) return EngineLoop.AddComponent(go, type, false);
            Component c = EngineLoop.AddComponent(go, type, false);
            if (c == null) return null;
            Fill(c, go);
            EngineLoop.Awaken(c);
            return c;
        }

        private static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // A [Serializable] class of the project's (an event, a settings block): never null in a loaded prefab.
        private static bool PlainSerializable(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && (t.Namespace == null || !t.Namespace.StartsWith("System"))
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        private static void Fill(Component c, GameObject owner)
        {
            foreach (FieldInfo f in Cloner.Fields(c.GetType()))
            {
                // the project's own fields; the stand-ins of libraries keep their own defaults
                if (!Serialized(f) || f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                try
                {
                    if (f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray && ft.GetArrayRank() == 1) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (PlainSerializable(ft)) value = Activator.CreateInstance(ft, true);
                    else if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract))
                    {
                        if (owner.placeholderDepth >= MaxDepth) continue;
                        GameObject child = Child(owner, f.Name);
                        if (ft == typeof(GameObject)) value = child;
                        else if (typeof(Transform).IsAssignableFrom(ft)) value = ft == typeof(RectTransform) ? EngineLoop.AddComponent(child, ft, false) : child.transform;
                        else value = Provide(child, ft);
                    }
                    if (value != null) f.SetValue(c, value);
                }
                catch (Exception)
                {
                    // a field that can't be filled stays null
                }
            }
        }

        internal static GameObject Child(GameObject owner, string name)
        {
            GameObject child = new GameObject(name, owner.isAsset);
            child.isPlaceholder = true;
            child.placeholderDepth = owner.placeholderDepth + 1;
            child.transform.parentRef = owner.transform;
            owner.transform.children.Add(child.transform);
            return child;
        }
    }
}
