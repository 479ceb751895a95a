/*
 * Holds the display values for exchanging between a given ether and a target size, and turns a
 * chosen count into the amount gained, the gold cost and the ether consumed. All three rates are
 * fetched once from EtherChangeRete in the constructor. Each call to UpdateExchangeCount
 * multiplies them by the count.
 */
using System;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    /// <summary>
    ///     [ * =>気をつける! ]
    ///     * etherDataがEtherSizeTypeを持っているのは数える対象になるからConsumeManaが取得されている。
    ///     etherDataから補充できるエーテルのサイズが現在のエーテルのサイズより小さいこともあり得るため。
    /// </summary>
    public class EtherExchangeViewModel : IEtherExchangeViewModel
    {
        private readonly Subject<int> _acquisitionCountSubject;
        private readonly Subject<int> _needGoldSubject;

        public EtherExchangeViewModel(ShopEtherData etherData, EtherSizeType tagesize, IObservable<Unit> cancelButton)
        {
            EtherName = etherData.Name;
            CommonItemThumbnailViewModel = new ShopEtherThumbnailViewModel(etherData, false);
            HavingEtherNumber = etherData.HaveEther;
            // This call and the next one use the same rate function with the two sizes swapped, so
            // one holds the rate in each direction.
            NeededEtherNumber = EtherChangeRete.Instance.CalculateEtherRate(tagesize, etherData.EtherSizeType);
            _amoutCount = EtherChangeRete.Instance.CalculateEtherRate(etherData.EtherSizeType, tagesize);
            _goldCount = EtherChangeRete.Instance.CalculateEtherRateGold(tagesize, etherData.EtherSizeType);
            ClickCancelButtton = cancelButton;
            _acquisitionCountSubject = new Subject<int>();
            _needGoldSubject = new Subject<int>();
        }

        public IObservable<int> AcquisitionCount => _acquisitionCountSubject;
        public IObservable<int> NeedGold => _needGoldSubject;
        public int ConsumeEtherAmount { get; private set; }
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        public string EtherName { get; }
        public int HavingEtherNumber { get; }
        public int NeededEtherNumber { get; }
        private int _amoutCount { get; }
        private int _goldCount { get; }

        /// <summary>
        ///     交換するエーテルの数を更新した時にPresenterから呼ばれる
        /// </summary>
        public void UpdateExchangeCount(int count)
        {
            // Values go out through plain subjects, so subscribers see only counts sent after they
            // subscribe, and nothing is emitted before the first call. With _amoutCount 10 and
            // count 3, AcquisitionCount emits 30.
            _acquisitionCountSubject.OnNext(_amoutCount * count);
            _needGoldSubject.OnNext(_goldCount * count);
            // Unlike the two counts above, this is a plain property and is not observable, so
            // readers must query it after an update.
            ConsumeEtherAmount = NeededEtherNumber * count;
        }
        public IObservable<Unit> ClickCancelButtton { get; }
    }
}
