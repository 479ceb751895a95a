/*
 * Orders characters by comparing the Group.GroupID objects through their own CompareTo rather than
 * through their Value.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターのグループIDを比較する機能を提供する
    /// </summary>
    public class GroupIDComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            // 進化元(基本ユニット)IDの比較
            return x.Group.GroupID.CompareTo(y.Group.GroupID);
        }
    }
}
