/*
 * Contract for a screen that lists character thumbnails and tracks the tapped character node. The
 * tapped node, thumbnail list, header, sort label and maximum frame count are read-only reactive
 * properties. Taps on the sort button, the sort-order toggle, a thumbnail or its detail button
 * arrive through the click methods, each of which takes the CharacterListNodeViewModel concerned.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment.Set
{
    public interface IEquipmentSetViewModel
    {
        // キャラクター一覧取得
        IReadOnlyReactiveProperty<CharacterListNodeViewModel> TapBaseCharacterViewModel { get; }

        // キャラクターサムネイル全一覧
        IReadOnlyReactiveProperty<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList { get; }

        // 所持件数系統共通パーツR
        IReadOnlyReactiveProperty<IHavePointHeaderAViewModel> HavePointHeaderAViewModel { get; }

        // 枠追加ボタンA
        IPlusButtonViewModel PlusButtonViewModel { get; }

        // 現在選択中の並び替え方法
        IReadOnlyReactiveProperty<string> SortName { get; }

        // 現在の所持数
        int HavingCharacter { get; }

        // 所持キャラクター数「〇〇/ThumbnailParameter.Count」
        IReadOnlyReactiveProperty<int> MaxCharacterFrameCount { get; }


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
        /// サムネイルにタッチしたときの処理
        /// </summary>
        /// <param name="viewModel"></param>
        void OnClickThumbnail(CharacterListNodeViewModel viewModel);

        /// <summary>
        /// キャラクター詳細遷移ボタンにタッチしたときの処理
        /// </summary>
        /// <param name="viewModel"></param>
        void OnClickCharacterDetailButton(CharacterListNodeViewModel viewModel);
    }
}
