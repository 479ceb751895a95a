/*
 * Builds the purchase confirmation for an event-limited quest shop item by handing the event's
 * showcase ID, the goods and the shop-list refresh observer to the base, then setting the held
 * amount from the event currency and the required amount from the goods' trade item.
 */
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Shop;
using UI.Scripts.PageViewModels.Shop;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestPurchaseConfirmationViewModel : PurchaseConfirmationViewModel
    {
        public LimitedQuestPurchaseConfirmationViewModel(EventLimitedQuestInfo eventInfo, Goods goods, IObserver<Unit> updateShopList) : base(eventInfo.ShowCaseID, goods, updateShopList)
        {
            HaveCurrencyCount = eventInfo.EventCurrency.Amount;
            RequireCurrencyCount = goods.Currency.TradeItem.Amount;
        }
    }
}
