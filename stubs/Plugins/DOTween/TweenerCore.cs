// Stand-in for the DOTween plug-in (namespace DG.Tweening.Core): a tweener of one value through a
// getter and setter, from the value it reads at its start to the end value, by a plug-in that knows
// how to blend that kind of value.
using DG.Tweening.Core.Enums;

namespace DG.Tweening.Core
{
    internal abstract class TweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        // The start value as the plug-in blends it, read from the current value.
        public abstract T2 ConvertToStart(TweenerCore<T1, T2, TPlugOptions> t, T1 current);

        public abstract T2 Add(T2 a, T2 b);

        // Writes the value for the eased ratio (0..1) through the setter.
        public abstract void Evaluate(TweenerCore<T1, T2, TPlugOptions> t, float easedRatio);
    }

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue;
        public T2 endValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;

        internal float duration;
        private readonly TweenPlugin<T1, T2, TPlugOptions> _plugin;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            TweenPlugin<T1, T2, TPlugOptions> plugin)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0f ? 0f : duration;
            _plugin = plugin;
        }

        internal override float BaseDuration
        {
            get { return duration; }
        }

        internal override void Startup()
        {
            startValue = _plugin.ConvertToStart(this, getter());
            if (isRelative)
            {
                endValue = _plugin.Add(startValue, endValue);
            }
        }

        internal override void ApplyAt(float loopTime, bool forward, UpdateMode mode, bool nestedCallbacks)
        {
            float ratio = duration <= 0f ? (loopTime > 0f || isComplete || elapsed >= FullDuration ? 1f : 0f) : loopTime / duration;
            _plugin.Evaluate(this, Eased(ratio));
        }
    }
}
