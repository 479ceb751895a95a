/*
 * Orders characters by Group.CharacterType with the CompareTo result negated, which reverses the
 * order so the larger type sorts first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターのタイプを比較する機能を提供する
    /// </summary>
    public class TypeComaprer : IComparer<Character>
    {
           public int Compare(Character x, Character y)
        {
            // キャラクタータイプ(役柄)の比較
            return -x.Group.CharacterType.CompareTo(y.Group.CharacterType);
        }
    }
}
