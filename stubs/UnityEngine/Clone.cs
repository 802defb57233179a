// Stand-in for the Unity engine (headless): Object.Instantiate. It clones the whole hierarchy with
// each component's serialized field values, as Unity does: references into the cloned hierarchy
// point at the clones, serializable classes and lists are copied, runtime listeners, dictionaries
// and delegates are not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Clone
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Make(Object original, Transform parent, (Vector3 position, Quaternion rotation)? place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = Tree(source, map, pairs);
            root.name = source.name + "(Clone)";
            foreach ((Component from, Component to) in pairs)
            {
                CopyFields(from, to, map);
                if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            }
            foreach ((Component from, Component to) in pairs) Host.Register(to);

            if (parent != null) root.transform.Link(parent);
            if (place.HasValue)
            {
                root.transform.position = place.Value.position;
                root.transform.rotation = place.Value.rotation;
            }
            else if (parent == null)
            {
                root.transform.localPosition = source.transform.position;
                root.transform.localRotation = source.transform.rotation;
            }
            Host.Refresh(root);
            return map[original];
        }

        static GameObject Tree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            Transform st = source.transform;
            var go = st is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            if (!source.activeSelf) go.SetActive(false);
            Transform t = go.transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[source] = go;
            map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Host.Construct(c.GetType());
                copy.Attach(go);
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in st.children)
                Tree(child.gameObject, map, pairs).transform.Link(t);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in FieldsOf(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                // A null value stays null in the copy, whereas Unity's serializer gives a null
                // field of a plain [Serializable] class a new instance, and gives a null array or
                // list an empty one.
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                case ValueType _: return value;
                case Array array:
                    var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return copy;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
                // Each copied UnityEvent starts with no listeners at all. Unity also drops
                // listeners added with AddListener, but it carries over the persistent listeners
                // set in the inspector.
                case UnityEventBase _: return Activator.CreateInstance(value.GetType());
                default:
                    object obj = Host.Construct(value.GetType());
                    CopyFields(value, obj, map);
                    return obj;
            }
        }

        /// <summary>The fields Unity serializes: for scripts the public and [SerializeField] ones of
        /// serializable types; for the engine's own components all their state.</summary>
        static FieldInfo[] FieldsOf(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] found)) return found;
            var fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !Serializable(f.FieldType)) continue;
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField))) fields.Add(f);
                }
            }
            return fieldCache[type] = fields.ToArray();
        }

        static bool Serializable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            // Arrays of arrays pass this check, as do lists of lists through the generic branch
            // below, but Unity does not serialize such nested collections.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false);
        }
    }
}
