/*
 * Orders characters by Group.PublishedAt using its CompareTo, so the smaller value comes first in
 * ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの公開日を比較する機能を提供する
    /// </summary>
    public class PublishDateComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            // 公開日の比較
            return x.Group.PublishedAt.CompareTo(y.Group.PublishedAt);
        }
    }
}
