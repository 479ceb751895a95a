/*
 * Orders character list nodes by passing each node's Character to a new TypeComaprer on every call
 * and returning its result unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterTypeComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            TypeComaprer comparer = new TypeComaprer();
            return comparer.Compare(x.Character, y.Character);
        }
    }
}
