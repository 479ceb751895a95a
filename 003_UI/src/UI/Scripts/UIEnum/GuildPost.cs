using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルドポスト列挙
    /// </summary>
    public enum GuildPost {

        /// <summary>
        /// SortOrder ranks Master 3, SubMaster 2 and General 1, reversing their enum values 1 to 3;
        /// None is 0 in both.
        /// </summary>
        [Program.Scripts.Utils.SortOrder(0)]
        None = 0,

        /// <summary>
        /// マスター
        /// </summary>
        [Program.Scripts.Utils.SortOrder(3)]
        Master,

        /// <summary>
        /// サブマスター
        /// </summary>
        [Program.Scripts.Utils.SortOrder(2)]
        SubMaster,

        /// <summary>
        /// 一般
        /// </summary>
        [Program.Scripts.Utils.SortOrder(1)]
        General,
    }
}
