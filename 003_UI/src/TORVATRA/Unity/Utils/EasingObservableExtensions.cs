using System;
using UniRx;
using UnityEngine;

namespace TORVATRA.Unity.Utils
{
    /// <summary>
    /// Quadratic easing driven by a per-frame stream: each tick gives the eased value for the time
    /// since subscription, from start to start + change over duration seconds, then completes.
    /// </summary>
    public static class EasingObservableExtensions
    {
        public static IObservable<float> QuadEaseIn<T>(this IObservable<T> ticks, float start, float change, float duration)
        {
            return Ease(ticks, duration, t => change * t * t + start);
        }

        public static IObservable<float> QuadEaseOut<T>(this IObservable<T> ticks, float start, float change, float duration)
        {
            return Ease(ticks, duration, t => -change * t * (t - 2f) + start);
        }

        public static IObservable<Vector2> QuadEaseIn<T>(this IObservable<T> ticks, Vector2 start, Vector2 change, float duration)
        {
            return Ease(ticks, duration, t => change * (t * t) + start);
        }

        public static IObservable<Vector2> QuadEaseOut<T>(this IObservable<T> ticks, Vector2 start, Vector2 change, float duration)
        {
            return Ease(ticks, duration, t => -change * (t * (t - 2f)) + start);
        }

        private static IObservable<TValue> Ease<T, TValue>(IObservable<T> ticks, float duration, Func<float, TValue> curve)
        {
            return Observable.Create<TValue>(observer =>
            {
                var begin = Time.time;
                IDisposable subscription = null;
                subscription = ticks.Subscribe(_ =>
                {
                    var t = duration <= 0f ? 1f : Mathf.Clamp01((Time.time - begin) / duration);
                    observer.OnNext(curve(t));
                    // The tick that reaches the end gives exactly the end value, then the easing ends.
                    if (t >= 1f)
                    {
                        observer.OnCompleted();
                        if (subscription != null) subscription.Dispose();
                    }
                }, observer.OnError, observer.OnCompleted);
                return subscription;
            });
        }
    }
}
