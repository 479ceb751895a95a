/*
 * Mana kinds with explicit values 0 to 11; None = 0 is also the default.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Quest
{
    public enum QuestMana
    {
        [Display(Name = "None")]
        None = 0,
        [Display(Name = "赤")]
        RED = 1,
        [Display(Name = "青")]
        BLUE = 2,
        [Display(Name = "緑")]
        GREEN = 3,
        [Display(Name = "白")]
        WHITE = 4,
        [Display(Name = "黒")]
        BLACK = 5,
        [Display(Name = "無")]
        NORMAL = 6,

        /// <summary>
        /// The stat entries take 7 to 10 and have English Display labels, unlike entries 1 to 6.
        /// </summary>
        [Display(Name = "HP")]
        HP = 7,
        [Display(Name = "Attack")]
        ATTACK = 8,
        [Display(Name = "Defense")]
        DEFENSE = 9,
        [Display(Name = "Agility")]
        AGILITY = 10,

        /// <summary>
        /// GOLD = 11 is the highest value.
        /// </summary>
        [Display(Name = "Gold")]
        GOLD = 11,
    }
}
