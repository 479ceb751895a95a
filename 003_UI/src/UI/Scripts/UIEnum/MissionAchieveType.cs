using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ミッション達成状態列挙
    /// </summary>
    public enum MissionAchieveType {

        /// <summary>
        /// 未達成
        /// </summary>
        NotAchieved,

        /// <summary>
        /// 現在達成中
        /// </summary>
        AchieveNow,

        /// <summary>
        /// 達成済み
        /// </summary>
        Achieved,
    }
}
