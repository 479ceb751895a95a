/*
 * Exchange screen for one ether, keyed by ManaType. It holds the selected item, the list of
 * exchanges, the held ether and the starting gold. Gold after changes and the required gold arrive
 * as streams. OnClickExchangeButton and OnClickCancelButton take the two presses, and ClickCancel
 * and ShowPopup emit Unit for the view to react to.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopEtherExchangeViewModel
    {
        public ManaType ManaType { get; }
        public string EtherName { get; }
        /// <summary>
        /// 現在選択しているアイテム
        /// </summary>
        public ICommonItemThumbnailViewModel SelectData { get; }
        /// <summary>
        /// このエーテルの交換一覧
        /// </summary>
        public List<IEtherExchangeViewModel> EtherExchangeData { get; }
        public IObservable<int> Acquisition { get; }
        /// <summary>
        /// エーテルの所持数
        /// </summary>
        public int HaveEther { get; }
        /// <summary>
        /// 初期のゴールド所持数
        /// </summary>
        public int HaveGold { get; }
        /// <summary>
        /// 変更されたゴールド所持数
        /// </summary>
        public IObservable<int> HaveGoldObservable { get; }
        /// <summary>
        /// 必要ゴールド数
        /// </summary>
        public IObservable<int> RequireGold { get; }
        public void OnClickExchangeButton();
        public void OnClickCancelButton();
        public IObservable<Unit> ClickCancel { get; }
        public IObservable<Unit> ShowPopup { get; }
    }
}
