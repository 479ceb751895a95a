/*
 * One mission card: thumbnail, detail text, time limit, category, progress as AchievementCount out
 * of AchievementMaxCount, and the reward's type, resource, name and amount. Separate character,
 * equipment and item thumbnail view models cover the different reward kinds. OnClickReceiveButton
 * is the receive action.
 */
using System;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Reward;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.Interfaces.Mission
{
    public interface IMissionListCardViewModel
    {
        string MissionThumbnailImageID { get; }

        string MissionDetail { get; }

        DateTime MissionTimeLimit { get; }

        RewardType Reward { get; }

        string RewardResourceID { get; }

        string RewardName { get; }

        int RewardAmount { get; }

        int AchievementCount { get; }

        int AchievementMaxCount { get; }

        /// <summary>
        /// Exposed as a ReactiveProperty rather than a read-only one, so any holder can both
        /// observe and set the ClearCondition while the card is shown.
        /// </summary>
        ReactiveProperty<ClearCondition> Condition { get; }
        MissionCategory Category { get; }

        ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }

        ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }

        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }

        void OnClickReceiveButton();
    }
}
