/*
 * Orders characters by their Yomi reading using Japanese culture rules with default options; the
 * ja-JP CompareInfo is looked up again on every call.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの名前を比較する機能を提供する
    /// </summary>
    public class NameComparer : IComparer<Character>
    {
        public int Compare(Character x, Character y)
        {
            CompareInfo comparer = CompareInfo.GetCompareInfo("ja-JP");
            // 名前(ふりがな)の比較
            return comparer.Compare(x.Group.PersonGroup.Yomi.Value, y.Group.PersonGroup.Yomi.Value);
        }
    }
}
