/*
 * Orders characters by Group.Element with the CompareTo result negated, which reverses the order
 * so the larger element sorts first.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの属性を比較する機能を提供する
    /// </summary>
    public class ElementComparer : IComparer<Character>
    {
           public int Compare(Character x, Character y)
        {
            // キャラクターの属性の比較
            return -x.Group.Element.CompareTo(y.Group.Element);
        }
    }
}
