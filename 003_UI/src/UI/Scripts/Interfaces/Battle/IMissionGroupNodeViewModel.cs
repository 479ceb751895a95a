using Program.Scripts.Domains.Reward;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// One mission row.
    /// </summary>
    public interface IMissionGroupNodeViewModel
    {
        /// <summary>
        /// 実績の達成状態
        /// </summary>
        MissionAchieveType AchieveType { get; }

        /// <summary>
        /// 実績のテキスト
        /// </summary>
        string MissionDescription { get; }

        /// <summary>
        /// リワードのタイプ
        /// </summary>
        RewardType RewardType { get; }

        /// <summary>
        /// リワードのリソースID
        /// </summary>
        string ResourceId { get; }

        /// <summary>
        /// リワードの数量
        /// </summary>
        int RewardCount { get; }
    }
}
