/*
 * Orders characters by Strength.Agility using its CompareTo, so lower agility comes first in
 * ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの素早さを比較する機能を提供する
    /// </summary>
    public class AgilityComparer : IComparer<Character>
    {
          public int Compare(Character x, Character y)
        {
            return x.Strength.Agility.CompareTo(y.Strength.Agility);
        }
    }
}
