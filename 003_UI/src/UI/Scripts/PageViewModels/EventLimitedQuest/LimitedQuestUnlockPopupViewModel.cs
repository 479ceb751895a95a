/*
 * Backs the popup that spends a limited-quest key. It shows the key item and gives the OK button a
 * stream that uses the key under a short loading transition and then closes the popup.
 */
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions.Loading;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestUnlockPopupViewModel : ILimitedQuestUnlockPopupViewModel
    {
        public IButtonViewModel OkButton { get; private set; }
        public IItemListNodeLargeViewModel KeyItem { get; private set; }

        public LimitedQuestUnlockPopupViewModel(EventItem eventItem)
        {
            KeyItem = new ItemListNodeLargeViewModel(eventItem);
            // This only builds the chain; the key is used when the button subscribes to it. The
            // popup closes only after UseLimitedQuestKey produces a value.
            OkButton = new ButtonViewModel(
                Observable.Return(EventLimitedQuestComponent.Instance)
                    .DoWithShortLoadingTransition(limitedQuestComponent => limitedQuestComponent.UseLimitedQuestKey())
                    .Do(_ => PopupController.Instance.CloseStartAsCoroutine()),
                true, true);
        }
    }
}
