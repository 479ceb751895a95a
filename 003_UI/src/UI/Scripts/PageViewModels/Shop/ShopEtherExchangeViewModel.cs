/*
 * Drives the exchange screen for one chosen ether size within a mana-type group. The chosen entry
 * is the source, and every other size in the group becomes an EtherExchangeViewModel. Their
 * acquisition counts and gold costs are combined and summed into running totals. The exchange
 * button either signals ShowPopup when gold is short or opens a confirmation page. One cancel
 * subject is shared with the child view models and the confirmation view model, and every cancel
 * is forwarded to the list's updateList so the list reloads.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopEtherExchangeViewModel : IShopEtherExchangeViewModel
    {
        private readonly ShopEtherData _etherData;
        private readonly ShopEtherDataGroup _etherGroup;
        private readonly ReactiveProperty<IShopEtherExchangeViewModel> _shopEtherEx = new ReactiveProperty<IShopEtherExchangeViewModel>();
        private readonly Subject<ICommonItemThumbnailViewModel> _selectEtherDataSubject = new Subject<ICommonItemThumbnailViewModel>();
        /// <summary>
        /// Sum of every child's AcquisitionCount, updated whenever any child changes.
        /// </summary>
        private readonly ReactiveProperty<int> _acquisitionSubject = new ReactiveProperty<int>();
        private readonly Subject<Unit> _clickCancelButtonSubject;
        /// <summary>
        /// Mirrors the player's current gold from ConsumableCurrencyData so HaveGold can be read
        /// synchronously.
        /// </summary>
        private readonly ReactiveProperty<int> _haveGold = new ReactiveProperty<int>();
        /// <summary>
        /// Sum of every child's NeedGold, which the exchange button compares against held gold.
        /// </summary>
        private readonly ReactiveProperty<int> _requireGoldSubject = new ReactiveProperty<int>();
        private readonly Subject<Unit> _showPopupSubject = new Subject<Unit>();

        private const int SHOP_GOLD_TOGGLE = 2;

        public ShopEtherExchangeViewModel(EtherSizeType selectSizeType, ShopEtherDataGroup dataGroup, Subject<Unit> updateList)
        {
            _clickCancelButtonSubject = new Subject<Unit>();
            // First throws if the group has no entry of the chosen size, so the group must contain
            // it.
            _etherData = dataGroup.EtherDatas.First(x => x.EtherSizeType == selectSizeType);
            _etherGroup = dataGroup;
            // For example, with sizes S, M and L in the group and M chosen, two child view models
            // are made, one for S and one for L.
            _etherExchangeData = dataGroup.EtherDatas
                .Where(x => x.EtherSizeType != selectSizeType)
                .Select(x => new EtherExchangeViewModel(x, selectSizeType, _clickCancelButtonSubject))
                .ToList();

            ManaType = dataGroup.ManaType;
            HaveEther = _etherData.HaveEther;

            ConsumableCurrencyData.Instance.Gold.Subscribe(x => _haveGold.Value = x.Value);
            // The source thumbnail is built as non-touchable, so it is shown only and not used to
            // pick again.
            SelectData = new ShopEtherThumbnailViewModel(
                dataGroup.EtherDatas.First(x => x.EtherSizeType == selectSizeType),
                false
            );

            _shopEtherEx.Where(x => x != null).Subscribe(data => { _selectEtherDataSubject.OnNext(data.SelectData); });
            EtherName = _etherData.Name;

            // Each cancel, whether it comes from this page, a child or the confirmation page, asks
            // the list view model to reload its data.
            ClickCancel.Subscribe(_ => { updateList.OnNext(Unit.Default); });

            // CombineLatest emits only after every child has emitted at least once, and then the
            // latest values are summed, so counts of 3 and 5 give 8.
            _etherExchangeData
                .Select(x => x.AcquisitionCount)
                .CombineLatest()
                .Subscribe(x => _acquisitionSubject.Value = x.Sum());

            _etherExchangeData
                .Select(x => x.NeedGold)
                .CombineLatest()
                .Subscribe(x => _requireGoldSubject.Value = x.Sum());
        }

        /// <summary>
        /// Evaluated lazily on each read, and the call to ToList in OnClickExchangeButton takes a
        /// snapshot at click time.
        /// </summary>
        private IEnumerable<int> ConsumeEtherAmountList => _etherExchangeData.Select(x => x.ConsumeEtherAmount);

        public ManaType ManaType { get; }
        public string EtherName { get; }
        public ICommonItemThumbnailViewModel SelectData { get; }
        /// <summary>
        /// Builds a new list on every read.
        /// </summary>
        public List<IEtherExchangeViewModel> EtherExchangeData => _etherExchangeData.Cast<IEtherExchangeViewModel>().ToList();
        private List<EtherExchangeViewModel> _etherExchangeData { get; }
        public IObservable<int> Acquisition => _acquisitionSubject;
        public int HaveEther { get; }
        public int HaveGold => _haveGold.Value;
        public IObservable<int> HaveGoldObservable => _haveGold;
        public IObservable<int> RequireGold => _requireGoldSubject;

        public void OnClickExchangeButton()
        {
            // The check is a strict less-than, so having exactly the required gold, such as 100
            // against 100, goes on to the confirmation page.
            if (HaveGold < _requireGoldSubject.Value)
            {
                _showPopupSubject.OnNext(Unit.Default);
                return;
            }

            var transition = PopupController.Instance.GetTransition<EtherExchangeConfirmTransition>();
            // The order of the list matters: index 0 is held gold, 1 is required gold and 2 is
            // total acquisition.
            var goldData = new List<int>();
            goldData.Add(HaveGold);
            goldData.Add(_requireGoldSubject.Value);
            goldData.Add(_acquisitionSubject.Value);
            // The shared cancel subject is passed on so that cancelling on the confirmation page
            // also triggers the list reload.
            var viewModel = new EtherExchangeConfirmViewModel(_etherData.EtherSizeType, _etherGroup, ConsumeEtherAmountList.ToList(), goldData, _clickCancelButtonSubject);
            transition.Bind(viewModel);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        public void OnClickCancelButton()
        {
            _clickCancelButtonSubject.OnNext(Unit.Default);
        }

        public IObservable<Unit> ClickCancel => _clickCancelButtonSubject;

        public IObservable<Unit> ShowPopup => _showPopupSubject;
    }
}
