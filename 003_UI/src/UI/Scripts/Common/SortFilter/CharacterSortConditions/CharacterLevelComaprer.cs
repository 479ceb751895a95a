/*
 * Orders characters by Strength.Level through subtraction, so lower levels come first in an
 * ascending sort; levels 3 and 7 give -4.
 */
using System.Collections.Generic;

namespace UI.Scripts.Common.SortFilter.CharacterSortConditions
{
    /// <summary>
    /// レベルによってsortする比較クラス
    /// </summary>
    public class CharacterLevelComaprer : IComparer<Program.Scripts.Domains.Character.Character>
    {
        public int Compare(Program.Scripts.Domains.Character.Character x, Program.Scripts.Domains.Character.Character y)
        {
            return x.Strength.Level - y.Strength.Level;
        }
    }
}
