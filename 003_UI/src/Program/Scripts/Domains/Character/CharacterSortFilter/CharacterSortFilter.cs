/*
 * Turns a set of UI sort and filter choices into a query over characters. The constructor picks
 * one sorter from the sort type and page type, and joins the world, grade, attribute and role
 * filters with a logical AND. Apply keeps the characters that pass every filter and hands them to
 * the sorter with the stored sort order. Fields and properties are set only in the constructor, so
 * WithSortOrder and the static factories build new instances. The page type is used only to choose
 * the sorter and is not stored, so callers must pass it again each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.CharacterSortFilter.Filter;
using Program.Scripts.Domains.Character.CharacterSortFilter.Sorter;
using Program.Scripts.Interface.Filter;
using Program.Scripts.Interface.Sort;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace Program.Scripts.Domains.Character.CharacterSortFilter
{
    public class CharacterSortFilter
    {
        /// <summary>
        /// Chosen once in the constructor from the sort type and page type; Apply leaves all
        /// ordering to it.
        /// </summary>
        private readonly ISorter<Character> _sorter;
        private readonly ISpecification<Character> _filter;
        public SortOrder SortOrder { get; }
        public CharacterSortType SortType { get; }
        
        /// <summary>
        /// These selection dictionaries are the same instances passed to the constructor, and
        /// WithSortOrder hands them on unchanged to the instance it builds.
        /// </summary>
        public Dictionary<WorldType, bool> WorldTypeSelection { get; }
        public Dictionary<CharacterGradeType, bool> GradeSelection { get; }
        public Dictionary<global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType, bool> ManaTypeSelection { get; }
        public Dictionary<CharacterAbillityFilterType, bool> UnitTypeSelection { get; }

        public CharacterSortFilter(
            CharacterSortEnums.PageType pageType,
            SortOrder sortOrder,
            CharacterSortType sortType,
            Dictionary<WorldType, bool> worldTypeSelection,
            Dictionary<CharacterGradeType, bool> gradeSelection,
            Dictionary<global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType, bool> manaTypeSelection,
            Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            SortType = sortType;
            _sorter = GetSorter(sortType, pageType);
            SortOrder = sortOrder;
            // Only the world type dictionary is passed on as is. The grade, attribute and role
            // selections are rebuilt with ToDictionary, so editing GradeSelection,
            // ManaTypeSelection or UnitTypeSelection afterwards does not change how this instance
            // filters.
            var filters = new List<ISpecification<Character>>()
            {
                GetWorldTypeFilter(worldTypeSelection), 
                GetRarityFilter(gradeSelection), 
                GetElementFilter(manaTypeSelection), 
                GetCharacterTypeFilter(unitTypeSelection)
            };
            _filter = new AndFilter<Character>(filters);
            WorldTypeSelection = worldTypeSelection;
            GradeSelection = gradeSelection;
            ManaTypeSelection = manaTypeSelection;
            UnitTypeSelection = unitTypeSelection;
        }

        public IEnumerable<Character> Apply(IEnumerable<Character> allContentList)
        {
            // Where is lazy: the filters run only when the sequence is enumerated, so a filter
            // exception surfaces then rather than here.
            var filteredContents =
                allContentList.Where(content => _filter.IsSatisfiedBy(content));
            
            var sortedContents = _sorter.Sort(filteredContents, SortOrder);

            return sortedContents;
        }

        /// <summary>
        /// Returns a new instance with a new sort order but the same sort type and selection
        /// dictionaries. pageType is needed again because it is not stored, and passing a different
        /// page than before can switch a Default sort between its two sorters.
        /// </summary>
        public CharacterSortFilter WithSortOrder(SortOrder sortOrder, CharacterSortEnums.PageType pageType)
        {
            return new CharacterSortFilter(pageType, sortOrder, SortType, WorldTypeSelection, GradeSelection,ManaTypeSelection,UnitTypeSelection);
        }

        /// <summary>
        /// The starting state is descending order, the Default sort type, and every option of each
        /// selection set to false. For the role filter, an all-false selection lets every character
        /// through.
        /// </summary>
        public static CharacterSortFilter Default(CharacterSortEnums.PageType pageType)
        {
            return new CharacterSortFilter(
                pageType,
                SortOrder.Descending,
                CharacterSortType.Default,
                new()
                {
                    {WorldType.Mystrea, false},
                    {WorldType.Neoland, false},
                },
                new()
                {
                    {CharacterGradeType.Grade1, false},
                    {CharacterGradeType.Grade2, false},
                    {CharacterGradeType.Grade3, false},
                    {CharacterGradeType.Grade4, false},
                    {CharacterGradeType.Grade5, false},
                    {CharacterGradeType.Grade6, false},
                    {CharacterGradeType.Grade7, false}
                },
                new()
                {
                    {global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Red, false},
                    {global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Blue, false},
                    {global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Green, false},
                    {global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Black, false},
                    {global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.White, false},
                    {global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Normal, false}
                },
                new()
                {
                    {CharacterAbillityFilterType.Attack, false},
                    {CharacterAbillityFilterType.Defense, false},
                    {CharacterAbillityFilterType.Heal, false},
                    {CharacterAbillityFilterType.Tricky, false},
                    {CharacterAbillityFilterType.Balance, false}
                });
        }
        
        /// <summary>
        /// Same as the constructor except that the sort type comes before the sort order in the
        /// parameter list; the two are put back in constructor order when forwarded.
        /// </summary>
        public static CharacterSortFilter FromUiConditions(
            CharacterSortEnums.PageType pageType,
            CharacterSortType characterSortType, 
            SortOrder sortOrder, 
            Dictionary<WorldType, bool> worldTypeSelection,
            Dictionary<CharacterGradeType, bool> gradeSelection, 
            Dictionary<global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType, bool> manaTypeSelection,
            Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            return new CharacterSortFilter(
                pageType,
                sortOrder,
                characterSortType,
                worldTypeSelection,
                gradeSelection,
                manaTypeSelection, 
                unitTypeSelection);
        }

        /// <summary>
        /// The guarded Default arm must stay above the plain Default arm, because switch arms are
        /// tried in order. For example, Default on EnhanceMaterialSelect gives
        /// DefaultSorterForEnhanceMaterial, and Default on any other page gives DefaultSorter. Only
        /// the two Default sorters receive the page type. Any sort type not listed throws
        /// InvalidOperationException, which escapes from the constructor and from every factory.
        /// </summary>
        private ISorter<Character> GetSorter(CharacterSortType characterSortType, CharacterSortEnums.PageType pageType)
        {
            return characterSortType switch
            {
                CharacterSortType.Default when pageType == CharacterSortEnums.PageType.EnhanceMaterialSelect => new DefaultSorterForEnhanceMaterial(pageType),
                CharacterSortType.Default => new DefaultSorter(pageType),
                CharacterSortType.Grade => new GradeSorter(),
                CharacterSortType.Name => new NameSorter(),
                CharacterSortType.Level => new LevelSorter(),
                CharacterSortType.Hp => new HpSorter(),
                CharacterSortType.Attack => new AttackSorter(),
                CharacterSortType.Defense => new DefenceSorter(),
                CharacterSortType.Agility => new AgilitySorter(),
                _ => throw new InvalidOperationException($"不正なソートの種別が指定されました sortType = {characterSortType}")
            };
        }

        private static WorldTypeFilter GetWorldTypeFilter(Dictionary<WorldType, bool> worldTypeSelection)
        {
            return new WorldTypeFilter(worldTypeSelection);
        }
        
        /// <summary>
        /// Maps each UI attribute key to the matching Element and keeps its flag, so {Red: true,
        /// Blue: false} becomes {RED: true, BLUE: false}. Any key outside the six listed throws
        /// InvalidOperationException.
        /// </summary>
        private static ElementFilter GetElementFilter(Dictionary<global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType, bool> manaTypeSelection)
        {
            var convertdManaTypeSelection = manaTypeSelection.ToDictionary(
                pair => pair.Key switch
                {
                    global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Red => Element.RED,
                    global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Blue => Element.BLUE,
                    global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Green => Element.GREEN,
                    global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Black => Element.BLACK,
                    global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.White => Element.WHITE,
                    global::UI.Scripts.UIEnum.SortFilterType.Character.CharacterAttributeType.Normal => Element.NORMAL,
                    _ => throw new InvalidOperationException($"不正なレアリティが指定されました rarity = {pair.Key}")
                },
                pair => pair.Value);

            return new ElementFilter(convertdManaTypeSelection);
        }

        /// <summary>
        /// Copies the grade selection into a new dictionary with the same keys and values, so the
        /// rarity filter no longer shares the caller's dictionary.
        /// </summary>
        private static RarityFilter GetRarityFilter(Dictionary<CharacterGradeType, bool> filterGradeSelection)
        {
            var convertedGradeSelection = filterGradeSelection.ToDictionary(
                pair => pair.Key,
                pair => pair.Value
            );

            return new RarityFilter(convertedGradeSelection);
        }
        
        /// <summary>
        /// Maps each UI role key to a CharacterType and keeps its flag: Attack to Attacker, Defense
        /// to Defender, Heal to Healer, and Tricky and Balance to the same names. An unlisted key
        /// throws. Because this mapping is one-to-one, ToDictionary never meets a duplicate key.
        /// </summary>
        private static CharacterTypeFilter GetCharacterTypeFilter(Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            var convertdUnitTypeSelection = unitTypeSelection.ToDictionary(
                pair => pair.Key switch
                {
                    CharacterAbillityFilterType.Attack => CharacterType.Attacker,
                    CharacterAbillityFilterType.Defense => CharacterType.Defender,
                    CharacterAbillityFilterType.Heal => CharacterType.Healer,
                    CharacterAbillityFilterType.Tricky => CharacterType.Tricky,
                    CharacterAbillityFilterType.Balance => CharacterType.Balance,
                    _ => throw new InvalidOperationException($"不正なユニットタイプが指定されました type = {pair.Key}")
                },
                pair => pair.Value);

            return new CharacterTypeFilter(convertdUnitTypeSelection);
        }
    }
}
