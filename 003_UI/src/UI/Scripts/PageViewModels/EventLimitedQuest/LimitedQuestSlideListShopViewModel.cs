/*
 * Wraps each goods item in a limited-quest shop entry; all entries share one event info and one
 * update observer. An empty goods list gives an empty ShopList.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageViewModels.Shop;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestSlideListShopViewModel : SlideListShopViewModel
    {
        public LimitedQuestSlideListShopViewModel
            (EventLimitedQuestInfo eventInfo, 
            List<Goods> goodsList, 
            IObserver<Unit> updateSubject)
        {
            // Cast is needed because a list of the concrete type cannot be assigned to a list of
            // the interface.
            ShopList = goodsList.Select(x => new LimitedQuestShopListViewModel(eventInfo, x, updateSubject))
                .Cast<IShopListViewModel>().ToList();
        }
    }
}
