// Stand-in for the Unity engine (UnityEngine): Resources. There are no asset files: the start may register
// what a path holds (Resources.Register, stand-in only); any other path gives a blank placeholder of the
// asked type. Prefabs live under a hidden inactive holder outside every scene, so building one calls no
// Awake; Instantiate makes the live copy (Resources.CreatePrefab, stand-in only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal Object Asset;

        public Object asset
        {
            get { return Asset; }
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Func<Object>> _registered = new Dictionary<string, Func<Object>>();
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
        private static GameObject _prefabHolder;

        // Stand-in only: what Resources.Load (and an asset bundle's LoadAsset) gives for a path or name.
        public static void Register(string path, Func<Object> make)
        {
            _registered[path] = make;
            // What was loaded from the path before, as any type, is loaded anew.
            foreach (var key in new List<string>(_loaded.Keys))
            {
                if (key.StartsWith(path + "|"))
                {
                    _loaded.Remove(key);
                }
            }
        }

        internal static bool IsRegistered(string path)
        {
            return _registered.ContainsKey(path);
        }

        // Stand-in only: a prefab to fill with components; it stays asleep until instantiated.
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(PrefabHolder.transform, false);
            return go;
        }

        internal static GameObject PrefabHolder
        {
            get
            {
                if (_prefabHolder == null)
                {
                    _prefabHolder = new GameObject("(prefabs)");
                    _prefabHolder.SetActive(false);
                    _prefabHolder.MoveToScene(-1);
                }
                return _prefabHolder;
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // The same path gives the same asset until UnloadUnusedAssets, as Unity's loaded assets do.
        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = path + "|" + systemTypeInstance.FullName;
            Object asset;
            if (_loaded.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            asset = Find(path, systemTypeInstance);
            _loaded[key] = asset;
            return asset;
        }

        internal static Object Find(string path, Type type)
        {
            Func<Object> make;
            if (_registered.TryGetValue(path, out make))
            {
                var asset = make();
                var go = asset as GameObject;
                if (go != null && typeof(Component).IsAssignableFrom(type))
                {
                    return go.GetComponent(type);
                }
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            return Placeholder(path, type);
        }

        // A blank asset of the asked type, named after the last part of the path.
        internal static Object Placeholder(string path, Type type)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                return CreatePrefab(name);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return CreatePrefab(name).AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var so = ScriptableObject.CreateInstance(type);
                so.name = name;
                return so;
            }
            Object asset;
            if (type == typeof(Sprite))
            {
                asset = Sprite.Create(new Texture2D(0, 0) { name = name }, new Rect(0f, 0f, 0f, 0f), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                asset = new Texture2D(0, 0);
            }
            else if (type == typeof(Material))
            {
                asset = new Material((Shader)null);
            }
            else if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type);
            }
            asset.name = name;
            return asset;
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync(path, typeof(Object));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { Asset = Load(path, type) };
            request.CompleteNextFrame();
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            _loaded.Clear();
            var op = new AsyncOperation();
            op.CompleteNextFrame();
            return op;
        }

        // Every live object of the type, inactive and prefab ones too, as in Unity.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return new List<Object>(Object.EnumerateLive(type, true)).ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var o in Object.EnumerateLive(typeof(T), true))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }
    }
}
