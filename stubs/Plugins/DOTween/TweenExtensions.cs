// Stand-in for the DOTween plug-in (namespace DG.Tweening): the settings and controls the scripts
// call on a tween (SetEase, SetLoops, SetRelative, OnStart, OnUpdate, OnComplete, Play, Kill,
// Complete, IsPlaying, Duration, WaitForCompletion) and the Sequence builders (Append, Join, Insert).
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Unlike DOTween, whose setting methods return a null or killed tween untouched, this stub
        /// checks neither, so a null tween throws here and a killed tween still takes the new ease;
        /// SetLoops checks only for a killed tween, and OnStart, OnUpdate and OnComplete check
        /// neither.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t.active && !t.isSequenced)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (!t.StartupDone)
            {
                t.isRelative = true;
            }
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Append(t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Join(t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.isSequenced)
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active)
            {
                return;
            }
            if (complete)
            {
                TweenManager.Complete(t, false);
            }
            TweenManager.Kill(t);
        }

        public static void Complete(this Tween t, bool withCallbacks = false)
        {
            if (t == null)
            {
                return;
            }
            TweenManager.Complete(t, withCallbacks);
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying && !t.isComplete;
        }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            return includeLoops ? t.FullDuration : t.BaseDuration;
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new WaitForTweenCompletion(t);
        }

        // Waits while the tween is alive and not complete; a killed tween ends the wait too.
        private class WaitForTweenCompletion : CustomYieldInstruction
        {
            private readonly Tween _tween;

            public WaitForTweenCompletion(Tween tween)
            {
                _tween = tween;
            }

            public override bool keepWaiting
            {
                get { return _tween.active && !_tween.isComplete; }
            }
        }
    }
}
