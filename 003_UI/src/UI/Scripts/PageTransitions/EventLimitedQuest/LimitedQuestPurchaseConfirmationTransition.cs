/*
 * Turns the purchase confirmation transition into one for limited-quest goods. Its view model is
 * built from the event info, the chosen goods and an observer that is told to refresh the shop
 * list.
 */
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Page;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.PageViewModels.EventLimitedQuest;
using UniRx;

namespace UI.Scripts.PageTransitions.EventLimitedQuest
{
    using Unit = UniRx.Unit;
    public class LimitedQuestPurchaseConfirmationTransition : PurchaseConfirmationTransition
    {
        public void Bind(EventLimitedQuestInfo eventInfo, Goods selectedGoods, IObserver<Unit> updateShopList)
        {
            _viewModel = new LimitedQuestPurchaseConfirmationViewModel(eventInfo, selectedGoods, updateShopList);
        }
    }
}
