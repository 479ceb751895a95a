/*
 * Orders characters by UserSettings.IsOrganzed. Equal flags compare as 0, and an organized
 * character compares less, so it comes first in ascending order, the reverse of
 * PartyPriorityComparer.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターがパーティーに編成されているかを比較する機能を提供する
    /// </summary>
    public class PartyComparer : IComparer<Character>
    {
          public int Compare(Character x, Character y)
        {
            // パーティーに編成されているかの比較
            if (x.UserSettings.IsOrganzed == y.UserSettings.IsOrganzed) return 0;

            return x.UserSettings.IsOrganzed == true ? -1 : 1;
        }
    }
}
