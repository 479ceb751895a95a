/*
 * Confirmation popup for unlocking a limited quest, showing the event currency item given to Bind.
 * Nothing is loaded. BindLoadedModels wraps the stored item in an unlock popup view model and
 * binds it to the page's view, so Bind must be called first.
 */
using System.Collections;
using Program.Scripts.Domains.Event;
using UI.Scripts.Parts.LimitedQuest;
using UI.Scripts.PageViewModels.EventLimitedQuest;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class LimitedQuestOpenConfirmTransition : CommonSubPageTransition
    {
        EventItem _eventCurrencyItem;
        public LimitedQuestOpenConfirmTransition()
        {
            
        }

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<LimitedQuestUnlockPopupView>();
            var viewModel = new LimitedQuestUnlockPopupViewModel(_eventCurrencyItem);
            view.Bind(viewModel);
        }

        public void Bind(EventItem eventCurrencyItem)
        {
            _eventCurrencyItem = eventCurrencyItem;
        }
    }
}
