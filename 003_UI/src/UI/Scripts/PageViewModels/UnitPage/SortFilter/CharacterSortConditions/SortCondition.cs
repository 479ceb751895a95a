/*
 * Wraps a single comparer for character list nodes in a settable public field.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class SortCondition
    {
        public IComparer<CharacterListNodeViewModel> Comparer;
    }
}
