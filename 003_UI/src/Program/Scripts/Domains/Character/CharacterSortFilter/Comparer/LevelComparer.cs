/*
 * Orders characters by Strength.Level using its CompareTo, so lower level comes first in ascending
 * order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターのレベルを比較する機能を提供する
    /// </summary>
    public class LevelComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            // レベルの比較
            return x.Strength.Level.CompareTo(y.Strength.Level);
        }
    }
}
