/*
 * Declares the equipment sale page. Sub-currency and gold gains, owned and maximum counts and the
 * sort name are reactive, along with a reactive collection of selected thumbnails. The full
 * thumbnail list is a plain List, so changes to it raise no notification. Button calls handle
 * sort, sort order, reset and sale.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment
{
    public  interface IEquipSaleViewModel
    {
        //入手量
        IReadOnlyReactiveProperty<int> AcquiredSubCurrencyAmount { get; }
        // ゴールドの取得量
        IReadOnlyReactiveProperty<int>AcquiredGoldAmount { get; }
        // 所持個数
        IReadOnlyReactiveProperty<int> HasCharacterCount { get; }
        // 所持最大個数
        IReadOnlyReactiveProperty<int> CanHaveMaxCharacterCount { get; }
        // ソートの種類
        IReadOnlyReactiveProperty<string> SortName { get; }
        // ヘッダー
        IHavePointHeaderAViewModel HavePointHeaderAViewModel { get; }
        // Node用のリスト
        List<ICommonEquipmentThumbnailViewModel> EquipThumbnailParameterList { get; }
        // 選択されたアイテム一覧
        IReadOnlyReactiveCollection<ICommonEquipmentThumbnailViewModel> SelectedEquipList { get; }
        // プラスボタン
        IPlusButtonViewModel PlusButtonViewModel { get; }
        IReadOnlyReactiveProperty<bool> HasNotice{ get; }
        void OnClickSortButton();

        void OnClickSortOrderToggle(SortOrder order);
        void OnClickResetButton();
        void OnClickSaleButton();
    }
}
