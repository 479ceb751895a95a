// Stand-in for UniRx (UniRx.Toolkit): ObjectPool, a pool of components that deactivates what is
// returned and reuses it on the next rent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx.Toolkit
{
    public abstract class ObjectPool<T> : IDisposable
        where T : Component
    {
        private Queue<T> _queue;
        private bool _isDisposed;

        protected abstract T CreateInstance();

        protected virtual void OnBeforeRent(T instance)
        {
            instance.gameObject.SetActive(true);
        }

        protected virtual void OnBeforeReturn(T instance)
        {
            instance.gameObject.SetActive(false);
        }

        protected virtual void OnClear(T instance)
        {
            if (instance == null)
            {
                return;
            }
            var gameObject = instance.gameObject;
            if (gameObject == null)
            {
                return;
            }
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Hands out a pooled instance, or a new one when the pool is empty.
        /// </summary>
        public T Rent()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("ObjectPool was already disposed.");
            }
            if (_queue == null)
            {
                _queue = new Queue<T>();
            }
            var instance = _queue.Count > 0 ? _queue.Dequeue() : CreateInstance();
            OnBeforeRent(instance);
            return instance;
        }

        public void Return(T instance)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("ObjectPool was already disposed.");
            }
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }
            if (_queue == null)
            {
                _queue = new Queue<T>();
            }
            // No size cap is checked here; UniRx throws InvalidOperationException once the pool
            // reaches its overridable MaxPoolCount.
            OnBeforeReturn(instance);
            _queue.Enqueue(instance);
        }

        public void Clear(bool callOnBeforeRent = false)
        {
            if (_queue == null)
            {
                return;
            }
            while (_queue.Count > 0)
            {
                var instance = _queue.Dequeue();
                if (callOnBeforeRent)
                {
                    OnBeforeRent(instance);
                }
                OnClear(instance);
            }
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }
            Clear(false);
            _isDisposed = true;
        }
    }
}
