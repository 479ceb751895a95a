/*
 * Builds the view model for the ether list. Each ShopEtherData is wrapped in a touchable thumbnail
 * and exposed as the item list. Taps on the thumbnails are merged into one stream. A tap gathers
 * every current entry with the same mana type into a ShopEtherDataGroup and publishes a new
 * exchange view model. That view model shares _updateList, and each signal on _updateList reloads
 * the ether data from EtherComponent.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopEtherExchangeListViewModel : IShopEtherExchangeListViewModel
    {
        /// <summary>
        /// Holds the latest ether entries, and the tap handler reads it to build groups. After a
        /// reload, later taps group the refreshed amounts.
        /// </summary>
        private readonly ReactiveProperty<List<ShopEtherData>> _etherDataList;

        private readonly ReactiveProperty<List<ICommonItemThumbnailViewModel>> _itemList;

        /// <summary>
        /// Given to every exchange view model created here, which lets those view models ask this
        /// list to reload.
        /// </summary>
        private readonly Subject<Unit> _updateList;

        private readonly Subject<IShopEtherExchangeViewModel> _selectEtherDataSubject = new Subject<IShopEtherExchangeViewModel>();

        public ShopEtherExchangeListViewModel(List<ShopEtherData> shopEtherList)
        {
            var etherListData = new List<ShopEtherThumbnailViewModel>();
            shopEtherList.Foreach(x => etherListData.Add(new ShopEtherThumbnailViewModel(x, true)));

            _etherDataList = new ReactiveProperty<List<ShopEtherData>>();
            _etherDataList.Value = shopEtherList;
            _itemList = new ReactiveProperty<List<ICommonItemThumbnailViewModel>>();
            // The thumbnails are cast to the common item interface so the view can treat them as
            // generic item thumbnails.
            _itemList.Value = new List<ICommonItemThumbnailViewModel>(etherListData.Cast<ICommonItemThumbnailViewModel>());

            _updateList = new Subject<Unit>();

            // タッチされたときの処理
            Observable.Merge((etherListData.Select(x => x.OnSelectEtherAsObservable)))
                .Subscribe(data =>
                    {
                        var groupList = new List<ShopEtherData>();
                        // For example, tapping one fire-type entry collects every entry whose
                        // ManaType is fire, the tapped entry included.
                        _etherDataList.Value.Where(x => data.ManaType == x.ManaType)
                            .Foreach(x => groupList.Add(x));
                        var dataGroup = new ShopEtherDataGroup(data.ManaType, groupList);
                        // The tapped size is passed along so the exchange view model can pick it
                        // out of the group as its source.
                        _selectEtherDataSubject.OnNext(new ShopEtherExchangeViewModel(data.EtherSizeType, dataGroup, _updateList));
                    }
                );

            UpdateList.Subscribe(_ =>
            {
                // Fetches the list again from the server component, and the result replaces
                // _etherDataList.
                EtherComponent.Instance().GetList().Subscribe(x =>
                {
                    var element = new List<ShopEtherThumbnailViewModel>();
                    x.Foreach(data => element.Add(new ShopEtherThumbnailViewModel(data, true)));
                    _etherDataList.Value = x;
                });
            });
        }

        public IObservable<List<ICommonItemThumbnailViewModel>> EtherList => _itemList;
        public IObservable<IShopEtherExchangeViewModel> SelectEtherData => _selectEtherDataSubject;

        /// <summary>
        /// Exposes the shared update subject as an observable, which the constructor subscribes to
        /// for reloading.
        /// </summary>
        public IObservable<Unit> UpdateList => _updateList;
    }
}
