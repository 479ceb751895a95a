/*
 * Lists payment platforms with Display labels; values start at 1, so default(Platform), which is
 * 0, names no member.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Currency.Master
{
    public enum Platform
    {
        /// <summary>TORVATRAGames</summary>
        [Display(Name = "TORVATRA GAMES")]
        TorvatraGames = 1,
        /// <summary>GooglePlay</summary>
        [Display(Name = "Google Play")]
        GooglePlay = 2,
        /// <summary>AppStore</summary>
        [Display(Name = "App Store")]
        AppStore = 3,
    }
}
