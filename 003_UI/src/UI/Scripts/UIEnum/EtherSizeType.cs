using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// エーテルサイズ列挙
    /// </summary>
    public enum EtherSizeType {

        //小
        Small = 1,

        //中
        Medium = 2,

        //大
        Large = 3,
    }
}
