using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Start
{
    /// <summary>
    /// What a scene file does when Unity opens it: objects, the scripts on them, their serialized
    /// fields. Object references are set where the scene sets them (Wire); the engine stand-in fills
    /// the values Unity never leaves null (strings, arrays, lists, serializable classes).
    /// </summary>
    public static class SceneKit
    {
        private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// What a prefab holds, by the name of the field that holds it or its node factory
        /// ("_unitPrefab" -> "UnitPrefab"): the scripts (the game's or the engine's, by full name)
        /// that its users take from it. The scene builders fill it.
        /// </summary>
        public static readonly Dictionary<string, string[]> PrefabScripts = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The scripts (by full name) that drive their animators without checking for one: their
        /// Animator fields are set too. The scene builders fill it.
        /// </summary>
        public static readonly HashSet<string> AnimatedScripts = new HashSet<string>();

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
        /// Adds the game's script by class name with its object fields set, as a scene or prefab sets them.
        /// </summary>
        public static Component Add(GameObject go, string typeName)
        {
            var component = Scripts.Add(go, typeName);
            WireAll(component, 0);
            return component;
        }

        /// <summary>
        /// A scene sets every object field of its scripts: each one still empty gets a blank of its
        /// type (as Wire makes it), and the game's scripts on those blanks get theirs, a few levels deep.
        /// </summary>
        public static void WireAll(Component component, int depth)
        {
            if (component != null)
            {
                WireAll(component, component.gameObject, depth);
            }
        }

        // The fields of a script, or of a [Serializable] value it holds, which the scene sets too.
        private static void WireAll(object target, GameObject owner, int depth)
        {
            if (depth > 3)
            {
                return;
            }
            for (var type = target.GetType(); type != null && type.Assembly == Scripts.Game; type = type.BaseType)
            {
                foreach (var field in type.GetFields(FIELDS))
                {
                    var fieldType = field.FieldType;
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true)))
                    {
                        continue;
                    }
                    var value = field.GetValue(target);
                    if (!typeof(Object).IsAssignableFrom(fieldType))
                    {
                        if (value != null && fieldType.IsClass && fieldType.Assembly == Scripts.Game && fieldType.IsDefined(typeof(SerializableAttribute), false))
                        {
                            WireAll(value, owner, depth + 1);
                        }
                        continue;
                    }
                    // An animator plays the states of its controller, which is art: the scripts take a
                    // missing one as an animation already over, so it stays unset unless wired.
                    if (fieldType.IsAbstract || fieldType == typeof(Object) || fieldType == typeof(Component) || fieldType == typeof(Behaviour)
                        || fieldType == typeof(MonoBehaviour) || (fieldType == typeof(Animator) && !AnimatedScripts.Contains(type.FullName)) || (Object)value != null)
                    {
                        continue;
                    }
                    var blank = Blank(owner, fieldType, ObjectName(field.Name), depth);
                    field.SetValue(target, blank);
                    var script = blank as Component;
                    if (script != null && script.GetType().Assembly == Scripts.Game)
                    {
                        WireAll(script, script.gameObject, depth + 1);
                        FillNodePrefab(script, field.Name, depth);
                    }
                }
            }
        }

        // A node factory's prefab holds the part its field is named after: "_commonItemThumbnailPartsNode"
        // makes a CommonItemThumbnail.
        private static void FillNodePrefab(Component node, string fieldName, int depth)
        {
            var prefabField = FindField(node.GetType(), "Prefab");
            var partName = ObjectName(fieldName).Replace("PartsNode", string.Empty).Replace("Node", string.Empty);
            var part = prefabField == null ? null : Array.Find(Scripts.Game.GetTypes(), t => t.Name == partName && typeof(Component).IsAssignableFrom(t));
            var prefab = prefabField == null ? null : prefabField.GetValue(node) as GameObject;
            if (part != null && prefab != null && prefab.GetComponent(part) == null)
            {
                WireAll(prefab.AddComponent(part), prefab, depth + 1);
            }
            if (prefab != null)
            {
                AddHeld(prefab, ObjectName(fieldName), depth);
            }
        }

        // The scripts PrefabScripts names for an object of this name.
        private static void AddHeld(GameObject go, string name, int depth)
        {
            string[] typeNames;
            if (!PrefabScripts.TryGetValue(name, out typeNames))
            {
                return;
            }
            foreach (var typeName in typeNames)
            {
                var type = typeof(Object).Assembly.GetType(typeName) ?? Scripts.Find(typeName);
                if (go.GetComponent(type) == null)
                {
                    var script = go.AddComponent(type);
                    if (type.Assembly == Scripts.Game)
                    {
                        WireAll(script, go, depth + 1);
                    }
                }
            }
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
            var transition = Add(Child(router, Scripts.Find(typeName).Name), typeName);
            if (pagePrefab != null)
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
                field.SetValue(component, Blank(component.gameObject, field.FieldType, ObjectName(fieldName), 0));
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

        private static object Blank(GameObject owner, Type type, string name, int depth)
        {
            var isPrefab = name.IndexOf("Prefab", StringComparison.OrdinalIgnoreCase) >= 0;
            if (type == typeof(GameObject))
            {
                var go = isPrefab ? Resources.CreatePrefab(name) : Child(owner, name);
                // What an object is named for, it holds: "CharaButton" a Button, "NoticeIcon" or
                // "ArrowIconGameObject" an Image, "DateTextGameObject" a Text.
                var role = name.EndsWith("GameObject") ? name.Substring(0, name.Length - "GameObject".Length) : name;
                if (role.EndsWith("Button"))
                {
                    Add<Button>(go);
                }
                else if (role.EndsWith("Text"))
                {
                    Add<Text>(go);
                }
                else if (role.EndsWith("Icon") || role.EndsWith("Image"))
                {
                    Add<Image>(go);
                }
                AddHeld(go, name, depth);
                return go;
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
                if (name.EndsWith("Button"))
                {
                    // A button's script (a ButtonController) sits on the Button it drives.
                    Add<Button>(go);
                }
                AddHeld(go, name, depth);
                return go.GetComponent(type) ?? go.AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var asset = ScriptableObject.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            // Art, sound, fonts: a blank asset of the type.
            return Resources.Load("(blank)/" + name, type);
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
