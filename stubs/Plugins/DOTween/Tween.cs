// Stand-in for the DOTween plug-in (namespace DG.Tweening): the base of tweens and sequences. A tween
// keeps its elapsed time; moving it to a time sets the animated value for that time (with loops and
// yoyo) and fires OnStart, OnUpdate and OnComplete as DOTween does.
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal bool isRelative;
        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isSequenced;
        internal float elapsed;

        private bool _startupDone;
        private bool _startFired;

        // Duration of one loop.
        internal abstract float BaseDuration { get; }

        internal bool IsInfinite
        {
            get { return loops < 0; }
        }

        internal float FullDuration
        {
            get { return IsInfinite ? float.PositiveInfinity : BaseDuration * loops; }
        }

        internal bool StartupDone
        {
            get { return _startupDone; }
        }

        // Reads the start values; runs when the tween first reaches its start, as in DOTween.
        internal abstract void Startup();

        // Sets what the tween animates for a time within one loop (0..BaseDuration), played forward.
        internal abstract void ApplyAt(float loopTime, bool forward, UpdateMode mode, bool nestedCallbacks);

        internal void Goto(float toElapsed, UpdateMode mode, bool nestedCallbacks)
        {
            if (!active)
            {
                return;
            }
            float full = FullDuration;
            if (toElapsed > full)
            {
                toElapsed = full;
            }
            if (toElapsed < 0f)
            {
                toElapsed = 0f;
            }
            bool forward = toElapsed >= elapsed;
            elapsed = toElapsed;
            if (!_startupDone)
            {
                _startupDone = true;
                Startup();
            }
            if (!_startFired && mode == UpdateMode.Update)
            {
                _startFired = true;
                onStart?.Invoke();
            }

            float d = BaseDuration;
            float loopTime;
            int loop;
            if (d <= 0f)
            {
                loop = IsInfinite ? 0 : loops - 1;
                loopTime = 0f;
            }
            else
            {
                loop = (int)(toElapsed / d);
                loopTime = toElapsed - loop * d;
                if (!IsInfinite && loop >= loops)
                {
                    loop = loops - 1;
                    loopTime = d;
                }
            }
            bool backwards = loopType == LoopType.Yoyo && (loop % 2) == 1;
            bool reachedEnd = !IsInfinite && toElapsed >= full;
            float timeInLoop = backwards ? d - loopTime : loopTime;
            if (d <= 0f)
            {
                timeInLoop = reachedEnd ? (backwards ? 0f : d) : 0f;
            }
            ApplyAt(timeInLoop, forward != backwards, mode, nestedCallbacks);

            if (onUpdate != null)
            {
                onUpdate();
            }
            if (reachedEnd && !isComplete)
            {
                isComplete = true;
                onComplete?.Invoke();
            }
            else if (!reachedEnd)
            {
                isComplete = false;
            }
        }

        // Sets a nested tween back to its start without callbacks (a sequence looping or rewinding).
        internal void Rewind()
        {
            if (!_startupDone)
            {
                return;
            }
            elapsed = 0f;
            isComplete = false;
            ApplyAt(0f, false, UpdateMode.Goto, false);
        }

        internal float Eased(float ratio)
        {
            return EaseFunctions.Evaluate(easeType, ratio);
        }
    }

    // A tween that animates one value; TweenerCore holds the getter, setter and values.
    public abstract class Tweener : Tween
    {
    }
}
