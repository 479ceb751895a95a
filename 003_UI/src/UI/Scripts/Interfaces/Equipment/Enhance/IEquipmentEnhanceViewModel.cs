/*
 * Contract for an equipment enhancement screen. The view binds to reactive counts for held items,
 * acquired gold and sub-currency, and to the current sort label. It also binds lists of material
 * thumbnails and the chosen material equipment. Cost and material-experience tables are exposed as
 * plain lists. Sort, sort-order, reset and enhance taps come back through the four click methods.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Table;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment.Enhance
{
    public interface IEquipmentEnhanceViewModel
    {
        // 獲得SC数
        IReadOnlyReactiveProperty<int> AcquiredSubCurrencyAmount { get; }

        // 獲得ゴールド数
        IReadOnlyReactiveProperty<int> AcquiredGoldAmount { get; }

        // 現在の所持数
        IReadOnlyReactiveProperty<int> HasCharacterCount { get; }

        // 最大の所持数
        IReadOnlyReactiveProperty<int> CanHaveMaxCharacterCount { get; }

        // 現在選択中の並び替え方法
        IReadOnlyReactiveProperty<string> SortName { get; }

        /// <summary>
        /// The header view model itself sits in a reactive property, so the whole header object can
        /// be replaced and subscribers receive each new instance.
        /// </summary>
        IReadOnlyReactiveProperty<IHavePointHeaderAViewModel> HavePointHeaderAViewModel { get; }

        // 素材になるキャラクターを出す
        List<ICommonEquipmentThumbnailViewModel> EquipThumbnailParameterList { get; }

        // 強化元の装備
        EquipmentViewModel SelectedBaseEquipment { get; }

        /// <summary>
        /// The whole Equipments value is one reactive property, so changes are signalled per
        /// Equipments value rather than per item.
        /// </summary>
        IReadOnlyReactiveProperty<Equipments> HavingEquipments { get; }

        /// <summary>
        /// A read-only reactive collection, so views can observe each added or removed material
        /// while changes stay with the implementation.
        /// </summary>
        IReadOnlyReactiveCollection<EquipmentViewModel> SelectedMaterialEquipList { get; }

        IPlusButtonViewModel PlusButtonViewModel { get; }

        // 強化のコスト
        List<EquipmentEnhancementCostRow> CostTable { get; }

        /// <summary>
        /// Rows of experience that equipment yields as material. Like CostTable, this is a plain
        /// List, so changes after binding raise no notification.
        /// </summary>
        List<EquipmentExperienceAsMaterialRow> MaterialExpTable { get; }

        /// <summary>
        /// 並び替え選択画面に遷移するボタンにタッチしたときの処理
        /// </summary>
        void OnClickSortButton();

        /// <summary>
        /// 並び替えの順序のトグルボタンにタッチしたときの処理
        /// </summary>
        /// <param name="order"></param>
        void OnClickSortOrderToggle(SortOrder order);

        /// <summary>
        /// 素材選択のリセットボタンにタッチしたときの処理
        /// </summary>
        void OnClickResetButton();

        /// <summary>
        /// 強化実行ボタンにタッチしたときの処理
        /// </summary>
        void OnClickEnhanceButton();
    }
}
