/*
 * Holds one immutable sort-and-filter choice for the character library: a sort type, an order, and
 * four selection dictionaries for acquired state, grade, element and unit type. The private
 * constructor turns the sort type into a sorter and each dictionary into a domain filter keyed by
 * the matching domain enum, then joins the filters. Apply filters, sorts, and reverses for
 * descending order. New instances come only from Default, FromUiConditions or WithSortOrder, so a
 * change means replacing the instance, which is what the view model does by pushing onto its
 * stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Library;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Domains.Library.Character.SortFilter.Filter;
using Program.Scripts.Domains.Library.Character.SortFilter.Sorter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace UI.Scripts.PageViewModels.Library
{
    public class CharacterSortFilter
    {
        private readonly IEntitySorter<CharacterLibraryContent> _sorter;
        private readonly IEntityFilter<CharacterLibraryContent> _filter;

        /// <summary>
        /// Every argument is used as given. An unknown enum value in the sort type or in a
        /// selection key throws InvalidOperationException here, so a bad choice fails when the
        /// object is built, not when Apply runs.
        /// </summary>
        private CharacterSortFilter(
            CharacterSortType characterSortType, 
            SortOrder sortOrder,
            bool isAlreadyApplied,
            Dictionary<AcquiredType, bool> acquiredTypeSelection,
            Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<CharacterAttributeType, bool> manaTypeSelection,
            Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            SortType = characterSortType;
            _sorter = GetSorter(characterSortType);
            SortOrder = sortOrder;
            IsAlreadyApplied = isAlreadyApplied;
            // The filters are built from copies made by ToDictionary, so they do not follow later
            // edits to the dictionaries stored below.
            var filterList = new List<IEntityFilter<CharacterLibraryContent>>
            {
                GetAcquiredFilter(acquiredTypeSelection),
                GetRarityFilter(filterGradeSelection),
                GetElementFilter(manaTypeSelection),
                GetCharacterTypeFilter(unitTypeSelection)
            };
            // The four filters are joined into one AndFilter, which Apply queries once per
            // content.
            _filter = new AndFilter<CharacterLibraryContent>(filterList);
            // The caller's dictionaries are stored by reference, and WithSortOrder passes these
            // same instances on, so a derived filter shares them with this one.
            AcquiredTypeSelection = acquiredTypeSelection;
            FilterGradeSelection = filterGradeSelection;
            ManaTypeSelection = manaTypeSelection;
            UnitTypeSelection = unitTypeSelection;
        }

        public SortOrder SortOrder { get; private set; }

        public CharacterSortType SortType { get; private set; }

        /// <summary>
        /// False from Default, true from FromUiConditions, and carried unchanged through
        /// WithSortOrder.
        /// </summary>
        public bool IsAlreadyApplied { get; private set; }
        
        public Dictionary<AcquiredType, bool> AcquiredTypeSelection { get; private set; }
        public Dictionary<SortFilterGradeType, bool> FilterGradeSelection { get; private set; }
        public Dictionary<CharacterAttributeType, bool> ManaTypeSelection { get; private set; }
        public Dictionary<CharacterAbillityFilterType, bool> UnitTypeSelection { get; private set; }

        public string Name
        {
            get
            {
                // The display name comes from the sorter, not from the sort type or order.
                return _sorter.Name;
            }
        }

        public IEnumerable<CharacterLibraryContent> Apply(IEnumerable<CharacterLibraryContent> allContentList)
        {
            // Where is lazy, so IsSatisfiedBy runs only as the result is enumerated.
            var filteredContentList = allContentList.Where(content => _filter.IsSatisfiedBy(content));
            var sortedContentList = _sorter.Sort(filteredContentList);
            if (SortOrder.Equals(SortOrder.Ascending))
            {
                return sortedContentList;
            }
            // Descending is the ascending result reversed, so sorter output A, B, C comes back as
            // C, B, A, and tied items also swap places.
            return sortedContentList.Reverse();
        }

        /// <summary>
        /// Copies every setting except the order, so the sorter and filters are rebuilt from the
        /// same selections.
        /// </summary>
        public CharacterSortFilter WithSortOrder(SortOrder sortOrder)
        {
            return new CharacterSortFilter(SortType, sortOrder, IsAlreadyApplied, AcquiredTypeSelection, FilterGradeSelection, ManaTypeSelection, UnitTypeSelection);
        }

        /// <summary>
        /// The Default sorter in ascending order, with every option in every group set to true and
        /// IsAlreadyApplied false.
        /// </summary>
        public static CharacterSortFilter Default()
        {
            var characterSortType = CharacterSortType.Default;
            var sortOrder = SortOrder.Ascending;
            var isAlreadyApplied = false;
            var acquiredTypeSelection = new Dictionary<AcquiredType, bool>
            {
                {AcquiredType.Acquired, true},
                {AcquiredType.Unacquired, true},
            };
            var filterGradeSelection = new Dictionary<SortFilterGradeType, bool>
            {
                {SortFilterGradeType.Grade1, true},
                {SortFilterGradeType.Grade2, true},
                {SortFilterGradeType.Grade3, true},
                {SortFilterGradeType.Grade4, true},
                {SortFilterGradeType.Grade5, true}
            };
            var manaTypeSelection = new Dictionary<CharacterAttributeType, bool>
            {
                {CharacterAttributeType.Red, true},
                {CharacterAttributeType.Blue, true},
                {CharacterAttributeType.Green, true},
                {CharacterAttributeType.Black, true},
                {CharacterAttributeType.White, true},
                {CharacterAttributeType.Normal, true}
            };
            var unitTypeSelection = new Dictionary<CharacterAbillityFilterType, bool>
            {
                {CharacterAbillityFilterType.Attack, true },
                {CharacterAbillityFilterType.Defense, true },
                {CharacterAbillityFilterType.Heal, true },
                {CharacterAbillityFilterType.Tricky, true },
                {CharacterAbillityFilterType.Balance, true }
            };
            return new CharacterSortFilter(characterSortType, sortOrder, isAlreadyApplied, acquiredTypeSelection, filterGradeSelection, manaTypeSelection, unitTypeSelection);
        }

        /// <summary>
        /// Same shape as the constructor, but IsAlreadyApplied is always set to true.
        /// </summary>
        public static CharacterSortFilter FromUiConditions(
            CharacterSortType characterSortType,
            SortOrder sortOrder,
            Dictionary<AcquiredType, bool> acquiredTypeSelection,
            Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<CharacterAttributeType, bool> manaTypeSelection,
            Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            var isAlreadyApplied = true;
            return new CharacterSortFilter(characterSortType, sortOrder, isAlreadyApplied, acquiredTypeSelection, filterGradeSelection, manaTypeSelection, unitTypeSelection);
        }

        /// <summary>
        /// Maps each sort type to a new sorter instance. Any value outside the six cases throws
        /// InvalidOperationException with the value in the message.
        /// </summary>
        private static IEntitySorter<CharacterLibraryContent> GetSorter
            ( CharacterSortType characterSortType)
        {
            switch (characterSortType)
            {
                case CharacterSortType.Default:
                    return new DefaultSorter();
                case CharacterSortType.Name:
                    return new NameSorter();
                case CharacterSortType.Hp:
                    return new HpSorter();
                case CharacterSortType.Attack:
                    return new AttackSorter();
                case CharacterSortType.Defense:
                    return new DefenceSorter();
                case CharacterSortType.Agility:
                    return new AgilitySorter();
                default:
                    throw new InvalidOperationException(String.Concat("不正なソートの種別が指定されました sortType = ", characterSortType));
            }
        }

        private static ElementFilter GetElementFilter(Dictionary<CharacterAttributeType, bool> manaTypeSelection)
        {
            // Maps each UI colour key to the matching Element and keeps its flag, so {Red: true,
            // Blue: false} becomes {RED: true, BLUE: false}. The mapping is one-to-one, so
            // ToDictionary never sees duplicate keys, and an unmapped key throws.
            var elementAvailability = manaTypeSelection.ToDictionary(pair =>
            {
                switch (pair.Key)
                {
                    case CharacterAttributeType.Red:
                        return Element.RED;
                    case CharacterAttributeType.Blue:
                        return Element.BLUE;
                    case CharacterAttributeType.Green:
                        return Element.GREEN;
                    case CharacterAttributeType.Black:
                        return Element.BLACK;
                    case CharacterAttributeType.White:
                        return Element.WHITE;
                    case CharacterAttributeType.Normal:
                        return Element.NORMAL;
                    default:
                        throw new InvalidOperationException(String.Concat("不正なレアリティが指定されました rarity = ", pair.Key));
                }
            }, pair => pair.Value);
            return new ElementFilter(elementAvailability);
        }

        private static RarityFilter GetRarityFilter
            (Dictionary<SortFilterGradeType, bool> filterGradeSelection)
        {
            // The cast goes by underlying numeric value with no check. Grade3 becomes whichever
            // RarityFilterType has the same number, and a number with no named member is passed
            // through without throwing.
            var rarityAvailability =
                filterGradeSelection.ToDictionary(pair => (RarityFilterType) pair.Key, pair => pair.Value);
            return new RarityFilter(rarityAvailability);
        }

        private static AcquiredFilter GetAcquiredFilter(Dictionary<AcquiredType, bool> acquiredTypeSelection)
        {
            // Maps Acquired and Unacquired one-to-one to the filter's types and keeps each flag.
            // Any other key throws.
            var acquiredTypeAvailability = acquiredTypeSelection.ToDictionary(pair =>
            {
                switch (pair.Key)
                {
                    case AcquiredType.Acquired:
                        return AcquiredFilterType.Acquired;
                    case AcquiredType.Unacquired:
                        return AcquiredFilterType.Unacquired;
                    default:
                        throw new InvalidOperationException(String.Concat("不正な獲得状況が指定されました acriredType = ", pair.Key));
                }
            }, pair => pair.Value);
            return new AcquiredFilter(acquiredTypeAvailability);
        }

        private static CharacterTypeFilter GetCharacterTypeFilter(Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            // Maps each UI ability key to a domain character type, for example Attack to Attacker
            // and Heal to Healer, keeping each flag. Any other key throws.
            var characterTypeAvailability = unitTypeSelection.ToDictionary(pair =>
            {
                switch (pair.Key)
                {
                    case CharacterAbillityFilterType.Attack:
                        return CharacterType.Attacker;
                    case CharacterAbillityFilterType.Defense:
                        return CharacterType.Defender;
                    case CharacterAbillityFilterType.Heal:
                        return CharacterType.Healer;
                    case CharacterAbillityFilterType.Tricky:
                        return CharacterType.Tricky;
                    case CharacterAbillityFilterType.Balance:
                        return CharacterType.Balance;
                    default:
                        throw new InvalidOperationException(String.Concat("不正なユニットタイプが指定されました type = ", pair.Key));
                }
            }, pair => pair.Value);
            return new CharacterTypeFilter(characterTypeAvailability);
        }
    }
}
