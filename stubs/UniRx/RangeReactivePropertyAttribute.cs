// Stand-in for UniRx: RangeReactivePropertyAttribute, the inspector range of a serialized
// numeric ReactiveProperty (it holds the bounds; nothing clamps at run time).
using System;
using UnityEngine;

namespace UniRx
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class RangeReactivePropertyAttribute : PropertyAttribute
    {
        public RangeReactivePropertyAttribute(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public float Min { get; private set; }

        public float Max { get; private set; }
    }
}
