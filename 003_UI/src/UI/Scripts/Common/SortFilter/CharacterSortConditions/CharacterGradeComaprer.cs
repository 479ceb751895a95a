/*
 * Orders characters by Spec.Grade.Value through plain subtraction: a negative result puts x first,
 * zero counts as equal, and a positive result puts y first.
 */
using System.Collections.Generic;

namespace UI.Scripts.Common.SortFilter.CharacterSortConditions
{
    /// <summary>
    /// グレードによってsortする比較クラス
    /// </summary>
    public class CharacterGradeComaprer : IComparer<Program.Scripts.Domains.Character.Character>
    {
        public int Compare(Program.Scripts.Domains.Character.Character x, Program.Scripts.Domains.Character.Character y)
        {
            return x.Spec.Grade.Value - y.Spec.Grade.Value;
        }
    }
}
