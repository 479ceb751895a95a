/*
 * A read-only collection of white-background item nodes for an item list.
 */
using System.Collections.ObjectModel;

namespace UI.Scripts.Interfaces.Item
{
    public interface IItemListBGWhiteViewModel
    {
        ReadOnlyCollection<IItemListNodeBGWhiteViewModel> ItemList { get; }
    }
}
