/*
 * Backs a sub-currency shop screen with two goods lists, summon tickets and items, each built by
 * its own ShopBuilder. Whenever a builder signals Update, it is rerun with only the sub currency
 * refreshed, unlike the main currency screen, which refreshes all currencies. It also exposes the
 * player's sub currency value and the toggle to select first.
 */
using System;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopSubCurrencyViewModel : IShopCurrencyViewModel
    {
        IShopCurrencyViewModel _shopCurrencyViewModelImplementation;

        readonly ShopBuilder _summonTicketBuilder;
        readonly ShopBuilder _itemBuilder;

        public ShopSubCurrencyViewModel(GoodsGroup summonTicketGroup, GoodsGroup itemGroup, int firstSelectToggleID)
        {
            FirstSelectToggleID = firstSelectToggleID;

            // Builder numbers 5 and 6 are passed through as given, for summon tickets and for
            // items.
            _summonTicketBuilder = new ShopBuilder(5, summonTicketGroup);
            // The empty Subscribe only activates the pipeline, so every Update leads to one
            // sub-currency refresh.
            _summonTicketBuilder.Update
                .SelectMany(_ => _summonTicketBuilder.WithRefleshCurrency(CurrencyType.SubCurrency).Reflesh())
                .Subscribe();

            _itemBuilder = new ShopBuilder(6, itemGroup);
            _itemBuilder.Update
                .SelectMany(_ => _itemBuilder.WithRefleshCurrency(CurrencyType.SubCurrency).Reflesh())
                .Subscribe();
        }

        public IObservable<ISlideListShopViewModel> SummonTicketList => _summonTicketBuilder.SlideListViewModel;
        public IObservable<ISlideListShopViewModel> ItemList => _itemBuilder.SlideListViewModel;
        /// <summary>
        /// Fixed icon type, matching the currency this screen refreshes and shows.
        /// </summary>
        public CurrencyType CurrencyIconType => CurrencyType.SubCurrency;
        /// <summary>
        /// Reads Value, not TotalAmount, as the main currency screen does.
        /// </summary>
        public IObservable<int> HaveCurrency => ConsumableCurrencyData.Instance.SubCurrency.Select(x => x.Value);
        public int FirstSelectToggleID { get; }
    }
}
