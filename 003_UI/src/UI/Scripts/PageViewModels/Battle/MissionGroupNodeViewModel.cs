/*
 * Holds the display data of one quest mission row, copied once from an achievement's type and name
 * and its reward's icon, type and amount.
 */
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Domains.Reward;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// ミッションノードVM
    /// </summary>
    public class MissionGroupNodeViewModel : IMissionGroupNodeViewModel
    {
        /// <summary>
        /// The reward is dereferenced, so the achievement must have one; QuestMissionGroupViewModel
        /// filters out those without. Values are copied, so later changes to the achievement do not
        /// show here.
        /// </summary>
        public MissionGroupNodeViewModel(Achievement achievement)
        {
            AchieveType = achievement.AchieveType;
            MissionDescription = achievement.Name;
            RewardType = achievement.Reward.Type;
            ResourceId = achievement.Reward.IconID;
            RewardCount = achievement.Reward.Amount;
        }

        public MissionAchieveType AchieveType { get; private set; }
        /// <summary>説明</summary>
        public string MissionDescription { get; private set; }
        /// <summary>アイコン</summary>
        public RewardType RewardType { get; private set; }
        /// <summary>報酬リソースID</summary>
        public string ResourceId { get; private set; }
        /// <summary>報酬数</summary>
        public int RewardCount { get; private set; }
    }
}
