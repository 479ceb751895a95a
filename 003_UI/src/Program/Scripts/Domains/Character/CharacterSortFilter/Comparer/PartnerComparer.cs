/*
 * Orders characters by UserSettings.IsPartner. Equal flags compare as 0, and a partner compares
 * greater, so partners sort after non-partners in ascending order.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.CharacterSortFilter.Comparer
{
    /// <summary>
    /// キャラクターがパートナーに選ばれているかを比較する機能を提供する
    /// </summary>
    public class PartnerComparer : IComparer<Character>
    {
         public int Compare(Character x, Character y)
        {
            // パートナーに選ばれているかの比較
            if (x.UserSettings.IsPartner == y.UserSettings.IsPartner) return 0;

            return x.UserSettings.IsPartner == true ? 1 : -1;
        }
    }
}
