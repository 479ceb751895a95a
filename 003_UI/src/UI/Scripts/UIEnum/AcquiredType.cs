using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 獲得状態列挙
    /// </summary>
    public enum AcquiredType {
        //獲得
        Acquired,

        //未獲得
        Unacquired,
    }
}
