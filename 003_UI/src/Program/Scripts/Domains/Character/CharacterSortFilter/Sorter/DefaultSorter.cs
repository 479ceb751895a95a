/*
 * Builds the default character ordering for a given unit page. The constructor picks at most one
 * page-specific comparer to head the list, then appends grade, level, character ID and acquisition
 * time comparers. The finished MultipleComparer is reused by Sort, which applies it as is for
 * Ascending and reversed for any other SortOrder.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using PageType = UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortEnums.PageType;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Sorter
{
    public class DefaultSorter : ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public DefaultSorter(PageType pageType)
        {
            var listSorter = new List<IComparer<Character>>();

            // UnitList, EnchanceBaseSelect and CharacterSale all get PartyPriorityComparer.
            // BreakLimitBaseSelect, PartyOrganization and any page type not listed here add
            // nothing, so their list starts at grade.
            switch (pageType)
            {
                case PageType.UnitList:
                case PageType.EnchanceBaseSelect:
                    listSorter.Add(new Comparer.PartyPriorityComparer());
                    break;
                case PageType.CharacterSale:
                    listSorter.Add(new Comparer.PartyPriorityComparer());
                    break;
                case PageType.EnhanceMaterialSelect:
                    listSorter.Add(new Comparer.MaterialPriorityComparer());
                    break;
                case PageType.Evolution:
                    listSorter.Add(new Comparer.EvolutionableComaprer());
                    break;
                case PageType.BreakLimitBaseSelect:
                    break;
                case PageType.PartyOrganization:
                    break;
                case PageType.PartnerSelect:
                    listSorter.Add(new Comparer.PartnerComparer());
                    break;
            }
            
            // These four comparers follow every page's leading comparer; for PartnerSelect the
            // list becomes partner, grade, level, character ID, acquisition time.
            listSorter.Add(new Comparer.GradeComparer());
            listSorter.Add(new Comparer.LevelComparer());
            listSorter.Add(new Comparer.CharacterIDComparer());
            listSorter.Add(new Comparer.AcquisitionTimeComparer());

            _comparer = new MultipleComparer<Character>(listSorter);
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
