/*
 * Builds a character ordering that makes the same page-specific choice of leading comparer as
 * DefaultSorter but follows it with grade, element, character ID and acquisition time, so element
 * replaces level. The MultipleComparer is built once in the constructor and reused by Sort, which
 * reverses the whole comparison for any order other than Ascending.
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
    public class DefaultSorterForEnhanceMaterial : ISorter<Character>
    {
        readonly IComparer<Character> _comparer;

        public DefaultSorterForEnhanceMaterial(PageType pageType)
        {
            var listSorter = new List<IComparer<Character>>();

            // Each pageType maps to the same leading comparer as in DefaultSorter; pages with no
            // entry, such as PartyOrganization, start directly at grade.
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
            
            listSorter.Add(new Comparer.GradeComparer());
            // Element takes the slot DefaultSorter gives to level, right after grade in the list
            // handed to MultipleComparer.
            listSorter.Add(new Comparer.ElementComparer());
            listSorter.Add(new Comparer.CharacterIDComparer());
            listSorter.Add(new Comparer.AcquisitionTimeComparer());

            _comparer = new MultipleComparer<Character>(listSorter);
        }

        public IOrderedEnumerable<Character> Sort(IEnumerable<Character> contentList, SortOrder sortOrder)
        {
            // Nothing is sorted until the returned sequence is enumerated.
            return sortOrder == SortOrder.Ascending ? contentList.OrderBy(character => character, _comparer) : contentList.OrderByDescending(character => character, _comparer);
        }
    }
}
