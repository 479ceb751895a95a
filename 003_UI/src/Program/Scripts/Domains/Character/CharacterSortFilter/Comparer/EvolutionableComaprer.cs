/*
 * Orders characters by IsEvolvable. Equal flags compare as 0, and an evolvable character compares
 * greater, so it sorts after non-evolvable ones in ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターが進化可能かを比較する機能を提供する
    /// </summary>
    public class EvolutionableComaprer : IComparer<Character>
    {
         public int Compare(Character x, Character y)
        {
            // 進化可能かどうかを比較
            if (x.IsEvolvable == y.IsEvolvable) return 0;

            return x.IsEvolvable == true ? 1 : -1;
        }
    }
}
