/*
 * Holds one character comparer; CharacterSort collects these in list order into one combined sort.
 */
using System.Collections.Generic;

namespace UI.Scripts.Common.SortFilter.CharacterSortConditions
{
    public class SortCondition
    {
        public IComparer<Program.Scripts.Domains.Character.Character> Comparer;
        
    }
}
