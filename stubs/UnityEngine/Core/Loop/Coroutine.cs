// Stand-in for the Unity engine (UnityEngine): coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // A running coroutine: a stack of enumerators (nested IEnumerators run inside their parent).
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal int YieldFrame;
        internal float ResumeTime;
        internal bool Done;
        internal bool Running;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float _waitUntil = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (_waitUntil < 0f)
                {
                    _waitUntil = Time.realtimeSinceStartup + waitTime;
                }
                if (Time.realtimeSinceStartup < _waitUntil)
                {
                    return true;
                }
                _waitUntil = -1f;
                return false;
            }
        }

        public override void Reset()
        {
            _waitUntil = -1f;
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !_predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitWhile(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return _predicate(); }
        }
    }

    // Runs every coroutine; the frame loop ticks it after Update and again at the end of the frame.
    internal static class Coroutines
    {
        private static readonly List<Coroutine> _running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            co.Stack.Push(routine);
            _running.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (var co in _running.ToArray())
            {
                if (co.Owner == (object)owner && !co.Done && match(co))
                {
                    co.Done = true;
                }
            }
            _running.RemoveAll(c => c.Done);
        }

        internal static void Clear()
        {
            foreach (var co in _running)
            {
                co.Done = true;
            }
            _running.Clear();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            Stop(owner, c => true);
        }

        internal static void Tick(bool endOfFrame)
        {
            foreach (var co in _running.ToArray())
            {
                if (co.Done)
                {
                    continue;
                }
                if (co.Owner.IsDestroyed || !co.Owner.gameObject.activeInHierarchy)
                {
                    co.Done = true;
                    continue;
                }
                if (IsReady(co, endOfFrame))
                {
                    Step(co);
                }
            }
            _running.RemoveAll(c => c.Done);
        }

        private static bool IsReady(Coroutine co, bool endOfFrame)
        {
            var w = co.Waiting;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || Time.frameCount <= co.YieldFrame)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.time >= co.ResumeTime;
            }
            var other = w as Coroutine;
            if (other != null)
            {
                return other.Done;
            }
            var op = w as AsyncOperation;
            if (op != null)
            {
                return op.isDone;
            }
            // Any other yield resumes at the first Update-phase tick of a later frame, and that
            // includes WaitForFixedUpdate; Unity resumes WaitForFixedUpdate right after the
            // physics step's FixedUpdate calls instead.
            return true;
        }

        private static void Step(Coroutine co)
        {
            if (co.Running)
            {
                return;
            }
            co.Running = true;
            try
            {
                while (!co.Done)
                {
                    if (co.Stack.Count == 0)
                    {
                        co.Done = true;
                        break;
                    }
                    var top = co.Stack.Peek();
                    bool moved;
                    try
                    {
                        moved = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        co.Done = true;
                        EngineLoop.Report(e, co.Owner);
                        break;
                    }
                    if (co.Done)
                    {
                        break;
                    }
                    if (!moved)
                    {
                        co.Stack.Pop();
                        continue;
                    }
                    var y = top.Current;
                    var nested = y as IEnumerator;
                    if (nested != null)
                    {
                        co.Stack.Push(nested);
                        continue;
                    }
                    var inner = y as Coroutine;
                    if (inner != null && inner.Done)
                    {
                        // A nested coroutine that already ended lets its parent go on at once.
                        continue;
                    }
                    co.Waiting = y;
                    co.YieldFrame = Time.frameCount;
                    var wait = y as WaitForSeconds;
                    if (wait != null)
                    {
                        co.ResumeTime = Time.time + wait.Seconds;
                    }
                    break;
                }
            }
            finally
            {
                co.Running = false;
            }
            if (co.Done)
            {
                // Parents waiting on this coroutine resume in the same frame, as in Unity.
                foreach (var waiter in _running.ToArray())
                {
                    if (!waiter.Done && waiter.Waiting == (object)co && !waiter.Owner.IsDestroyed && waiter.Owner.gameObject.activeInHierarchy)
                    {
                        waiter.Waiting = null;
                        Step(waiter);
                    }
                }
            }
        }
    }
}
