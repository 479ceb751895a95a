/*
 * Orders characters by UserSettings.IsOrganzed. Equal flags compare as 0, and an organized
 * character compares greater, so it sorts after unorganized ones in ascending order, the reverse
 * of PartyComparer.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターのパーティー強化の優先度に関わるパーティー編成済みかの比較を提供する機能を提供する
    /// </summary>
    public class PartyPriorityComparer : IComparer<Character>
    {
           public int Compare(Character x, Character y)
        {
            // パーティーに編成されているかの比較
            if (x.UserSettings.IsOrganzed == y.UserSettings.IsOrganzed) return 0;

            return x.UserSettings.IsOrganzed == true ? 1 : -1;
        }
    }
}
