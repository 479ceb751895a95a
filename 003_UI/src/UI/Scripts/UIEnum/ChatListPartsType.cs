using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// チャットリスト部品タイプ列挙
    /// </summary>
    public enum ChatListPartsType {

        //ユーザー
        [Display(Name = "ユーザー")]
        USER,

        //ギルド
        [Display(Name = "ギルド")]
        GUILD
    }
}
