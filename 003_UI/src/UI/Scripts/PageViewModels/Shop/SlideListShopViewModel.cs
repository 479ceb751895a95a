/*
 * Turns a goods list into per-item ShopListViewModel instances that share a showcase ID and an
 * observer for reporting purchases.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Shop;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class SlideListShopViewModel: ISlideListShopViewModel
    {
        public SlideListShopViewModel(List<Goods> goodsList, int showcaseID, IObserver<Unit> updateSubject)
        {
            // Keeps the input order, and an empty goodsList gives an empty ShopList. A null
            // goodsList throws from Select.
            ShopList = goodsList
                .Select(x => new ShopListViewModel(showcaseID, x, updateSubject))
                .Cast<IShopListViewModel>()
                .ToList();
        }

        /// <summary>
        /// Leaves ShopList null so a subclass can fill it through the protected setter.
        /// </summary>
        protected SlideListShopViewModel()
        {
        }

        public List<IShopListViewModel> ShopList { get; protected set; }
    }
}
