/*
 * Orders characters by Group.GroupID.Value, the raw group value, unlike GroupIDComparer, which
 * compares the GroupID object itself.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの進化グループを比較する機能を提供する
    /// </summary>
    public class EvolutionGroupComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            // 進化元(基本ユニット)IDの比較
            return x.Group.GroupID.Value.CompareTo(y.Group.GroupID.Value);
        }
    }
}
