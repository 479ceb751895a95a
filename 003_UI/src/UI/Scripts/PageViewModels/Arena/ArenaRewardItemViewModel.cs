/*
 * Pairs an item thumbnail view model with an amount to form one reward line; both are fixed at
 * construction.
 */
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaRewardItemViewModel : IArenaRewardItem
    {
        public ArenaRewardItemViewModel(ICommonItemThumbnailViewModel itemThumbnailViewModel
            , int amount)
        {
            ItemThumbnailViewModel = itemThumbnailViewModel;
            Amount = amount;
        }
        
        public ICommonItemThumbnailViewModel ItemThumbnailViewModel { get; private set; }
        public int Amount { get; private set; }
    }
}
