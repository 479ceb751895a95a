/*
 * Orders characters by Group.Rarity, which is separate from the Spec.Grade that GradeComparer
 * uses.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの星数を比較する機能を提供する
    /// </summary>
    public class RarityComparer : IComparer<Character>
    {
         public int Compare(Character x, Character y)
        {
            // 星数の比較
            return x.Group.Rarity.CompareTo(y.Group.Rarity);
        }
    }
}
