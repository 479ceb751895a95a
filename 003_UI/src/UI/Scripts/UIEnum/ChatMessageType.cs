using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// チャットメッセージタイプ列挙
    /// </summary>
    public enum ChatMessageType {

        //メッセージ
        [Display(Name = "メッセージ")]
        MESSAGE,

        //スタンプ
        [Display(Name = "スタンプ")]
        STAMP
    }
}
