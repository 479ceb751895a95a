using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ログインボーナスの報酬タイプ
    /// </summary>
    public enum LoginBonusRewardType {
        //キャラクター
        Character,

        //装備
        Equipment,

        //アイテム
        Item,

        //課金通貨
        Currency,
    }
}
