/*
 * Lists character roles with Display labels; None is 0, so an unset CharacterType reads as None,
 * and the roles run 1 to 5.
 */
using Program.Scripts.Utils;
namespace Program.Scripts.Domains.Character
{
    public enum CharacterType
    {
        [Display(Name = "なし")]
        None = 0,
        [Display(Name = "アタッカー")]
        Attacker = 1,
        [Display(Name = "ディフェンダー")]
        Defender = 2,
        [Display(Name = "ヒーラー")]
        Healer = 3,
        [Display(Name = "トリッキー")]
        Tricky = 4,
        [Display(Name = "バランス")]
        Balance = 5,
    }
}
