/*
 * Orders nodes by party membership alone. Equal membership compares as equal, and a node in the
 * party compares greater, so party members come after the others in an ascending sort.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterPartyComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            if (x.IsInParty == y.IsInParty)
            {
                return 0;
            }

            if (x.IsInParty)
            {
                return 1;
            }

            return -1;
        }
    }
}
