using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 昇降順列挙
    /// </summary>
    public enum SortOrder {

        /// <summary>
        /// 昇順
        /// </summary>
        Ascending,

        /// <summary>
        /// 降順
        /// </summary>
        Descending,
    }
}
