/*
 * Friend list sort keys numbered 0 to 2, each with a Japanese Display name; registration order is
 * labelled as the default.
 */
#nullable enable

using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// フレンドの並び替えに使うType
    /// </summary>
    public enum FriendSortType
    {
        [Display(Name = "デフォルト")]
        FriendRegister= 0,

        [Display(Name = "最終ログイン")]
        LastLogin = 1,

        [Display(Name = "ランク")]
        PlayerRank = 2,
    }
}
