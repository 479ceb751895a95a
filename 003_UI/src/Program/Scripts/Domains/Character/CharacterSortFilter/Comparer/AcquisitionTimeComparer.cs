/*
 * Orders characters by AcquisitionTime using its own CompareTo, so the smaller value comes first
 * in ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターの取得時間を比較する機能を提供する
    /// </summary>
    public class AcquisitionTimeComparer : IComparer<Character>
    {
          public int Compare(Character x, Character y)
        {
            return x.AcquisitionTime.CompareTo(y.AcquisitionTime);
        }
    }
}
