/*
 * Arena coin shop view model. It pairs two ShopBuilder lists, one for summon tickets on showcase 7
 * and one for items on showcase 8, and exposes the arena point balance and icon type. Whenever
 * either list's Update fires, that builder reloads the arena point balance and its own goods
 * together.
 */
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopArenaCoinViewModel : IShopCurrencyViewModel
    {
        public int FirstSelectToggleID { get; }

        readonly ShopBuilder _summonTicketBuilder;
        readonly ShopBuilder _itemBuilder;


        public ShopArenaCoinViewModel(GoodsGroup summonTicketGroup, GoodsGroup itemGroup, int firstSelectToggleID)
        {
            FirstSelectToggleID = firstSelectToggleID;

            // SelectMany starts a new refresh for each Update pulse. The subscriptions are kept
            // for the builder's lifetime and are not disposed here.
            _summonTicketBuilder = new ShopBuilder(7, summonTicketGroup);
            _summonTicketBuilder.Update.SelectMany(_ => _summonTicketBuilder.WithRefleshCurrency(CurrencyType.ArenaPoint).Reflesh())
                .Subscribe();

            _itemBuilder = new ShopBuilder(8, itemGroup);
            _itemBuilder.Update.SelectMany(_ => _itemBuilder.WithRefleshCurrency(CurrencyType.ArenaPoint).Reflesh())
                .Subscribe();
        }


        public IObservable<ISlideListShopViewModel> SummonTicketList
        {
            get
            {
                return _summonTicketBuilder.SlideListViewModel;
            }
        }

        public IObservable<ISlideListShopViewModel> ItemList
        {
            get
            {
                return _itemBuilder.SlideListViewModel;
            }
        }
        public CurrencyType CurrencyIconType => CurrencyType.ArenaPoint;
        /// <summary>
        /// Projects the arena point property to its plain numeric value, so the view gets a new int
        /// on each change.
        /// </summary>
        public IObservable<int> HaveCurrency => ConsumableCurrencyData.Instance.ArenaPoint.Select(x => x.Value);
    }
}
