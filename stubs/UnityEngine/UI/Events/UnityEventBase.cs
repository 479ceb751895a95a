// Stand-in for Unity's UI (UnityEngine.Events): the listener list shared by every UnityEvent, and the
// calls a scene or prefab wires (persistent calls, kept when the object is instantiated).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        // The calls an inspector wires in a scene or prefab (a target and its method's name): the
        // serializer keeps them, so an instantiated copy calls them too, before the runtime listeners.
        [SerializeField]
        private List<PersistentCall> _persistentCalls = new List<PersistentCall>();

        [Serializable]
        private class PersistentCall
        {
            public Object Target;
            public string MethodName;
        }

        /// <summary>
        /// Stand-in only: wires a call to the target's method without arguments, as the inspector does.
        /// </summary>
        public void AddPersistentListener(Object target, string methodName)
        {
            _persistentCalls.Add(new PersistentCall { Target = target, MethodName = methodName });
        }

        protected void InvokePersistentCalls()
        {
            foreach (var call in _persistentCalls.ToArray())
            {
                if (call.Target != null)
                {
                    call.Target.GetType().GetMethod(call.MethodName, Type.EmptyTypes).Invoke(call.Target, null);
                }
            }
        }

        protected void AddDelegate(Delegate listener)
        {
            if (listener != null)
            {
                _listeners.Add(listener);
            }
        }

        protected void RemoveDelegate(Delegate listener)
        {
            // Removes every registration of the listener, as Unity does.
            _listeners.RemoveAll(d => d.Equals(listener));
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        /// <summary>
        /// A copy, so that a listener may add or remove listeners while the event runs.
        /// </summary>
        protected Delegate[] Snapshot()
        {
            return _listeners.ToArray();
        }
    }
}
