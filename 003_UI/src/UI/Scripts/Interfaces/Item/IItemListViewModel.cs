/*
 * A read-only collection of large item nodes for an item list.
 */
using System.Collections.ObjectModel;

namespace UI.Scripts.Interfaces.Item
{
    public interface IItemListViewModel
    {
        ReadOnlyCollection<IItemListNodeLargeViewModel> ItemList { get; }
    }
}
