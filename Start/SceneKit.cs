using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
    /// <summary>
    /// What a scene file does when Unity opens it: objects, the scripts on them, their serialized
    /// fields. Object references are set where the scene sets them (Wire); the values Unity never
    /// leaves null when it reads a scene (strings, arrays, lists, serializable classes) are filled.
    /// </summary>
    public static class SceneKit
    {
        private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static GameObject Root(string name)
        {
            return new GameObject(name);
        }

        /// <summary>
        /// The object at path under parent ("Canvas/LogoNode"), made where missing.
        /// </summary>
        public static GameObject Child(GameObject parent, string path)
        {
            var current = parent.transform;
            foreach (var part in path.Split('/'))
            {
                var next = current.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(current, false);
                }
                current = next;
            }
            return current.gameObject;
        }

        /// <summary>
        /// Adds the game's script by class name (nothing when it isn't built) with its serialized
        /// values as Unity reads them.
        /// </summary>
        public static Component Add(GameObject go, string typeName)
        {
            var component = Scripts.Add(go, typeName);
            if (component != null)
            {
                FillValues(component, 0);
            }
            return component;
        }

        public static T Add<T>(GameObject go) where T : Component
        {
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// A prefab (asleep until instantiated) holding the given scripts.
        /// </summary>
        public static GameObject Prefab(string name, params string[] typeNames)
        {
            var prefab = Resources.CreatePrefab(name);
            foreach (var typeName in typeNames)
            {
                Add(prefab, typeName);
            }
            return prefab;
        }

        /// <summary>
        /// A page's or popup's transition under its router, with the prefab of its page.
        /// </summary>
        public static Component Transition(GameObject router, string typeName, GameObject pagePrefab)
        {
            var type = Scripts.Find(typeName);
            if (type == null)
            {
                return null;
            }
            var transition = Add(Child(router, type.Name), typeName);
            if (transition != null && pagePrefab != null)
            {
                Scripts.Set(transition, "_pagePrefab", pagePrefab);
            }
            return transition;
        }

        /// <summary>
        /// Sets the named object fields of a script to blank objects of the field's type: a child
        /// named after the field (a prefab when the field holds one), a placeholder asset for art,
        /// sound and data. The child is where a press finds it: "_okButton" is the child "OkButton".
        /// </summary>
        public static void Wire(Component component, params string[] fieldNames)
        {
            if (component == null)
            {
                return;
            }
            foreach (var fieldName in fieldNames)
            {
                var field = FindField(component.GetType(), fieldName);
                if (field == null)
                {
                    throw new MissingFieldException(component.GetType().FullName, fieldName);
                }
                field.SetValue(component, Blank(component.gameObject, field.FieldType, ObjectName(fieldName)));
            }
        }

        /// <summary>
        /// Sets a field to the given object (another object of the scene, an asset).
        /// </summary>
        public static void Set(Component component, string fieldName, object value)
        {
            if (component != null)
            {
                Scripts.Set(component, fieldName, value);
            }
        }

        private static object Blank(GameObject owner, Type type, string name)
        {
            var isPrefab = name.IndexOf("Prefab", StringComparison.OrdinalIgnoreCase) >= 0;
            if (type == typeof(GameObject))
            {
                return isPrefab ? Resources.CreatePrefab(name) : Child(owner, name);
            }
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                var child = Child(owner, name);
                return type == typeof(RectTransform) ? (object)Add<RectTransform>(child) : child.transform;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = isPrefab ? Resources.CreatePrefab(name) : Child(owner, name);
                if (type == typeof(Canvas) || type.Namespace == "UnityEngine.UI" || type.Namespace == "TMPro")
                {
                    // A UI object is laid out by a RectTransform.
                    Add<RectTransform>(go);
                }
                var component = go.GetComponent(type) ?? go.AddComponent(type);
                FillValues(component, 0);
                return component;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var asset = ScriptableObject.CreateInstance(type);
                asset.name = name;
                FillValues(asset, 0);
                return asset;
            }
            // Art, sound, fonts: a blank asset of the type.
            return Resources.Load("(blank)/" + name, type);
        }

        /// <summary>
        /// Unity never leaves a serialized string, array, list or serializable class null: it
        /// reads them empty when the scene holds nothing for them.
        /// </summary>
        public static void FillValues(object target, int depth)
        {
            if (depth > 4)
            {
                return;
            }
            for (var type = target.GetType(); type != null && type.Assembly == Scripts.Game; type = type.BaseType)
            {
                foreach (var field in type.GetFields(FIELDS))
                {
                    if (!IsSerialized(field) || field.GetValue(target) != null)
                    {
                        continue;
                    }
                    var value = EmptyValue(field.FieldType, depth);
                    if (value != null)
                    {
                        field.SetValue(target, value);
                    }
                }
            }
        }

        private static object EmptyValue(Type type, int depth)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsClass && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null
                && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                var value = Activator.CreateInstance(type);
                FillValues(value, depth + 1);
                return value;
            }
            return null;
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsStatic || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, FIELDS);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        // "_okButton" -> "OkButton", "PopupCanvas" stays.
        private static string ObjectName(string fieldName)
        {
            var name = fieldName.TrimStart('_');
            return name.Length == 0 ? fieldName : char.ToUpperInvariant(name[0]) + name.Substring(1);
        }
    }
}
