/*
 * Shop entry for an event's limited-quest showcase. It reuses the generic shop list entry, keyed
 * by the event's showcase ID, but opens its own purchase confirmation, which also receives the
 * event info.
 */
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Shop;
using UI.Scripts.PageTransitions.EventLimitedQuest;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestShopListViewModel : ShopListViewModel
    {
        private EventLimitedQuestInfo _eventInfo;
        
        public LimitedQuestShopListViewModel(
            EventLimitedQuestInfo eventInfo, 
            Goods goods,
            IObserver<Unit> updateShopList) : base(
            eventInfo.ShowCaseID,
            goods, 
            updateShopList)
        {
            _eventInfo = eventInfo;
        }

        protected override void OpenPurchaseConfirmationPopup()
        {
            var transition
                = PopupController.Instance.GetTransition<LimitedQuestPurchaseConfirmationTransition>();
            // The goods and update observer kept by the base class are handed through unchanged,
            // together with the event info kept only by this class.
            transition.Bind(_eventInfo, _goods, _updateShopList);
            SingletonMonoBehaviour<TransitionController>.Instance
                .Transition(transition);
        }
    }
}
