/*
 * Presents one mission as a list card. Most properties read through to the mission and its detail
 * on each access. The clear condition and the reward thumbnail are computed once in the
 * constructor. The receive button pushes the mission onto a subject, which callers observe through
 * OnClickReceiveAsObservable. At most one of the three thumbnail view models is set.
 */
using System;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Reward;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.PageViewModels.Item;
using UniRx;

namespace UI.Scripts.PageViewModels.Mission
{
    public class MissionListCardViewModel : IMissionListCardViewModel
    {
        private const string REWERD_RESOURCE_ID_FORMAT_STRING = "D4"; 
        
        public MissionListCardViewModel(Program.Scripts.Domains.Missions.Mission mission)
        {
            // Mission must be assigned first, because the steps below read it through the reward
            // properties.
            Mission = mission;
            _onClickReceiveSubject = new Subject<Program.Scripts.Domains.Missions.Mission>();
            // Condition is seeded once from the mission's state. Nothing in this class updates it
            // afterward.
            Condition = new ReactiveProperty<ClearCondition>(GetClearCondition());
            InitializeThumbnailPartsViewModel();
        }

        public Program.Scripts.Domains.Missions.Mission Mission { get; }

        /// <summary>
        /// Returns the subject itself. Each OnClickReceiveButton call delivers this card's mission
        /// to every current subscriber.
        /// </summary>
        public IObservable<Program.Scripts.Domains.Missions.Mission> OnClickReceiveAsObservable()
        {
            return _onClickReceiveSubject;
        }

        /// <summary>
        /// These getters read the mission on each access, so they reflect its current values.
        /// </summary>
        public string MissionThumbnailImageID => Mission.IconID;
        public string MissionDetail => Mission.MissionDetail.Description;
        public DateTime MissionTimeLimit => Mission.MissionDetail.EndDate;
        public RewardType Reward => Mission.MissionDetail.GetRewardType();

        public string RewardResourceID => Mission.MissionDetail.GetRewardIconID();

        public int RewardGrade => Mission.MissionDetail.GetRewardGrade();
        public string RewardName => Mission.MissionDetail.GetRewardName();
        public int RewardAmount => Mission.MissionDetail.GetRewardAmount();
        public int AchievementCount => Mission.MissionDetail.GetAchievementCount();
        public int AchievementMaxCount => Mission.MissionDetail.GetAchievementMaxCount();
        public ReactiveProperty<ClearCondition> Condition { get; }
        public MissionCategory Category => Mission.GetMissionCategory();
        
        public ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; private set; }
        public ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; private set; }
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; private set; }
        private readonly Subject<Program.Scripts.Domains.Missions.Mission> _onClickReceiveSubject;

        public void OnClickReceiveButton()
        {
            _onClickReceiveSubject.OnNext(Mission);
        }
        
        private Program.Scripts.Domains.Missions.ClearCondition GetClearCondition()
        {
            // Received is checked before cleared, so a mission that is both cleared and received
            // reports RewardGot.
            if (Mission.MissionDetail.IsRecieved())
            {
                return Program.Scripts.Domains.Missions.ClearCondition.RewardGot;
            }
            
            if (Mission.MissionDetail.IsCleared())
            {
                return Program.Scripts.Domains.Missions.ClearCondition.Completed;
            }
            
            return Program.Scripts.Domains.Missions.ClearCondition.InProgress;
        }

        private void InitializeThumbnailPartsViewModel()
        {
            CommonMissionCharacterThumbnailViewModel commonCharacterThumbnailViewModel = null;
            CommonMissionEquipmentThumbnailViewModel commonEquipmentThumbnailViewModel = null;
            ItemThumbnailViewModel commonItemThumbnailViewModel = null;
            
            // Reward types other than these three leave all three thumbnails null.
            switch (Reward)
            {
                case RewardType.Character:
                    // The character thumbnail gets isNew false and a level of 0 in place of the
                    // default 1. Its type stays None.
                    commonCharacterThumbnailViewModel = new CommonMissionCharacterThumbnailViewModel(
                        RewardResourceID,
                        RewardGrade,
                        false,
                        0
                    );
                    break;

                case RewardType.Equipment:
                    // Equipment ID and level are passed as 0 and the type stays None; only grade
                    // and resource ID come from the reward.
                    commonEquipmentThumbnailViewModel = new CommonMissionEquipmentThumbnailViewModel(
                        0,
                        RewardGrade,
                        false,
                        RewardResourceID,
                        equipmentLevel: 0
                    );
                    break;

                case RewardType.Item:
                    commonItemThumbnailViewModel = new ItemThumbnailViewModel(
                        RewardResourceID
                    );
                    break;

            }

            // All three are assigned together, so the ones that do not match the reward type are
            // set to null.
            CommonCharacterThumbnailViewModel = commonCharacterThumbnailViewModel;
            CommonEquipmentThumbnailViewModel = commonEquipmentThumbnailViewModel;
            CommonItemThumbnailViewModel = commonItemThumbnailViewModel;
        }
        


    }
}
