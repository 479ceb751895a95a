/*
 * A counter that never goes negative: Increase adds one, Decrease subtracts one but stops at zero,
 * and Referenced is true while the count is above zero.
 */
using UnityEngine;

namespace UI.Scripts.Common
{
    public class ReferenceCounter
    {
        public ReferenceCounter()
        {
            Count = 0;
        }

        public int Count { get; private set; }

        public bool Referenced => Count > 0;

        public void Increase()
        {
            Count++;
        }

        public void Decrease()
        {
            Count = Mathf.Max(Count - 1, 0);
        }
    }
}
