/*
 * Scroll item callbacks: OnUpdateItem gets an int together with the item's GameObject, and
 * OnPostSetupItems takes no arguments.
 */
using UnityEngine;

namespace UI.Scripts.Common.InfiniteScroll
{
    public interface IInfiniteScrollSetup
    {
        void OnUpdateItem(int itemCount, GameObject obj);

        void OnPostSetupItems();
    }
}
