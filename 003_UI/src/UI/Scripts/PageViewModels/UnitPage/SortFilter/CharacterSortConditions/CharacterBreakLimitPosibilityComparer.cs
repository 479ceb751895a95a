/*
 * Orders character list nodes by passing each node's Character to a new
 * BreakLimitPosibilityComparer on every call and returning its result unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterBreakLimitPosibilityComparer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            BreakLimitPosibilityComparer comparer = new BreakLimitPosibilityComparer();
            return comparer.Compare(x.Character, y.Character);
        }
    }
}
