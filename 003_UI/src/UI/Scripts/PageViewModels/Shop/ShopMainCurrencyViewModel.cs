/*
 * Backs a main-currency shop screen with two goods lists, each built by its own ShopBuilder, plus
 * the player's main currency total. Whenever a builder signals Update, the same builder is rerun
 * with all currencies refreshed. The view reads each builder's SlideListViewModel stream and the
 * FirstSelectToggleID passed in.
 */
using System;
using System.Linq;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Shop;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopMainCurrencyViewModel : IShopMainCurrencyViewModel
    {
        readonly ShopBuilder _discountBuilder;
        readonly ShopBuilder _itemBuilder;

        public ShopMainCurrencyViewModel(GoodsGroup goodsGroup, GoodsGroup itemGroup, int firstSelectToggleID)
        {
            FirstSelectToggleID = firstSelectToggleID;

            // The discount list is built from goodsGroup with builder number 1, and the item list
            // from itemGroup with number 3; the numbers are passed through as given.
            _discountBuilder = new ShopBuilder(1, goodsGroup);
            // SelectMany starts the refresh chain only after an Update arrives. The empty
            // Subscribe exists only to activate the pipeline, so results are not read here.
            _discountBuilder.Update
                .SelectMany(_ => _discountBuilder.WithRefleshAllCurrency().Reflesh())
                .Subscribe();

            _itemBuilder = new ShopBuilder(3, itemGroup);
            _itemBuilder.Update
                .SelectMany(_ => _itemBuilder.WithRefleshAllCurrency().Reflesh())
                .Subscribe();
        }

        public IObservable<ISlideListShopViewModel> SlideListShopList => _discountBuilder.SlideListViewModel;
        public IObservable<ISlideListShopViewModel> ItemShopList => _itemBuilder.SlideListViewModel;
        /// <summary>
        /// Maps each main currency emission to its TotalAmount rather than a single balance field.
        /// </summary>
        public IObservable<int> HaveMainCurrency => ConsumableCurrencyData.Instance.MainCurrency.Select(x => x.TotalAmount);
        public int FirstSelectToggleID { get; }
    }
}
