/*
 * Sorts characters by a chain of comparers taken from the sort conditions in list order. The
 * ThenBy extension combines the chain into one comparer, and the result is always a new list,
 * leaving the input list unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Utils;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Common.SortFilter.CharacterSortConditions
{
    public static class CharacterSort
    {
        /// <summary>
        /// 引数のリストから選択されたソートにソートをかけた値を返す
        /// </summary>
        public static List<Character> GetSortedList(List<Scripts.Common.SortFilter.CharacterSortConditions.SortCondition> sortConditions, List<Character> characterList, SortOrder sortOrder)
        {
            //ソートの条件を記録するリスト
            var comparerList = sortConditions.Select(x => x.Comparer).ToList();
            
            //昇順
            if (sortOrder == SortOrder.Ascending)
            {
                // Any SortOrder other than Ascending takes the descending branch, which uses the
                // same combined comparer in reverse.
                return characterList.OrderBy(x => x, comparerList.ThenBy()).ToList();
            }
            //降順
            return characterList.OrderByDescending(x => x, comparerList.ThenBy()).ToList();
        }
    }
}
