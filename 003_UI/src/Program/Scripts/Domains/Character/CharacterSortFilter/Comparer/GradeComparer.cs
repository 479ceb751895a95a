/*
 * Orders characters by Spec.Grade.Value, so the lower grade comes first in ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターのレア度を比較する機能を提供する
    /// </summary>
    public class GradeComparer : IComparer<Character>
    {
         public int Compare(Character x, Character y)
        {
            return x.Spec.Grade.Value.CompareTo(y.Spec.Grade.Value);
        }
    }
}
