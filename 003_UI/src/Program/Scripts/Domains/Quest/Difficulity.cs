/*
 * Three difficulty levels with values 0 to 2, each with an upper-case Display Name label.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Quest
{
    public enum Difficulity
    {
        [Display(Name = "EASY")]
        Easy,
        [Display(Name = "NORMAL")]
        Normal,
        [Display(Name = "HARD")]
        Hard,
    }
}
