using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// チャットページ会話タイプ列挙
    /// </summary>
    public enum ChatUserType {

        //プレイヤー
        [Display(Name = "プレイヤー")]
        PLAYER,

        //他プレイヤー
        [Display(Name = "他プレイヤー")]
        OPPONENT
    }
}
