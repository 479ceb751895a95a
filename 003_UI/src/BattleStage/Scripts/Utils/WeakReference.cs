/*
 * Wraps the non-generic System.WeakReference to give typed access to a target that the garbage
 * collector may reclaim at any time; trackResurrection is passed through unchanged.
 */
using System;

namespace BattleStage.Scripts.Utils
{
    public class WeakReference<T> where T : class
    {
        private WeakReference cahce;

        public WeakReference(T target, bool trackResurrection)
        {
            cahce = new WeakReference(target, trackResurrection);
        }

        public WeakReference(T target)
        {
            cahce = new WeakReference(target);
        }

        public void SetTarget(T target)
        {
            cahce.Target = target;
        }

        public T GetTarget()
        {
            return cahce.Target as T;
        }
        public bool TryGetTarget(out T target)
        {
            // Target is read once into a local so the null check and the cast see the same object;
            // a collected target gives false with target set to null.
            object value = cahce.Target;
            if (value == null)
            {
                target = null;
                return false;
            }
            else
            {
                target = value as T;
                return true;
            }
        }
    }
}
