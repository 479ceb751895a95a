/*
 * On is 0 and thus the default; Off is 1. This is the reverse of AutoApprovalFilterOption, where
 * ON is 1.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルド検索「空き無しを含む」フィルターんせんたくしれっきょ
    /// </summary>
    public enum IncludeNoCapacityFilterOption {

        On,
        Off
    }
}
