/*
 * Drives the AP shortage dialog. Held, maximum and needed AP come as int streams, next to two item
 * nodes. OnClickUseButton runs the command for the given RecoveryType. ShowPopup emits a list of
 * ints when a type's recovery points are used up. OnClickShopButton opens the shop, which is
 * closed again when this screen closes. OnClickApRecoveryConfirmButton takes the confirm press.
 */
using System.Collections.Generic;
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IApShortageViewModel
    {
        public IObservable<int> HaveAPOfUser { get; }
        public IObservable<int> MaxAPOfUser { get; }
        public IObservable<int> NeedAP { get; }
        public IObservable<Item.IItemListNodeLargeViewModel> ItemNeedFirst { get; }
        public IObservable<Item.IItemListNodeLargeViewModel> ItemNeedSecond { get; }
        /// <summary>
        /// 各リカバリータイプを選択したときの関数。指定タイプのCommandを実行させる。
        /// </summary>
        /// <param name="type">動作させたいRecoveryType。</param>
        public void OnClickUseButton(RecoveryType type);
        /// <summary>
        /// 引数の情報を必要とするタイプの回復ポイントを使い切っている場合は通知を行使する。
        /// </summary>
        
        public IObservable<List<int>> ShowPopup { get; }
        /// <summary>
        /// ショップを開く関数。閉じる処理はこの画面が閉じられたタイミングでよぶ
        /// </summary>
        public void OnClickShopButton();
        public void OnClickApRecoveryConfirmButton();
    }
}
