// Stand-in for the DOTween plug-in (namespace DG.Tweening): a sequence of nested tweens placed on a
// timeline (Append, Join, Insert); moving the sequence to a time moves each nested tween to its own
// local time.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> _children = new List<Tween>();
        private readonly List<float> _starts = new List<float>();
        private float _duration;
        private float _lastStart;
        private float _lastLoopTime;

        internal Sequence()
        {
        }

        internal override float BaseDuration
        {
            get { return _duration; }
        }

        internal void Add(float at, Tween tween)
        {
            if (tween == null || !tween.active || tween.isSequenced)
            {
                return;
            }
            // A nested tween is driven by its sequence only.
            tween.isSequenced = true;
            TweenManager.Remove(tween);
            _children.Add(tween);
            _starts.Add(at);
            _lastStart = at;
            float end = at + tween.FullDuration;
            if (end > _duration)
            {
                _duration = end;
            }
        }

        internal void Append(Tween tween)
        {
            Add(_duration, tween);
        }

        internal void Join(Tween tween)
        {
            Add(_lastStart, tween);
        }

        internal override void Startup()
        {
        }

        internal override void ApplyAt(float loopTime, bool forward, UpdateMode mode, bool nestedCallbacks)
        {
            // Going back in time (a loop restarting or a yoyo), later tweens are set first so the
            // earlier ones have the last word on a value that two tweens share.
            bool goingForward = loopTime >= _lastLoopTime;
            _lastLoopTime = loopTime;
            var childMode = nestedCallbacks ? UpdateMode.Update : UpdateMode.Goto;
            int count = _children.Count;
            for (int n = 0; n < count; n++)
            {
                int i = goingForward ? n : count - 1 - n;
                Tween child = _children[i];
                float local = loopTime - _starts[i];
                if (local < 0f || (local == 0f && !goingForward))
                {
                    child.Rewind();
                    continue;
                }
                if (!goingForward && local >= child.FullDuration && child.isComplete)
                {
                    continue;
                }
                child.Goto(local, childMode, nestedCallbacks);
            }
        }

        internal IEnumerable<Tween> Children
        {
            get { return _children; }
        }
    }
}
