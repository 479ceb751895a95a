/*
 * Orders characters by the Value inside CharacterID, so the smaller ID comes first in ascending
 * order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターのIDを比較する機能を提供する
    /// </summary>
    public class CharacterIDComparer : IComparer<Character>
    {
          public int Compare(Character x, Character y)
        {
            //  キャラクターIDの比較
            return x.CharacterID.Value.CompareTo(y.CharacterID.Value);
        }
    }
}
