/*
 * Orders characters by IsMaterialType. Equal flags compare as 0, and a material character compares
 * less, so it comes first in ascending order, the reverse of MaterialPriorityComparer.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターが進化素材として使用可能かを比較する機能を提供する
    /// </summary>
    public class MaterialComaprer : IComparer<Character>
    {
         public int Compare(Character x, Character y)
        {
            // 素材可能かどうかを比較
            if (x.IsMaterialType == y.IsMaterialType) return 0;

            return x.IsMaterialType == true ? -1 : 1;
        }
    }
}
