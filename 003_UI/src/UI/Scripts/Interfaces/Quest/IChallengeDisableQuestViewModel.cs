/*
 * Shown when a quest cannot be challenged: a large item node, plus yes and shop button handlers.
 */
using UI.Scripts.Interfaces.Item;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IChallengeDisableQuestViewModel
    {
        IItemListNodeLargeViewModel ItemListNodeLargeViewModel { get; }
        void OnClickYesButton();
        void OnClickShopButton();
    }
}
