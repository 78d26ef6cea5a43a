// Part of the Unity engine stand-in: Object.Instantiate. Copies a hierarchy with its components'
// serialized fields and points references inside the copied tree at the copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    static class Cloner
    {
        public static Object Clone(Object original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject root = Copy(source, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.name = source.name + "(Clone)";
            foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
            {
                EngineDriver.behaviours.Add(mb);
            }
            EngineDriver.roots.Add(root);
            root.transform.SetParent(parent, false);
            return map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform);
            copy.tag = source.tag;
            copy.SetActiveRaw(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                map[c] = copy.AttachComponent(c.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, map).transform.Link(copy.transform);
            }
            return copy;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Public fields of any type are copied here, delegates included, though Unity
                    // serializes neither delegates nor dictionaries.
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (serialized && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        yield return f;
                    }
                }
            }
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        // As Unity's serializer does, a new component's serialized arrays are empty, not null.
        public static void InitSerializedArrays(Component c)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()).Where(f => f.FieldType.IsArray && f.GetValue(c) == null))
            {
                f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            if (value is UnityEventBase)
            {
                // The copy gets an empty event, whereas Unity's Instantiate carries over the
                // listeners set in the Inspector.
                return Activator.CreateInstance(value.GetType());
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            // Lists and serializable class instances pass by reference, so the copy shares them
            // with the original; Unity gives the copy its own.
            return value;
        }
    }
}
