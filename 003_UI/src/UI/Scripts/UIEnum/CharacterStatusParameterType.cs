using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// キャラステータス詳細列挙
    /// </summary>
    public enum CharacterStatusParameterType {

        /// <summary>
        /// None is 0 for unset, so Hp through Agility take 1 to 4.
        /// </summary>
        None,       //設定なし
        Hp,         //体力
        Attack,     //力
        Defense,    //技
        Agility,    //速さ
    }
}
