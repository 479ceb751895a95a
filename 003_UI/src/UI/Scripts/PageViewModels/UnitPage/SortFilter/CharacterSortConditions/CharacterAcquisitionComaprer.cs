/*
 * Compares two list nodes by their underlying Character, passing them to the domain's
 * AcquisitionTimeComparer, which is created again for each call.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterAcquisitionComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            var comparer = new Program.Scripts.Domains.Character.CharacterSortFilter.Comparer.AcquisitionTimeComparer();
            return comparer.Compare(x.Character, y.Character);
        }
    }
}
