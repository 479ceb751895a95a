// Stand-in for the Unity engine (UnityEngine): calls the MonoBehaviour messages (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy, OnApplication*) by reflection, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class LifeCycle
    {
        private sealed class Messages
        {
            public MethodInfo Awake;
            public MethodInfo OnEnable;
            public MethodInfo Start;
            public MethodInfo Update;
            public MethodInfo LateUpdate;
            public MethodInfo FixedUpdate;
            public MethodInfo OnDisable;
            public MethodInfo OnDestroy;
            public MethodInfo OnApplicationPause;
            public MethodInfo OnApplicationFocus;
            public MethodInfo OnApplicationQuit;
        }

        private static readonly Dictionary<Type, Messages> _messages = new Dictionary<Type, Messages>();

        // Every behaviour made and not yet destroyed, in order of making (Unity's default script order).
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> _pendingStart = new List<MonoBehaviour>();

        private static Messages MessagesOf(Type type)
        {
            Messages m;
            if (_messages.TryGetValue(type, out m))
            {
                return m;
            }
            m = new Messages();
            foreach (var field in typeof(Messages).GetFields())
            {
                field.SetValue(m, Find(type, field.Name));
            }
            _messages[type] = m;
            return m;
        }

        private static MethodInfo Find(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && !method.IsGenericMethodDefinition && method.GetParameters().Length <= 1)
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        private static object Call(MonoBehaviour mb, MethodInfo method, object arg = null)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                var args = method.GetParameters().Length == 0 ? null : new[] { arg };
                return method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                EngineLoop.Report(e.InnerException ?? e, mb);
                return null;
            }
        }

        internal static bool CallByName(MonoBehaviour mb, string methodName, object arg)
        {
            var method = mb.FindMethod(methodName);
            if (method == null)
            {
                return false;
            }
            Call(mb, method, arg);
            return true;
        }

        // A ScriptableObject gets Awake and OnEnable when made, as in Unity.
        internal static void AwakeAsset(ScriptableObject so)
        {
            foreach (var name in new[] { "Awake", "OnEnable" })
            {
                var method = Find(so.GetType(), name);
                if (method != null && method.GetParameters().Length == 0)
                {
                    try
                    {
                        method.Invoke(so, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        EngineLoop.Report(e.InnerException ?? e, so);
                    }
                }
            }
        }

        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> _named = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        // Calls a parameterless message if the script has it (e.g. OnAnimatorMove each animator update).
        internal static void CallIfPresent(MonoBehaviour mb, string message)
        {
            var key = new KeyValuePair<Type, string>(mb.GetType(), message);
            MethodInfo method;
            if (!_named.TryGetValue(key, out method))
            {
                method = Find(mb.GetType(), message);
                _named[key] = method;
            }
            Call(mb, method);
        }

        internal static void Clear()
        {
            _behaviours.Clear();
            _pendingStart.Clear();
            _deferDepth = 0;
        }

        internal static void Register(MonoBehaviour mb)
        {
            _behaviours.Add(mb);
        }

        // While a scene (or a group of objects) is being built, life-cycle calls wait until the build ends,
        // as Unity sets every serialized field of a scene before the first Awake.
        private static int _deferDepth;

        internal static void Deferred(Action build)
        {
            _deferDepth++;
            try
            {
                build();
            }
            finally
            {
                _deferDepth--;
                if (_deferDepth == 0)
                {
                    foreach (var go in GameObject.AllObjects())
                    {
                        if (!go.IsDestroyed && go.transform.parent == null)
                        {
                            RefreshTree(go);
                        }
                    }
                }
            }
        }

        // Brings a behaviour in line with its object: Awake once active, OnEnable/OnDisable as it turns.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.IsDestroyed || mb.DestroyCalled || _deferDepth > 0)
            {
                return;
            }
            var go = mb.gameObject;
            var active = go.activeInHierarchy;
            var m = MessagesOf(mb.GetType());
            if (active && !mb.Awoken)
            {
                mb.Awoken = true;
                Call(mb, m.Awake);
                active = go.activeInHierarchy && !mb.IsDestroyed;
            }
            var want = active && mb.enabled && mb.Awoken && !mb.DestroyCalled;
            if (want && !mb.EnableCalled)
            {
                mb.EnableCalled = true;
                if (!mb.Started && !_pendingStart.Contains(mb))
                {
                    _pendingStart.Add(mb);
                }
                Call(mb, m.OnEnable);
            }
            else if (!want && mb.EnableCalled)
            {
                mb.EnableCalled = false;
                Call(mb, m.OnDisable);
            }
            if (!go.activeInHierarchy)
            {
                Coroutines.StopAll(mb);
            }
        }

        internal static void RefreshTree(GameObject root)
        {
            if (_deferDepth > 0)
            {
                return;
            }
            foreach (var go in root.Subtree(true))
            {
                foreach (var c in go.ComponentList.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        Refresh(mb);
                    }
                }
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (mb.EnableCalled)
            {
                mb.EnableCalled = false;
                Call(mb, MessagesOf(mb.GetType()).OnDisable);
            }
            Coroutines.StopAll(mb);
            Invokes.Cancel(mb, null);
        }

        internal static void CallDestroy(MonoBehaviour mb)
        {
            if (mb.DestroyCalled)
            {
                return;
            }
            mb.DestroyCalled = true;
            if (mb.Awoken)
            {
                Call(mb, MessagesOf(mb.GetType()).OnDestroy);
            }
            Coroutines.StopAll(mb);
            _behaviours.Remove(mb);
            _pendingStart.Remove(mb);
        }

        internal static void RunStarts()
        {
            while (_pendingStart.Count > 0)
            {
                var batch = _pendingStart.ToArray();
                _pendingStart.Clear();
                foreach (var mb in batch)
                {
                    if (mb.Started || mb.IsDestroyed || !mb.EnableCalled)
                    {
                        if (!mb.Started && !mb.IsDestroyed)
                        {
                            // Disabled before its first frame: Start waits for the next OnEnable.
                            continue;
                        }
                        continue;
                    }
                    mb.Started = true;
                    var result = Call(mb, MessagesOf(mb.GetType()).Start) as IEnumerator;
                    if (result != null && !mb.IsDestroyed && mb.gameObject.activeInHierarchy)
                    {
                        Coroutines.Start(mb, result, "Start");
                    }
                }
            }
        }

        internal static void RunUpdate()
        {
            Run(m => m.Update);
        }

        internal static void RunLateUpdate()
        {
            Run(m => m.LateUpdate);
        }

        /// <summary>
        /// FixedUpdate runs exactly once per frame in this stub, whatever the frame's length; Unity
        /// runs it zero or more times a frame so that physics keeps a fixed timestep.
        /// </summary>
        internal static void RunFixedUpdate()
        {
            Run(m => m.FixedUpdate);
        }

        private static void Run(Func<Messages, MethodInfo> pick)
        {
            foreach (var mb in _behaviours.ToArray())
            {
                if (!mb.EnableCalled || !mb.Started || mb.IsDestroyed)
                {
                    continue;
                }
                var method = pick(MessagesOf(mb.GetType()));
                if (method != null)
                {
                    Call(mb, method);
                }
            }
        }

        internal static void Broadcast(string message, object arg)
        {
            foreach (var mb in _behaviours.ToArray())
            {
                if (mb.IsDestroyed || !mb.gameObject.activeInHierarchy)
                {
                    continue;
                }
                var m = MessagesOf(mb.GetType());
                var method = message == "OnApplicationPause" ? m.OnApplicationPause
                    : message == "OnApplicationFocus" ? m.OnApplicationFocus
                    : m.OnApplicationQuit;
                Call(mb, method, arg);
            }
        }
    }
}
