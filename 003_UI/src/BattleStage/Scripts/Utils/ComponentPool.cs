/*
 * Pools copies of one component on top of UniRx's ObjectPool, cloning the original's GameObject
 * under a given parent or, by default, under the original's own parent. With no parent given, the
 * original is deactivated, so the pool's first created instance is the original itself rather than
 * a clone. Every created instance goes through the optional callback, and every rental moves the
 * instance to the end of its parent's children.
 */
using System;
using UniRx.Toolkit;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BattleStage.Scripts.Utils
{
    public class ComponentPool<T> : ObjectPool<T> where T : Component
    {
        private readonly T _original;
        private readonly Transform    _parent;
        private readonly Action<T>    _onCreateInstance;

        public ComponentPool(T original, Action<T> onCreateInstance = null)
            : this(original, null, onCreateInstance)
        {
            // Runs after the chained constructor has stored _original. Deactivating it lets
            // CreateInstance hand out the original itself while it stays inactive.
            _original.gameObject.SetActive(false);
        }

        public ComponentPool(T original, Transform parent, Action<T> onCreateInstance = null) {
            _original         = original;
            _parent           = parent;
            _onCreateInstance = onCreateInstance ?? (_ => { });
        }

        protected override T CreateInstance() {
            T instance;
            if ( _parent == null && !_original.gameObject.activeInHierarchy ) {
                // 指定された親がなく、オリジナルが非アクティブなケース。
                // オリジナルをそのまま使う
                instance = _original;
            }
            else {
                var parent = _parent != null ? _parent : _original.transform.parent;
                // worldPositionStays false keeps the clone's local transform values under its new
                // parent.
                instance = Object.Instantiate(_original.gameObject, parent, false).GetComponent<T>();
            }
            _onCreateInstance(instance);
            return instance;
        }

        protected override void OnBeforeRent(T instance) {
            // As the last sibling in a uGUI hierarchy, a newly rented instance draws above its
            // siblings; base.OnBeforeRent then runs the pool's usual rent handling.
            instance.transform.SetAsLastSibling();
            base.OnBeforeRent(instance);
        }
    }
}
