/*
 * Visits list items and removes each one after its action runs, looping over a ToList snapshot so
 * the list can shrink during the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleStage.Scripts.Utils
{
    public static class ListExtensions
    {
        public static void ForeachAndRemove<T>(this IList<T> list, Action<T> action) {
            var cloned = list.ToList();
            foreach ( var t in cloned ) {
                action( t );
                // Remove deletes the first equal element, so a value listed twice loses one copy
                // per visit. If the action throws, that item and all later ones stay in the list.
                list.Remove( t );
            }
        }

        public static void ForeachAndRemove<T>(this IList<T> list, Action<T, int> action) {
            var cloned = list.ToList();
            int i = 0;
            foreach ( var t in cloned ) {
                action( t, i++ );
                list.Remove( t );
            }
        }

        public static void ForeachAndRemove<T>(this IList<T> list, Func<T, bool> selector, Action<T> action) {
            var cloned = list.ToList();
            foreach ( var t in cloned ) {
                if ( !selector( t ) ) continue;
                action( t );
                list.Remove( t );
            }
        }

        /// <summary>
        /// The index counts only selected items, so the first match gets 0 even if earlier items
        /// were skipped.
        /// </summary>
        public static void ForeachAndRemove<T>(this IList<T> list, Func<T, bool> selector, Action<T, int> action) {
            var cloned = list.ToList();
            var i      = 0;
            foreach ( var t in cloned ) 
            {
                if ( !selector( t ) ) continue;
                action( t, i++ );
                list.Remove( t );
            }
        }

        /// <summary>
        /// This is an iterator, so nothing is removed until the result is enumerated, and stopping
        /// early leaves later matches in the list.
        /// </summary>
        public static IEnumerable<T> RemoveAllAndGet<T>(this IList<T> list, Func<T, bool> selector) 
        {
            var work = list.ToList();
            foreach (var t in work)
            {
                if (!selector(t)) continue;
                list.Remove(t);
                yield return t;
            }
        }
    }
}
