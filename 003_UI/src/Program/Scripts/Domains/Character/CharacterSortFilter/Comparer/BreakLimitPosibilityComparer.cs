/*
 * Orders characters by IsLimitBreakable. Equal flags compare as 0, and a limit-breakable character
 * compares greater, so it sorts after non-breakable ones in ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターが限界突破可能かを比較する機能を提供する
    /// </summary>
    public class BreakLimitPosibilityComparer : IComparer<Character>
    {
          public int Compare(Character x, Character y)
        {
            // 限界突破可能かどうかを比較
            if (x.IsLimitBreakable == y.IsLimitBreakable) return 0;

            return x.IsLimitBreakable == true ? 1 : -1;
        }
    }
}
