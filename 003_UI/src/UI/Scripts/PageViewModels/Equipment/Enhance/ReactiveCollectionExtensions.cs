using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.PageViewModels.Equipment.Enhance
{
    public static class ReactiveCollectionExtensions
    {
        /// <summary>
        /// Removes each of the given items; subscribers see one remove event per item found.
        /// </summary>
        public static void BatchRemove<T>(this ReactiveCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Remove(item);
            }
        }
    }
}
