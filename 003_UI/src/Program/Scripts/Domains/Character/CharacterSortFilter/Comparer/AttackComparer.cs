/*
 * Orders characters by Strength.Attack using its CompareTo, so lower attack comes first in
 * ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの攻撃力を比較する機能を提供する
    /// </summary>
    public class AttackComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            return x.Strength.Attack.CompareTo(y.Strength.Attack);
        }
    }
}
