/*
 * Orders character list nodes by passing each node's Character to a new GroupIDComparer on every
 * call and returning its result unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterIDComparer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            GroupIDComparer comparer = new GroupIDComparer();
            return comparer.Compare(x.Character, y.Character);
        }
    }
}
