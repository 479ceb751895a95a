/*
 * Holds the equipment library's sort type, sort order and three filter selections (acquisition
 * state, rarity, main-effect type) and applies them to a content list. The private constructor
 * picks a sorter for the sort type and turns the three UI selections into domain filters joined in
 * one AndFilter. Instances come from Default, FromUiConditions or WithSortOrder, which differ only
 * in where their settings come from. Apply filters first, then sorts, then reverses for descending
 * order. Setters are private, but the selection dictionaries are shared by reference between an
 * instance and those derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Program.Scripts.Domains.Library;
using Program.Scripts.Domains.Library.Equipment;
using Program.Scripts.Domains.Library.Equipment.SortFilter.Sorter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Equipment;

namespace UI.Scripts.PageViewModels.Library
{
    public class EquipmentSortFilter
    {
        /// <summary>並び替え順序</summary>
        public SortOrder SortOrder { get; private set; }

        /// <summary>並び替え種類</summary>
        public EquipmentSortType SortType { get; private set; }

        /// <summary>適用有無</summary>
        public bool IsAlreadyApplied { get; private set; }

        /// <summary>取得状況の選択UI情報</summary>
        public Dictionary<AcquiredType, bool> AcquiredTypeSelection { get; private set; }

        /// <summary>装備ランク種別の選択UI情報</summary>
        public Dictionary<SortFilterGradeType, bool> FilterGradeSelection { get; private set; }

        /// <summary>メイン効果種別の選択UI情報</summary>
        public Dictionary<EquipMainEffectFilterType, bool> MainEffectFilterSelection { get; private set; }

        /// <summary>表示名</summary>
        public string Name => _sorter.Name;

        /// <summary>ソート・フィルタで指定された要素リストを返却する</summary>
        public IEnumerable<EquipmentLibraryContent> Apply(IEnumerable<EquipmentLibraryContent> allContentList)
        {
            // Where is deferred, so the filter runs only when the result is enumerated, and on
            // every enumeration.
            var filtered = allContentList.Where(content => _filter.IsSatisfiedBy(content));
            var sorted = _sorter.Sort(filtered);
            // The sorter's own order counts as ascending and is returned as it is.
            if (SortOrder.Equals(SortOrder.Ascending))
            {
                return sorted;
            }

            // Descending reverses the sorted sequence: if the sorter yields A, B, C, this yields
            // C, B, A. Reverse buffers the whole sequence when enumerated.
            return sorted.Reverse();
        }

        /// <summary>派生型を生成して返却</summary>
        public EquipmentSortFilter WithSortOrder(SortOrder sortOrder)
        {
            // The same dictionary instances are passed on, so the copy shares the exposed
            // selections; its filters are still built from new dictionaries inside the
            // constructor.
            return new EquipmentSortFilter(
                SortType,
                sortOrder,
                IsAlreadyApplied,
                AcquiredTypeSelection,
                FilterGradeSelection,
                MainEffectFilterSelection
            );
        }

        private EquipmentSortFilter(
            EquipmentSortType equipmentSortType,
            SortOrder sortOrder,
            bool isAlreadyApplied,
            Dictionary<AcquiredType, bool> acquiredTypeSelection,
            Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<EquipMainEffectFilterType, bool> mainEffectFilterSelection
        )
        {
            SortType = equipmentSortType;
            // GetSorter throws for a sort type outside its three cases, so such a filter cannot be
            // constructed at all.
            _sorter = GetSorter(equipmentSortType);
            SortOrder = sortOrder;
            IsAlreadyApplied = isAlreadyApplied;

            // Each filter factory copies its selection with ToDictionary and throws on an unknown
            // key, so a bad selection fails here, not later in Apply; editing a selection
            // dictionary after this point changes the exposed property but not the filter already
            // built.
            var criteria = new List<IEntityFilter<EquipmentLibraryContent>>
            {
                GetAcquiredFilter(acquiredTypeSelection),
                GetRarityFilter(filterGradeSelection),
                GetMainEffectTypeFilter(mainEffectFilterSelection)
            };

            _filter = new AndFilter<EquipmentLibraryContent>(criteria);
            AcquiredTypeSelection = acquiredTypeSelection;
            FilterGradeSelection = filterGradeSelection;
            MainEffectFilterSelection = mainEffectFilterSelection;
        }

        /// <summary>
        /// Starting state: Default sorter, descending order, not marked as applied, and every
        /// listed acquisition, grade and main-effect option set to true.
        /// </summary>
        public static EquipmentSortFilter Default()
        {
            return new EquipmentSortFilter(
                EquipmentSortType.Default,
                SortOrder.Descending,
                false,
                new Dictionary<AcquiredType, bool>
                {
                    { AcquiredType.Acquired, true },
                    { AcquiredType.Unacquired, true }
                },
                new Dictionary<SortFilterGradeType, bool>
                {
                    { SortFilterGradeType.Grade1, true },
                    { SortFilterGradeType.Grade2, true },
                    { SortFilterGradeType.Grade3, true },
                    { SortFilterGradeType.Grade4, true },
                    { SortFilterGradeType.Grade5, true }
                },
                new Dictionary<EquipMainEffectFilterType, bool>
                {
                    { EquipMainEffectFilterType.Hp, true },
                    { EquipMainEffectFilterType.Attack, true },
                    { EquipMainEffectFilterType.Defense, true },
                    { EquipMainEffectFilterType.Agility, true },
                }
            );
        }

        /// <summary>
        /// Identical to the constructor except IsAlreadyApplied is set to true; null dictionaries
        /// are not checked and fail in the ToDictionary calls.
        /// </summary>
        public static EquipmentSortFilter FromUiConditions(
            EquipmentSortType equipmentSortType,
            SortOrder sortOrder,
            Dictionary<AcquiredType, bool> acquiredTypeSelection,
            Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<EquipMainEffectFilterType, bool> mainEffectFilterSelection
        )
        {
            return new EquipmentSortFilter(
                equipmentSortType,
                sortOrder,
                true,
                acquiredTypeSelection,
                filterGradeSelection,
                mainEffectFilterSelection
            );
        }

        /// <summary>
        /// Maps each of the three known sort types to a new sorter instance; any other value throws
        /// InvalidOperationException.
        /// </summary>
        private static IEntitySorter<EquipmentLibraryContent> GetSorter(EquipmentSortType equipmentSortType)
        {
            switch (equipmentSortType)
            {
                case EquipmentSortType.Default:
                    return new DefaultSorter();
                case EquipmentSortType.Name:
                    return new NameSorter();
                case EquipmentSortType.MainEffect:
                    return new MainEffectSorter();

                default:
                    throw new InvalidOperationException($"不正なソートの種別が指定されました sortType = {equipmentSortType}");
            }
        }

        private static Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.RarityFilter GetRarityFilter(
            Dictionary<SortFilterGradeType, bool> filterGradeSelection
        )
        {
            // The key is cast directly, which keeps the underlying integer, so each grade maps to
            // the rarity type with the same numeric value.
            var rarityFilterSelection = filterGradeSelection.ToDictionary(pair => (Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.RarityFilterType)pair.Key,
                pair => pair.Value);
            return new Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.RarityFilter(rarityFilterSelection);
        }

        private static Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.AcquiredFilter GetAcquiredFilter(
            Dictionary<AcquiredType, bool> acquiredTypeSelection
        )
        {
            // Unlike the rarity cast, acquisition keys are mapped by name in a switch, and any
            // other key throws InvalidOperationException.
            var acquiredFilterSelection = acquiredTypeSelection.ToDictionary(
                pair =>
                {
                    switch (pair.Key)
                    {
                        case AcquiredType.Acquired:
                            return Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.AcquiredFilterType.Acquired;
                        case AcquiredType.Unacquired:
                            return Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.AcquiredFilterType.Unacquired;

                        default:
                            throw new InvalidOperationException($"不正な獲得状況が指定されました acriredType = {pair.Key}");
                    }
                },
                pair => pair.Value
            );
            return new Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.AcquiredFilter(acquiredFilterSelection);
        }

        private static Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.MainEffectTypeFilter GetMainEffectTypeFilter(
            Dictionary<EquipMainEffectFilterType, bool> mainEffectFilterSelection
        )
        {
            var mainEffectTypeFilterSelection = mainEffectFilterSelection.ToDictionary(
                pair =>
                {
                    switch (pair.Key)
                    {
                        case EquipMainEffectFilterType.Hp:
                            return EquipType.Hp;
                        case EquipMainEffectFilterType.Attack:
                            return EquipType.Attack;
                        case EquipMainEffectFilterType.Defense:
                            return EquipType.Defense;
                        case EquipMainEffectFilterType.Agility:
                            // The UI's Agility option selects equipment whose main effect type is
                            // Speed.
                            return EquipType.Speed;

                        default:
                            throw new InvalidOperationException($"不正なメイン効果の種別が指定されました type = {pair.Key}");
                    }
                },
                pair => pair.Value
            );
            return new Program.Scripts.Domains.Library.Equipment.SortFilter.Filter.MainEffectTypeFilter(mainEffectTypeFilterSelection);
        }

        /// <summary>
        /// Sorter and filter are fixed at construction and shared by every Apply call on this
        /// instance.
        /// </summary>
        private readonly IEntitySorter<EquipmentLibraryContent> _sorter;
        private readonly IEntityFilter<EquipmentLibraryContent> _filter;
    }
}
