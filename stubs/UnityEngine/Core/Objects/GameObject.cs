// Stand-in for the Unity engine (UnityEngine): GameObject, a node of the scene tree holding components.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject joins a static list on construction, which Find walks, and holds its
    /// components in ComponentList, with the Transform added first. Lookups scan that list and skip
    /// destroyed entries. Child searches go through Subtree, a depth-first walk over a copy of each
    /// child list. Adding a MonoBehaviour or changing activation goes through LifeCycle.
    /// DestroyTree disables every MonoBehaviour in the subtree before any gets its destroy call,
    /// then detaches the root and marks and unregisters each object.
    /// </summary>
    public sealed class GameObject : Object
    {
        // Every live object, in order of making; FindObjectOfType and GameObject.Find walk it.
        private static readonly List<GameObject> _all = new List<GameObject>();

        internal readonly List<Component> ComponentList = new List<Component>();
        private bool _activeSelf = true;
        private Transform _transform;
        private string _tag = "Untagged";
        internal int SceneHandle;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var type in components)
            {
                AddComponent(type);
            }
        }

        // Made without life-cycle calls (Instantiate uses this, then wakes the whole copy).
        internal GameObject(string name, bool plainTransform)
        {
            this.name = name;
            SceneHandle = SceneManager.ActiveHandle;
            _transform = new Transform();
            _transform.Attach(this);
            ComponentList.Add(_transform);
            _all.Add(this);
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return _all.ToArray();
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return _tag; }
            // Any string is accepted and CompareTag is a plain comparison, whereas Unity throws
            // for a tag that is not defined in the project's tag list.
            set { _tag = value; }
        }

        /// <summary>
        /// Any int is stored here, whereas Unity only takes layers 0 to 31 and logs an error for a
        /// value outside that range.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf || IsDestroyed)
                {
                    return false;
                }
                var parent = _transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        [Obsolete("Use activeSelf / SetActive")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public Scene scene
        {
            get { return SceneManager.SceneOf(_transform.root.gameObject.SceneHandle); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value || IsDestroyed)
            {
                return;
            }
            var was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
            {
                LifeCycle.RefreshTree(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return _tag == tag;
        }

        // ---- components -------------------------------------------------------------------

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var c = AddComponentSilently(componentType);
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                LifeCycle.Refresh(mb);
            }
            return c;
        }

        internal void SetActiveSilently(bool value)
        {
            _activeSelf = value;
        }

        // Adds without RequireComponent or life cycle: Instantiate copies every component itself.
        internal Component AddComponentRaw(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            ObjectCloner.FillSerializedDefaults(c);
            c.Attach(this);
            ComponentList.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                LifeCycle.Register(mb);
            }
            return c;
        }

        internal Component AddComponentSilently(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(_transform is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                }
                return _transform;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && GetComponent(t) == null)
                    {
                        AddComponentSilently(t);
                    }
                }
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true))
            {
                var existing = GetComponent(componentType);
                if (existing != null)
                {
                    Debug.LogWarning("Can't add " + componentType.Name + " twice to " + name);
                    return existing;
                }
            }
            return AddComponentRaw(componentType);
        }

        private void ReplaceTransform(Transform replacement)
        {
            var old = _transform;
            replacement.Attach(this);
            replacement.TakeOver(old);
            ComponentList[ComponentList.IndexOf(old)] = replacement;
            _transform = replacement;
            old.IsDestroyed = true;
        }

        internal void RemoveComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                LifeCycle.Disable(mb);
                LifeCycle.CallDestroy(mb);
            }
            ComponentList.Remove(c);
            c.IsDestroyed = true;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in ComponentList)
            {
                if (type.IsInstanceOfType(c) && !c.IsDestroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (var c in ComponentList)
            {
                if (c.GetType().Name == type && !c.IsDestroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in ComponentList)
            {
                if (c is T && !c.IsDestroyed)
                {
                    results.Add((T)(object)c);
                }
            }
        }

        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (var c in ComponentList)
            {
                if (type.IsInstanceOfType(c) && !c.IsDestroyed)
                {
                    list.Add(c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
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
            // The object it is called on is searched whether active or not, as Unity does; its
            // children only when active, unless asked.
            var own = IsDestroyed ? null : GetComponent(type);
            if (own != null)
            {
                return own;
            }
            foreach (var go in Subtree(includeInactive))
            {
                var c = go.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            GetComponentsInChildren(false, results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (var go in Subtree(includeInactive))
            {
                foreach (var c in go.ComponentList)
                {
                    if (c is T && !c.IsDestroyed)
                    {
                        results.Add((T)(object)c);
                    }
                }
            }
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            foreach (var go in Subtree(includeInactive))
            {
                list.AddRange(go.GetComponents(type));
            }
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return GetComponentInParent<T>(false);
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInParent(typeof(T), includeInactive);
        }

        public Component GetComponentInParent(Type type)
        {
            return GetComponentInParent(type, false);
        }

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = _transform; t != null; t = t.parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy)
                {
                    continue;
                }
                var c = t.gameObject.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (var t = _transform; t != null; t = t.parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy)
                {
                    continue;
                }
                list.AddRange(t.gameObject.GetComponents<T>());
            }
            return list.ToArray();
        }

        // This object and its descendants, depth first; inactive branches skipped unless asked.
        internal List<GameObject> Subtree(bool includeInactive)
        {
            var list = new List<GameObject>();
            CollectSubtree(this, includeInactive, list);
            return list;
        }

        private static void CollectSubtree(GameObject go, bool includeInactive, List<GameObject> list)
        {
            if (go.IsDestroyed || (!includeInactive && !go.activeInHierarchy))
            {
                return;
            }
            list.Add(go);
            foreach (var child in go._transform.Children.ToArray())
            {
                CollectSubtree(child.gameObject, includeInactive, list);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            var received = false;
            foreach (var c in ComponentList.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && LifeCycle.CallByName(mb, methodName, value))
                {
                    received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// options is ignored and every object is sent with DontRequireReceiver, so nothing is
        /// logged when no receiver exists, whereas Unity logs an error in that case when
        /// RequireReceiver is passed.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var go in Subtree(false))
            {
                go.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            }
        }

        // ---- scene and lookup ---------------------------------------------------------------

        internal void MoveToScene(int handle)
        {
            SceneHandle = handle;
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var path = name.TrimStart('/');
                var first = path.Split('/')[0];
                var rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
                foreach (var go in _all)
                {
                    if (go._transform.parent == null && go.name == first && go.activeInHierarchy)
                    {
                        if (rest == null)
                        {
                            return go;
                        }
                        var t = go._transform.Find(rest);
                        if (t != null && t.gameObject.activeInHierarchy)
                        {
                            return t.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (var go in _all)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        // ---- destroy ------------------------------------------------------------------------

        internal void DestroyTree()
        {
            if (IsDestroyed)
            {
                return;
            }
            var objects = Subtree(true);
            foreach (var go in objects)
            {
                foreach (var c in go.ComponentList.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        LifeCycle.Disable(mb);
                    }
                }
            }
            foreach (var go in objects)
            {
                foreach (var c in go.ComponentList.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        LifeCycle.CallDestroy(mb);
                    }
                }
            }
            _transform.DetachFromParent();
            foreach (var go in objects)
            {
                foreach (var c in go.ComponentList)
                {
                    c.IsDestroyed = true;
                }
                go.IsDestroyed = true;
                _all.Remove(go);
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
