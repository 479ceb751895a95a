/*
 * Orders characters by Strength.Defense using its CompareTo, so lower defense comes first in
 * ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの守備力を比較する機能を提供する
    /// </summary>
    public class DefenceComparer : IComparer<Character>
    {
         public int Compare(Character x, Character y)
        {
            return x.Strength.Defense.CompareTo(y.Strength.Defense);
        }
    }
}
