/*
 * Builds the character lists shown on unit pages by filtering and then sorting
 * CharacterListNodeViewModel items. ExecuteSortAndFilter is the entry point: AutoFilter applies
 * the rules of the current page, Filter applies the world, grade, attribute and type selections
 * held by the sort/filter view model, and GetSortedList orders what remains. The ordering is a
 * chain of comparers built by GenerateSortConditions: an optional lead key for the page, the keys
 * of the chosen sort type, then ID and acquisition as final tie-breakers. The filter selections
 * arrive as dictionaries of checked flags and are folded into flag enums before each character is
 * matched against them. The class keeps no state, and every member is static.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterConverter;
using UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions;
using UI.Scripts.UIEnum.SortFilterType.Character;
using Vexe.Runtime.Extensions;


namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class CharacterSort
    {
        /// <summary>
        /// Orders an already filtered list by the comparer chain for the page and sort type, and
        /// returns a new list without changing the input.
        /// </summary>
        static List<CharacterListNodeViewModel> GetSortedList(
            CharacterSortEnums.PageType page,
            List<CharacterListNodeViewModel> characterList,
            CharacterSortType sortType,
            UIEnum.SortOrder sortOrder)
        {
            // The comparers are in priority order, from the page lead key down to acquisition
            // last, and the whole list goes to LINQExtension.ThenBy to build the one comparer that
            // OrderBy uses.
            var comparer = GenerateSortConditions(sortType, page).Select(x => x.Comparer).ToList();
            switch (sortOrder)
            {
                case UIEnum.SortOrder.Ascending:
                    return characterList.OrderBy(x => x, LINQExtension.ThenBy(comparer)).ToList();
                default:
                    // Any order other than Ascending sorts descending, which reverses the whole
                    // chain, including the ID and acquisition tie-breakers.
                    return characterList.OrderByDescending(x => x, LINQExtension.ThenBy(comparer)).ToList();
            }
        }

        /// <summary>
        /// Runs the page filter, then the user's filter, then the sort. The optional id is used
        /// only on the party organization page with the Default sort type.
        /// </summary>
        public static List<CharacterListNodeViewModel> ExecuteSortAndFilter(
            CharacterSortEnums.PageType page,
            List<CharacterListNodeViewModel> characterList,
            ICharacterSortFilterViewModel characterSortFilterViewModel,
            UIEnum.SortOrder sortOrder,
            UniqueID id = null)
        {
            // The page filter must run first because it can return a lazy Where. Filter's ToList
            // is where that Where is evaluated, and where the BreakLimitMaterialSelect side effect
            // has already taken place.
            var filterList = Filter(AutoFilter(characterList, page), characterSortFilterViewModel);
            var sortedList = GetSortedList(page, filterList, characterSortFilterViewModel.CharacterSortViewModel.SortType, sortOrder);
            
            // With the Default sort on the party organization page, a second stable sort moves the
            // node whose UniqueID equals id to one end and keeps the order of all other nodes.
            if (id != null && page == CharacterSortEnums.PageType.PartyOrganization && characterSortFilterViewModel.CharacterSortViewModel.SortType == CharacterSortType.Default)
            {
                switch (sortOrder)
                {
                    case UIEnum.SortOrder.Ascending:
                        // false orders before true, so in ascending order the matching node goes
                        // last. For example, [A, B(id), C] becomes [A, C, B].
                        return sortedList.OrderBy(x => x.UniqueID == id.Value).ToList();
                    default:
                        // In descending order true comes first, so the matching node moves to the
                        // top of the list.
                        return sortedList.OrderByDescending(x => x.UniqueID == id.Value).ToList();
                }
            }
          
            return sortedList;
        }

        //画面固有のフィルターを適用する
        static IEnumerable<CharacterListNodeViewModel> AutoFilter(List<CharacterListNodeViewModel> source, CharacterSortEnums.PageType page)
        {
            // Pages not handled here, and UnitList, pass every node through unchanged.
            switch (page) 
            {
                case CharacterSortEnums.PageType.UnitList:
                    return source;
                case CharacterSortEnums.PageType.EnchanceBaseSelect:
                    return source.Where(character => { return !character.IsMaxLevel && !character.IsMaterialUnit; });
                case CharacterSortEnums.PageType.EnhanceMaterialSelect:
                    return source.Where(character => { return !character.IsBaseChoiceCharacter; });
                case CharacterSortEnums.PageType.Evolution:
                    // Only nodes with Grade below 7 are kept, so a node of grade 6 stays and a
                    // node of grade 7 is removed.
                    return source.Where(character => { return character.Grade < 7; });
                case CharacterSortEnums.PageType.BreakLimitBaseSelect:
                    return source.Where(character => { return character.Grade == Character.NUM_OF_RARITY_LIMIT_FOR_BREAK_LIMIT && character.BreakLimit < Character.NUM_OF_MAX_BREAK_LIMIT_FOR_BREAK_LIMIT; });
                case CharacterSortEnums.PageType.BreakLimitMaterialSelect:
                    // No node is removed on this page. Instead each node is told the page type
                    // through SetPageType, which changes shared view models as a side effect of
                    // filtering.
                    source.ForEach(viewModel =>
                    {
                        viewModel.SetPageType(page);
                    });
                    return source;
                default:
                    return source;
            }

        }
        /// <summary>
        /// 独自の属性から呼ぶ用
        /// </summary>
        static List<CharacterListNodeViewModel> Filter(IEnumerable<CharacterListNodeViewModel> source
            , CharacterSortEnums.WorldFilter worldFilter, CharacterSortEnums.GradeFilter gradeFilter, CharacterSortEnums.AttributeFilter attributeFilter, CharacterSortEnums.CharacterTypeFilter characterTypeFilter)
        {
            // A node must pass all four categories, and a category set to None lets every node
            // through. Because + binds tighter than &, each test is filter & (converted value +
            // 1). For grade, a node of grade 3 gives (1 << 3) + 1 = 9, which shares the bit 8 with
            // grade key 2 selected in DictionaryToGradeFilter. World adds 1 to the raw value
            // without shifting it.
            return source
                            .Where(item => { return worldFilter == CharacterSortEnums.WorldFilter.None || (worldFilter & IntToWorldFilter((int)item.World) + 1) != 0; })
                            .Where(item => { return gradeFilter == CharacterSortEnums.GradeFilter.None || (gradeFilter & IntToGradeFilter(item.Grade) + 1) != 0; })
                            .Where(item => { return attributeFilter == CharacterSortEnums.AttributeFilter.None || OtherExtensions.HasFlag(attributeFilter, AttributeFilterConverter.Convert(item.Attribute)); })
                            .Where(item => { return characterTypeFilter == CharacterSortEnums.CharacterTypeFilter.None || (characterTypeFilter & IntToUnitTypeFilter((int)item.CharacterType) + 1) != 0; })
                            .ToList();
        }
        /// <summary>
        /// UI用の属性から呼ぶ用
        /// </summary>
        static List<CharacterListNodeViewModel> Filter(IEnumerable<CharacterListNodeViewModel> source
            , ICharacterSortFilterViewModel characterSortFilterViewModel)
        {
            // Reads the checked-flag dictionary from each of the four sub-view-models and folds it
            // into the enum for its category before filtering.
            return Filter(
                source,
                DictionaryToWorldFilter(characterSortFilterViewModel.CharacterAffiliationWorldFilterViewModel.CharacterAffiliationWorldFilter),
                DictionaryToGradeFilter(characterSortFilterViewModel.CharacterGradeFilterViewModel.GradeFilter),
                DictionaryToAttributeFilter(characterSortFilterViewModel.CharacterAttributeFilterViewModel.CharacterAttributeFilter),
                DictionaryToUnitTypeFilter(characterSortFilterViewModel.CharacterAbilityTypeViewModel.CharacterAbilityFilter)
                );
        }
        /// <summary>
        /// Each checked key adds the value key + 1 without shifting it, the same offset that Filter
        /// gives to a node's world. With nothing checked, the result stays 0.
        /// </summary>
        static CharacterSortEnums.WorldFilter DictionaryToWorldFilter(Dictionary<CharacterAffiliationWorldCategory, bool> filter)
        {
            CharacterSortEnums.WorldFilter result = 0;
            foreach (var item in filter)
            {
                if (item.Value)
                {
                    result |= (CharacterSortEnums.WorldFilter)(item.Key + 1);
                }
            }
            return result;
        }
        /// <summary>
        /// A checked key k sets bit k + 1. For example, key 2 gives 1 &lt;&lt; 3 = 8, the bit set
        /// by a node of grade 3 in Filter.
        /// </summary>
        static CharacterSortEnums.GradeFilter DictionaryToGradeFilter(Dictionary<CharacterGradeType, bool> filter)
        {
            CharacterSortEnums.GradeFilter result = 0;
            foreach (var item in filter)
            {
                if (item.Value)
                {
                    result |= (CharacterSortEnums.GradeFilter)(1 << ((int)item.Key + 1));
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same AttributeFilterConverter as the attribute test in Filter, so a selected
        /// attribute and a node's attribute map to the same values.
        /// </summary>
        static CharacterSortEnums.AttributeFilter DictionaryToAttributeFilter(Dictionary<CharacterAttributeType, bool> filter)
        {
            CharacterSortEnums.AttributeFilter result = 0;
            foreach (var item in filter)
            {
                if (item.Value)
                {
                    result |= AttributeFilterConverter.Convert(item.Key);
                }
            }
            return result;
        }
        /// <summary>
        /// Follows the same shift as the grade filter: a checked key k sets bit k + 1, which is
        /// matched against 1 &lt;&lt; characterType in Filter.
        /// </summary>
        static CharacterSortEnums.CharacterTypeFilter DictionaryToUnitTypeFilter(Dictionary<CharacterAbillityFilterType, bool> filter)
        {
            CharacterSortEnums.CharacterTypeFilter result = 0;
            foreach (var item in filter)
            {
                if (item.Value)
                {
                    result |= (CharacterSortEnums.CharacterTypeFilter)(1 << ((int)item.Key + 1));
                }
            }
            return result;
        }
        /// <summary>
        /// 画面ごとのソートの一番先頭にある条件コンパレータを取得する
        /// </summary>
        static SortCondition GetTopPriorityComparer(CharacterSortEnums.PageType page)
        {
            // The returned comparer becomes the first key of every sort on that page, ahead of the
            // key the user chose.
            switch (page)
            {
                case CharacterSortEnums.PageType.UnitList:
                    return new SortCondition { Comparer = new CharacterPartyComaprer() };
                case CharacterSortEnums.PageType.EnchanceBaseSelect:
                    return new SortCondition { Comparer = new CharacterPartyComaprer() };
                case CharacterSortEnums.PageType.EnhanceMaterialSelect:
                    return new SortCondition { Comparer = new CharacterMaterialComaprer() };
                case CharacterSortEnums.PageType.Evolution:
                    return new SortCondition { Comparer = new CharacterEvolutionableComaprer() };
                case CharacterSortEnums.PageType.BreakLimitBaseSelect:
                    // null means the page has no lead key, and GenerateSortConditions then leaves
                    // it out of the chain.
                    return null;
                case CharacterSortEnums.PageType.BreakLimitMaterialSelect:
                    return new SortCondition { Comparer = new CharacterMaterialComaprer() };
                case CharacterSortEnums.PageType.PartyOrganization:
                    return null;
                case CharacterSortEnums.PageType.CharacterSale:
                    return new SortCondition { Comparer = new CharacterPartyComaprer() };
            }

            // Any page not listed in the switch also gets no lead key.
            return null;
        }
        /// <summary>
        /// ソートタイプごとのデフォルトである画面固有の条件(デフォルトの条件は除外した返り値となる)
        /// </summary>

        static List<SortCondition> GetComparerOfEachSceneWithoutDefault(CharacterSortEnums.PageType page)
        {
            // Supplies the keys for the Default sort type only: grade first, then a second key
            // that depends on the page.
            var result = new List<SortCondition>();
            switch (page)
            {
                // On the enhance material page, attribute replaces level as the second key.
                case CharacterSortEnums.PageType.EnhanceMaterialSelect:
                    result.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    result.Add(new SortCondition() { Comparer = new CharacterAttributeComaprer() });
                    break;
                default:
                    result.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    result.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    break;
            }

            return result;
        }
        /// <summary>
        /// 選択中のソートタイプに対応したコンパレータのリストを取得する
        /// </summary>

        static List<SortCondition> GenerateSortConditions(CharacterSortType sortType, CharacterSortEnums.PageType page)
        {
            // The chain is assembled in priority order: the page lead key, then the sort type
            // keys, then the fixed tie-breakers.
            var list = new List<SortCondition>();

            var top = GetTopPriorityComparer(page);

            // Pages that return null contribute no lead key, so the chain starts directly with the
            // sort type keys.
            if (top != null)
            {
                list.Add(top);
            }

            switch (sortType)
            {
                case CharacterSortType.Default:
                    // Default has no key of its own and takes the keys for the page from
                    // GetComparerOfEachSceneWithoutDefault.
                    list = list.Concat(GetComparerOfEachSceneWithoutDefault(page)).ToList();
                    break;
                case CharacterSortType.Grade:
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    break;
                case CharacterSortType.Level:
                    list.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    break;
                case CharacterSortType.Hp:
                    list.Add(new SortCondition() { Comparer = new CharacterHPComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    break;
                case CharacterSortType.Attack:
                    list.Add(new SortCondition() { Comparer = new CharacterAttackComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    break;
                case CharacterSortType.Defense:
                    list.Add(new SortCondition() { Comparer = new CharacterDefenseComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    break;
                case CharacterSortType.Agility:
                    list.Add(new SortCondition() { Comparer = new CharacterAgilityComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterLevelComaprer() });
                    break;
                // For a Name sort, nodes with the same name are grouped by evolution group and
                // then ordered by grade.
                case CharacterSortType.Name:
                    list.Add(new SortCondition() { Comparer = new CharacterNameComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterEvolutionGroupComaprer() });
                    list.Add(new SortCondition() { Comparer = new CharacterGradeComaprer() });
                    break;
                // An unlisted sort type adds no middle keys, so only the lead key and the
                // tie-breakers remain.
                default:
                    break;

            }

            // These two always close the chain. For example, an Hp sort on the Evolution page
            // gives: evolvable, HP, grade, level, ID, acquisition.
            list.Add(new SortCondition() { Comparer = new CharacterIDComparer() });
            list.Add(new SortCondition() { Comparer = new CharacterAcquisitionComaprer() });

            return list;
        }

        /// <summary>
        /// Unlike grade and type, world is cast without a shift, so world 3 becomes the value 3.
        /// </summary>
        static CharacterSortEnums.WorldFilter IntToWorldFilter(int world)
        {
            return (CharacterSortEnums.WorldFilter)world;
        }

        /// <summary>
        /// Grade g becomes the single bit 1 &lt;&lt; g. For example, grade 4 gives 16.
        /// </summary>
        static CharacterSortEnums.GradeFilter IntToGradeFilter(int grade)
        {
            return (CharacterSortEnums.GradeFilter)(1 << (grade));
        }

        static CharacterSortEnums.AttributeFilter IntToAttributeFilter(int attribute)
        {
            return (CharacterSortEnums.AttributeFilter)(1 << (attribute));
        }

        /// <summary>
        /// Character type t becomes 1 &lt;&lt; t, which DictionaryToUnitTypeFilter matches using
        /// its key + 1 shift.
        /// </summary>
        static CharacterSortEnums.CharacterTypeFilter IntToUnitTypeFilter(int characterType)
        {
            return (CharacterSortEnums.CharacterTypeFilter)(1 << (characterType));
        }
    }
}
