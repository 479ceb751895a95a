// Stand-in for Unity's UI (UnityEngine.Events): the listener list shared by every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners only; nothing is wired in an inspector here.
        private readonly List<Delegate> _listeners = new List<Delegate>();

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
