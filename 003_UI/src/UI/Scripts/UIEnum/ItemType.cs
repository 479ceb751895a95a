using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// アイテムの種類
    /// </summary>
    public enum ItemType {

        /// <summary>
        /// アイテム
        /// </summary>
        [Display(Name = "アイテム")]
        Item = 0,

        /// <summary>
        /// 進化素材
        /// </summary>
        [Display(Name = "進化素材")]
        EvolutionMaterial = 1,

        /// <summary>
        /// 召喚券
        /// </summary>
        [Display(Name = "召喚券")]
        SummonTicket = 2,

        /// <summary>
        /// 選択券
        /// </summary>
        [Display(Name = "選択券")]
        SelectedTicket = 3,
    }
}
