// Stand-in for the Unity engine (UnityEngine): Transform, the place of an object in the tree (parent,
// ordered children) and in space (local position/rotation/scale, world values computed through parents).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each parent keeps its children in one ordered list, and world position, rotation and scale
    /// are worked out on every read by walking up the parent chain. The virtual hooks
    /// OnLocalChanged, OnParentChanged and OnChildrenReordered let a subclass such as RectTransform
    /// keep its own values in step with local writes, reparenting and reordering.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        internal Transform()
        {
        }

        public bool hasChanged { get; set; }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                var t = this;
                while (t._parent != null)
                {
                    t = t._parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; Changed(); }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value; Changed(); }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; Changed(); }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        /// <summary>
        /// Built from world position, rotation and lossyScale, so any skew from a rotated, unevenly
        /// scaled parent is lost here. Unity multiplies the parents' matrices and keeps that skew.
        /// </summary>
        public Matrix4x4 localToWorldMatrix
        {
            get { return Matrix4x4.TRS(position, rotation, lossyScale); }
        }

        private void Changed()
        {
            hasChanged = true;
            OnLocalChanged();
        }

        internal virtual void OnLocalChanged()
        {
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = _localPosition + _localRotation * Vector3.Scale(_localScale, p);
            return _parent == null ? v : _parent.TransformPoint(v);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = _parent == null ? p : _parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(_localRotation) * (v - _localPosition);
            return Divide(v, _localScale);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        private static Vector3 Divide(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x != 0f ? v.x / s.x : 0f, s.y != 0f ? v.y / s.y : 0f, s.z != 0f ? v.z / s.z : 0f);
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = _localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = _localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
        }

        // ---- tree ---------------------------------------------------------------------------

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == _parent || IsDestroyed)
            {
                return;
            }
            if (parent != null && (parent == this || parent.IsChildOf(this)))
            {
                Debug.LogError("Can't make " + name + " a child of itself or of its own child.");
                return;
            }
            var worldPos = position;
            var worldRot = rotation;
            var worldScale = lossyScale;
            var wasActive = gameObject.activeInHierarchy;
            var sceneHandle = root.gameObject.SceneHandle;
            DetachFromParent();
            _parent = parent;
            if (parent != null)
            {
                parent.Children.Add(this);
            }
            else
            {
                gameObject.SceneHandle = sceneHandle;
            }
            OnParentChanged();
            if (worldPositionStays)
            {
                _localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
                rotation = worldRot;
                position = worldPos;
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                LifeCycle.RefreshTree(gameObject);
            }
        }

        // Parenting while a copy is being made: no world-position keeping, no life cycle.
        internal void SetParentSilently(Transform parent)
        {
            DetachFromParent();
            _parent = parent;
            parent.Children.Add(this);
            OnParentChanged();
        }

        internal virtual void CopyPlacement(Transform source)
        {
            _localPosition = source._localPosition;
            _localRotation = source._localRotation;
            _localScale = source._localScale;
        }

        internal virtual void OnParentChanged()
        {
        }

        internal void DetachFromParent()
        {
            if (_parent != null)
            {
                _parent.Children.Remove(this);
                gameObject.SceneHandle = root.gameObject.SceneHandle;
                _parent = null;
            }
        }

        // A RectTransform replacing this Transform takes its place in the tree.
        internal void TakeOver(Transform old)
        {
            _localPosition = old._localPosition;
            _localRotation = old._localRotation;
            _localScale = old._localScale;
            _parent = old._parent;
            if (_parent != null)
            {
                _parent.Children[_parent.Children.IndexOf(old)] = this;
            }
            foreach (var child in old.Children)
            {
                child._parent = this;
                Children.Add(child);
            }
            old.Children.Clear();
            old._parent = null;
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= Children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return Children[index];
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                if (part == "..")
                {
                    t = t._parent;
                    if (t == null)
                    {
                        return null;
                    }
                    continue;
                }
                var found = t.Children.Find(c => c.gameObject.name == part);
                if (found == null)
                {
                    return null;
                }
                t = found;
            }
            return t;
        }

        [Obsolete("FindChild has been deprecated. Use Find instead")]
        public Transform FindChild(string n)
        {
            return Find(n);
        }

        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t._parent)
            {
                if (t == parent)
                {
                    return true;
                }
            }
            return false;
        }

        public int GetSiblingIndex()
        {
            return _parent == null ? RootSiblings().IndexOf(this) : _parent.Children.IndexOf(this);
        }

        /// <summary>
        /// A transform with no parent is left where it is in this stub, unlike Unity, which
        /// reorders root objects within their scene.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if (_parent == null)
            {
                return;
            }
            var list = _parent.Children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
            _parent.OnChildrenReordered();
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        internal virtual void OnChildrenReordered()
        {
        }

        private List<Transform> RootSiblings()
        {
            var list = new List<Transform>();
            foreach (var go in GameObject.AllObjects())
            {
                if (go.transform._parent == null && go.SceneHandle == gameObject.SceneHandle)
                {
                    list.Add(go.transform);
                }
            }
            return list;
        }

        public void DetachChildren()
        {
            foreach (var child in Children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        /// <summary>
        /// Enumerates a copy of the child list taken when the enumerator is made, so reparenting
        /// during a foreach does not change what is visited. Unity's enumerator reads the live
        /// children by index.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return Children.ToArray().GetEnumerator();
        }
    }

    public enum Space
    {
        World,
        Self
    }
}
