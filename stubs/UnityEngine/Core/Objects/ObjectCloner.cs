// Stand-in for the Unity engine (UnityEngine): Object.Instantiate. A GameObject is copied with its whole
// tree and its components' serialized fields (public or [SerializeField], not [NonSerialized]); references
// that point inside the copied tree are pointed at the copy, others (assets, outside objects) are kept.
// Then the copy wakes (Awake/OnEnable) if it is active, as in Unity. Stand-in components mark the fields
// Unity would keep with [SerializeField] so that they copy too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, List<FieldInfo>> _fields = new Dictionary<Type, List<FieldInfo>>();

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var component = original as Component;
            var go = original as GameObject ?? (component != null ? component.gameObject : null);
            if (go == null)
            {
                return CloneAsset(original);
            }
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(go, map);
            var t = copy.transform;
            if (parent != null)
            {
                t.SetParentSilently(parent);
            }
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (worldPositionStays || parent == null)
            {
                // Kept where the original stands in the world (a copy made without a parent too).
                t.position = go.transform.position;
                t.rotation = go.transform.rotation;
            }
            foreach (var pair in map)
            {
                var c = pair.Value as Component;
                if (c != null && !(c is Transform))
                {
                    CopyFields(pair.Key, c, map);
                }
            }
            LifeCycle.RefreshTree(copy);
            return component != null ? map[component] : copy;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (map.Count == 0 ? "(Clone)" : string.Empty), true);
            map[source] = copy;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveSilently(source.activeSelf);
            foreach (var c in source.ComponentList)
            {
                if (c.IsDestroyed)
                {
                    continue;
                }
                Component cc;
                if (c is Transform)
                {
                    if (c is RectTransform)
                    {
                        copy.AddComponentSilently(typeof(RectTransform));
                    }
                    cc = copy.transform;
                    ((Transform)cc).CopyPlacement((Transform)c);
                }
                else
                {
                    cc = copy.AddComponentRaw(c.GetType());
                    var b = c as Behaviour;
                    if (b != null)
                    {
                        ((Behaviour)cc).SetEnabledSilently(b.enabled);
                    }
                }
                map[c] = cc;
            }
            foreach (var child in source.transform.Children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParentSilently(copy.transform);
            }
            return copy;
        }

        // A ScriptableObject's serialized fields are copied by value and the copy wakes; a material copies
        // its values; other assets are copied field for field.
        private static Object CloneAsset(Object original)
        {
            Object copy;
            var so = original as ScriptableObject;
            var material = original as Material;
            if (so != null)
            {
                copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
            }
            else if (material != null)
            {
                copy = new Material(material);
            }
            else
            {
                copy = (Object)MemberwiseCloneOf(original);
                copy.NewInstanceId();
            }
            copy.name = original.name + "(Clone)";
            if (so != null)
            {
                LifeCycle.AwakeAsset((ScriptableObject)copy);
            }
            return copy;
        }

        private static object MemberwiseCloneOf(object o)
        {
            var method = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return method.Invoke(o, null);
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            var o = value as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || depth > 8)
            {
                return value;
            }
            if (type.IsArray)
            {
                var array = (Array)value;
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth + 1));
                }
                return list;
            }
            // A plain [Serializable] class or struct: Unity stores it by value. A class is made anew, as
            // Unity's serializer makes it, so what it holds unserialized (an event's listeners) isn't shared.
            var constructor = type.IsValueType ? null : type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            var clone = constructor != null ? constructor.Invoke(null) : MemberwiseCloneOf(value);
            foreach (var f in SerializedFields(type))
            {
                f.SetValue(clone, CopyValue(f.GetValue(value), map, depth + 1));
            }
            return clone;
        }

        // What Unity's serializer gives a new object's serialized fields that hold nothing: an empty
        // array or list, an empty string, a [Serializable] class made with its own constructor.
        internal static void FillSerializedDefaults(object target, int depth = 0)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                var type = f.FieldType;
                if (f.GetValue(target) != null || typeof(Object).IsAssignableFrom(type) || type.IsValueType)
                {
                    continue;
                }
                if (type == typeof(string))
                {
                    f.SetValue(target, string.Empty);
                }
                else if (type.IsArray)
                {
                    f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type.IsGenericType || depth < 7)
                {
                    // Unity's serializer makes a class without a parameterless constructor too, without calling one.
                    var value = type.IsGenericType || type.GetConstructor(Type.EmptyTypes) != null
                        ? Activator.CreateInstance(type) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
                    if (!type.IsGenericType)
                    {
                        FillSerializedDefaults(value, depth + 1);
                    }
                    f.SetValue(target, value);
                }
            }
        }

        // The field types Unity's serializer keeps; a field of any other type is left as the copy made it.
        private static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(type.GetGenericArguments()[0]);
            }
            return !type.IsInterface && !type.IsAbstract && !type.IsGenericType && type != typeof(object)
                && !typeof(Delegate).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (_fields.TryGetValue(type, out list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(FieldFlags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized || !IsSerializable(f.FieldType))
                    {
                        continue;
                    }
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                    {
                        list.Add(f);
                    }
                }
            }
            _fields[type] = list;
            return list;
        }
    }
}
