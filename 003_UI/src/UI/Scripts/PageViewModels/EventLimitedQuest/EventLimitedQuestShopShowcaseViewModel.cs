/*
 * Feeds an event shop showcase from two sources, the event quest info and the showcase's goods
 * list, and caches the latest value of each in a field. Watch rebuilds the currency item and the
 * item list from those fields once both are set. Refresh runs the base refresh and the event
 * component refresh together and completes when both have.
 */
using System.Collections.Generic;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.PageViewModels.Shop;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class EventLimitedQuestShopShowcaseViewModel : ShopShowcaseViewModel, IShopShowcaseViewModel
    {
        private ID _eventID;
        private EventLimitedQuestInfo _eventInfo;
        private List<Goods> _goods;
        
        public EventLimitedQuestShopShowcaseViewModel(
            int showcaseID,
            ID eventID)
            : base(showcaseID)
        {
            _eventID = eventID;
        }

        private IObservable<Unit> WatchEventInfo()
        {
            return EventLimitedQuestComponent.Instance.
                WatchEventLimitedQuestInfo(_eventID)
                .Do(eventInfo => _eventInfo = eventInfo)
                .AsUnitObservable();
        }
        
        private IObservable<Unit> WatchGoods()
        {
            return GoodsComponent
                .GetInstance()
                .WatchGoodsList(_showcaseID)
                .Do(goodsGroup => _goods = goodsGroup.GoodsList)
                .AsUnitObservable();
        }
        
        public virtual IObservable<IShopShowcaseViewModel> Watch()
        {
            // Buffer emits when two signals arrive or one second passes, whichever comes first.
            // Empty windows are dropped, and Update waits until both caches are filled. For
            // example, info at 0s and goods at 0.3s give one buffer of two at 0.3s and a single
            // Update. Info alone yields a buffer of one after a second, which the _goods check
            // then drops.
            return WatchEventInfo()
                .Merge(WatchGoods())
                .Buffer(System.TimeSpan.FromSeconds(1.0f), 2)
                .Where(buffer => buffer.Count > 0)
                .Where(_ => _eventInfo != null)
                .Where(_ => _goods != null)
                .Select(_ => Update());
        }
        
        private IShopShowcaseViewModel Update()
        {
            CurrencyItem = new ItemViewModel(_eventInfo.EventCurrency, true);
            // The base class's _onBuySubject is passed in so purchases made from the list reach
            // the base showcase logic.
            Items = new LimitedQuestSlideListShopViewModel(_eventInfo, _goods, _onBuySubject);
            
            return base.UpdateExclamationIcon(this);
        }

        protected override IObservable<Unit> Refresh()
        {
            return Observable.WhenAll(
                    base.Refresh(),
                    EventLimitedQuestComponent.Instance.Refresh());
        }
    }
}
