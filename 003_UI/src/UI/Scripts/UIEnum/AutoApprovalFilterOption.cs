/*
 * None is 0 and the default value; ON is 1 and OFF is 2.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 自動承認状態列挙
    /// </summary>
    public enum AutoApprovalFilterOption {

        None,
        ON,
        OFF
    }
}
