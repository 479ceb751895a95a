/*
 * Streams the list of ether thumbnails and the exchange data for the chosen ether.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopEtherExchangeListViewModel
    {
        public IObservable<List<ICommonItemThumbnailViewModel>> EtherList { get; }

        public IObservable<IShopEtherExchangeViewModel> SelectEtherData { get; }
    }
}
