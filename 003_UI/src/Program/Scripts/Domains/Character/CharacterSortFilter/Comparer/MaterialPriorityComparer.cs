/*
 * Orders characters by IsMaterialType. Equal flags compare as 0, and a material character compares
 * greater, so it sorts last in ascending order, the reverse of MaterialComaprer.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    ///  キャラクターの進化優先度に関わる素材可能かどうかを比較する機能を提供する
    /// </summary>
    public class MaterialPriorityComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            // 素材可能かどうかを比較
            if (x.IsMaterialType == y.IsMaterialType) return 0;

            return x.IsMaterialType == true ? 1 : -1;
        }
    }
}
