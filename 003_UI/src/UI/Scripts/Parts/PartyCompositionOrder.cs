/*
 * Gives party slot order 1 to 6, with None = 0 for no slot. Each Display name is the value as
 * text, so Number3 is 3 and is labelled "3".
 */
using Program.Scripts.Utils;

namespace UI.Scripts.Parts {

    /// <summary>
    /// パーティ編成順
    /// </summary>
    public enum PartyCompositionOrder {

        [Display(Name = "None")]
        None = 0,

        [Display(Name = "1")]
        Number1 = 1,

        [Display(Name = "2")]
        Number2 = 2,

        [Display(Name = "3")]
        Number3 = 3,

        [Display(Name = "4")]
        Number4 = 4,

        [Display(Name = "5")]
        Number5 = 5,

        [Display(Name = "6")]
        Number6 = 6,
    }
}
