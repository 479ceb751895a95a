/*
 * Builds the confirmation view for exchanging one selected ether into the other sizes of the same
 * mana type, and then submits the exchange. The constructor splits the group's ethers into the
 * selected one, shown through ItemListData, and the remaining ones. It turns each required amount
 * into an exchange count and exposes owned and required amounts for the first two remaining
 * ethers. OnClickChangeButton sends the selected ether, the remaining list and the counts to
 * EtherComponent and then refreshes gold. It signals success or failure, then fires the caller's
 * cancel subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Shop
{
    public class EtherExchangeConfirmViewModel : IEtherExchangeConfirmViewModel
    {
        private ShopEtherData _selectEtherData;
        private List<ShopEtherData> _transformEtherDatas = new List<ShopEtherData>();
        private List<int> _exchangeCount;
        private readonly Subject<Unit> _showSuccessChangePopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showFailureChangePopupSubject = new Subject<Unit>();

        public EtherExchangeConfirmViewModel(
            EtherSizeType selectEtherSizeType,
            ShopEtherDataGroup etherGroup,
            List<int> requireAmountList,
            List<int> dataList,
            Subject<Unit> cancel)
        {
            Cancel = cancel;
            // dataList is read by position: index 0 is owned gold, 1 is required gold and 2 is the
            // amount shown for the selected ether, so it needs at least three entries.
            HaveGold = dataList[0];
            RequireGold = dataList[1];
            var amountEther = dataList[2];
            const int firstEtherIndex = 0;
            const int secondEtherIndex = 1;
            var etherList = new List<ShopEtherData>();
            // This must run before the loop below, because it fills etherList and assigns
            // _selectEtherData, which the loop reads; if no ether in the group has the selected
            // size, _selectEtherData stays null.
            SetEtherData(selectEtherSizeType, etherGroup, amountEther, etherList);
            // True when either of the first two required amounts is zero, so only one target ether
            // is actually produced.
            OnlyOneEther = requireAmountList[firstEtherIndex] == 0 || requireAmountList[secondEtherIndex] == 0;

            _transformEtherDatas = etherList;
            _exchangeCount = new List<int>();
            // requireAmountList and etherList are matched by index, so etherList needs at least as
            // many entries as requireAmountList, and at least two for the reads further down.
            requireAmountList.Foreach((x, i) =>
            {
                var tmpEtherSizeType = etherList[i].EtherSizeType;
                //交換後のエーテルサイズが交換前のエーテルサイズより大きい場合の処理
                if (_selectEtherData.EtherSizeType < tmpEtherSizeType)
                {
                    // For a larger target size the required amount is used as the count unchanged.
                    _exchangeCount.Add(x);
                    return;
                }
                // For a smaller or equal target size the amount is divided by the rate using
                // integer division: an amount of 25 at a rate of 10 gives a count of 2, and the
                // remainder is dropped. A rate of 0 throws.
                var etherSizeRate = EtherChangeRete.Instance.CalculateEtherRate(_selectEtherData.EtherSizeType, tmpEtherSizeType);
                _exchangeCount.Add(x / etherSizeRate);
            });

            RequireFirstEther = requireAmountList[firstEtherIndex];
            RequireSecondEther = requireAmountList[secondEtherIndex];
            FirstEtherIconID = etherList[firstEtherIndex].ResourceID;
            HaveFirstEther = etherList[firstEtherIndex].HaveEther;
            SecondEtherIconID = etherList[secondEtherIndex].ResourceID;
            HaveSecondEther = etherList[secondEtherIndex].HaveEther;
            // When only the second ether is required, its values are copied into the First
            // properties so the view can show a single ether from them; the Second properties keep
            // their values.
            if (OnlyOneEther)
            {
                if (RequireFirstEther == 0)
                {
                    RequireFirstEther = requireAmountList[secondEtherIndex];
                    FirstEtherIconID = etherList[secondEtherIndex].ResourceID;
                    HaveFirstEther = etherList[secondEtherIndex].HaveEther;
                }
            }
        }

        /// <summary>
        /// Set only in SetEtherData, so it is null when the group has no ether of the selected
        /// size.
        /// </summary>
        public IItemListNodeGetViewModel ItemListData { get; private set; }
        public bool OnlyOneEther { get; }
        public string FirstEtherIconID { get; }
        public string SecondEtherIconID { get; }
        public int HaveFirstEther { get; }
        public int HaveSecondEther { get; }
        public int HaveGold { get; }
        public int RequireFirstEther { get; }
        public int RequireSecondEther { get; }
        public int RequireGold { get; }

        /// <summary>
        ///     交換ボタンを押した時にエーテルの交換を行う
        /// </summary>
        public void OnClickChangeButton()
        {
            var exchangeEther = new ExchangeEther(_selectEtherData, _transformEtherDatas, _exchangeCount);
            // The gold refresh starts only after TransformEther emits, and an error from either
            // step reaches the error handler. Both outcomes raise their popup signal before
            // Cancel, so the confirmation closes either way.
            EtherComponent.Instance().TransformEther(exchangeEther)
                .SelectMany(_ => ConsumableCurrencyData.Instance.RefleshGold())
                .Subscribe(_ =>
                {
                    _showSuccessChangePopupSubject.OnNext(Unit.Default);
                    Cancel.OnNext(Unit.Default);
                },
                    ex =>
                {
                    Debug.LogException(ex);
                    _showFailureChangePopupSubject.OnNext(Unit.Default);
                    Cancel.OnNext(Unit.Default);
                });
        }

        public IObservable<Unit> ShowSuccessChangePopup => _showSuccessChangePopupSubject;
        public IObservable<Unit> ShowFailureChangePopup => _showFailureChangePopupSubject;
        /// <summary>
        /// The subject comes from the caller, so emitting on it notifies whatever the caller has
        /// subscribed.
        /// </summary>
        private Subject<Unit> Cancel { get; }

        //交換したいエーテルのデータを取得
        private void SetEtherData(EtherSizeType selectEtherSizeType, ShopEtherDataGroup etherGroup, int amountEther, List<ShopEtherData> etherList)
        {
            // Ethers of another mana type are skipped. The selected size becomes _selectEtherData,
            // and every other size is appended to etherList in group order, which decides which
            // ether counts as first and second. If several ethers match the selected size, the
            // last one wins.
            etherGroup.EtherDatas.Foreach(x =>
            {
                //指定されたEtherじゃなかったらreturn
                if (x.ManaType != etherGroup.ManaType)
                    return;
                //指定されたサイズのEtherなら
                if (x.EtherSizeType == selectEtherSizeType)
                {
                    _selectEtherData = x;
                    ItemListData = new EtherListNodeGetViewModel(x, amountEther);
                    return;
                }
                etherList.Add(x);
            });
        }
    }
}
