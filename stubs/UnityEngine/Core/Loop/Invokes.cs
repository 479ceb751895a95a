// Stand-in for the Unity engine (UnityEngine): MonoBehaviour.Invoke / InvokeRepeating timers, on scaled time.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Invokes
    {
        private sealed class Entry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
            public bool Cancelled;
        }

        private static readonly List<Entry> _entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
        {
            _entries.Add(new Entry { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (var e in _entries)
            {
                if (e.Owner == (object)owner && (method == null || e.Method == method))
                {
                    e.Cancelled = true;
                }
            }
            _entries.RemoveAll(e => e.Cancelled);
        }

        internal static void Clear()
        {
            _entries.Clear();
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return _entries.Exists(e => e.Owner == (object)owner && !e.Cancelled && (method == null || e.Method == method));
        }

        internal static void Tick()
        {
            foreach (var e in _entries.ToArray())
            {
                if (e.Cancelled || Time.time < e.Due)
                {
                    continue;
                }
                if (e.Owner.IsDestroyed)
                {
                    e.Cancelled = true;
                    continue;
                }
                if (e.Repeat > 0f)
                {
                    e.Due += e.Repeat;
                }
                else
                {
                    e.Cancelled = true;
                }
                if (e.Owner.gameObject.activeInHierarchy)
                {
                    // A method that the script lacks is skipped silently in this stub, while Unity
                    // logs an error saying the invoked method couldn't be called.
                    LifeCycle.CallByName(e.Owner, e.Method, null);
                }
            }
            _entries.RemoveAll(e => e.Cancelled);
        }
    }
}
