/*
 * An unlock popup shows a key item as a large item-list node with an OK button.
 */
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Interfaces.EventLimitedQuest
{
    public interface ILimitedQuestUnlockPopupViewModel
    {
        IButtonViewModel OkButton { get; }
        IItemListNodeLargeViewModel KeyItem { get; }
    }
}
