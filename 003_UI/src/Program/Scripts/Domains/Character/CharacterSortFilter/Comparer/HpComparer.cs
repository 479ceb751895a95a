/*
 * Orders characters by Strength.Hp using its CompareTo, so lower HP comes first in ascending
 * order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの体力を比較する機能を提供する
    /// </summary>
    public class HpComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            // HPの比較
            return x.Strength.Hp.CompareTo(y.Strength.Hp);
        }
    }
}
