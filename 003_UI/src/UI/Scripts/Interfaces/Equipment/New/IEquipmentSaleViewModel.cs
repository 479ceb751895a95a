/*
 * Contract for an equipment sale screen in which every display value is a UniRx observable: held
 * and maximum counts, gold to be acquired, the selectable card list, the confirmation thumbnails
 * and the sort label. SelectAnyEquipment reports whether anything is chosen. Sort, reset,
 * determination, cancel and sale taps return through the click methods.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment.New
{
    public interface IEquipmentSaleViewModel
    {
        IPlusButtonViewModel PlusButtonViewModel { get; }
        ICategoryPlateViewModel CategoryPlateViewModel { get; }
        IObservable<int> HavingEquipmentCount { get; }
        IObservable<int> MaxEquipmentCount { get; }
        IObservable<int> AcquiredGoldAmount { get; }
        /// <summary>
        /// Each emission is a whole List, not an item-level change.
        /// </summary>
        IObservable<List<ICommonEquipmentStatusViewModel>> EquipmentThumbnailList { get; }
        IObservable<List<ICommonEquipmentThumbnailViewModel>> SaleConfirmThumbnailList { get; }
        IObservable<string> SortName { get; }
        
        public void OnClickSortButton();

        public void OnClickSortOrderToggle(SortOrder order);
        
        IObservable<bool> SelectAnyEquipment { get; }
        
        /// <summary>
        /// 素材選択のリセットボタンにタッチしたときの処理
        /// </summary>
        public void OnClickResetButton();

        /// <summary>
        /// 選択したものを決定した時の処理
        /// </summary>
        void OnClickDetermination();
        
        /// <summary>
        /// キャンセルボタンを押した時の処理
        /// </summary>
        void OnClickCancelButton();
        
        /// <summary>
        /// 相場を確認して売るか、売ると表示するボタン
        /// </summary>
        void OnClickSaleButton();
    }
}
