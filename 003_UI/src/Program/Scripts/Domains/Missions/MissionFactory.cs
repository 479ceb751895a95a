/*
 * Converts API mission models into domain Mission objects. MakeList flattens the daily, weekly and
 * beginner groups into one list tagged with their type, and MakeEventList does the same for an
 * event's accumulation missions. Make builds each mission's detail, reward and status from its
 * model, translating reward kinds through a static map.
 */
using System.Collections.Generic;
using System.Linq;
using Model = App.Models.Mission;
using ModelList = App.Models.MissionList;
using ModelReward = App.Models.MissionReward.ContentType;
using ModelEventList = App.Models.EventMissionList;
using Program.Scripts.Domains.Reward;
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Missions
{
    public class MissionFactory
    {
        public static List<Mission> MakeList(ModelList missionModelList)
        {
            // The result runs daily, then weekly, then beginner, with each group in model order. A
            // null or empty group adds nothing, so three empty groups give an empty list.
            List<Mission> missionList = new List<Mission>();

            //Daily
            if (missionModelList.daily != null && missionModelList.daily.Count > 0)
            {
                missionList.AddRange(missionModelList.daily.
                                     Select(mission => Make(MissionType.Daily, mission)).ToList()
                                    );
            }
            //Weekly
            if (missionModelList.weekly != null && missionModelList.weekly.Count > 0)
            {
                missionList.AddRange(missionModelList.weekly.
                                     Select(mission => Make(MissionType.Weekly, mission)).ToList()
                                    );
            }
            //Beginner
            if (missionModelList.beginner != null && missionModelList.beginner.Count > 0)
            {
                missionList.AddRange(missionModelList.beginner.
                                     Select(mission => Make(MissionType.Beginner, mission)).ToList()
                                    );
            }

            return missionList;
        }

        public static List<Mission> MakeEventList(ModelEventList models)
        {
            // Only the accumulation group is read, and every entry becomes a CumulativeEvent
            // mission.
            return models.accumulation.Select(model => Make(MissionType.CumulativeEvent, model)).ToList();
        }

        /// <summary>
        /// ミッション情報を作成
        /// </summary>
        /// <param name="type">ミッションのタイプ</param>
        /// <param name="mission">ミッションの実体データ</param>
        public static Mission Make(MissionType type, Model mission)
        {
            // Reward fields are copied into an ItemReward whatever their kind, so the mapped
            // RewardType is what tells character, equipment and item rewards apart. The static map
            // is initialised before any static method of the class runs, so its position below
            // this method does not matter, and a reward type missing from it makes the lookup
            // throw KeyNotFoundException. Progress comes from achievementCount and requiredCount,
            // cast to int, so 3 and 5 give 3 of 5, with rewardGot as the received flag.
            MissionDetail missionDetail = new MissionDetail(
                type,
                mission.master.description,
                new ItemReward(
                    mission.master.reward.id,
                    mission.master.reward.name,
                    mission.master.reward.count,
                    mission.master.reward.resourceID,
                    mission.master.reward.grade,
                    MissionRewardTypeIndexMap[mission.master.reward.type]
                ),
                new UnixTime(mission.endDate),
                new MissionStatus((int)mission.achievementCount, (int)mission.master.requiredCount, mission.rewardGot)
            );

            // The mission ID is cast to int. The icon comes from master.resourceID, not from the
            // reward's resourceID.
            return new Mission(new ID((int)mission.id), mission.master.resourceID, missionDetail);
        }

        /// <summary>
        /// BillingCurrency (the wire's fourth kind) is shown as an Item reward, so its separate kind
        /// is lost past this point.
        /// </summary>
        private static readonly Dictionary<ModelReward, RewardType> MissionRewardTypeIndexMap = new Dictionary<ModelReward, RewardType>
        {
            { ModelReward.Character, RewardType.Character },
            { ModelReward.Equipment, RewardType.Equipment },
            { ModelReward.Item, RewardType.Item },

            // 連携フィールドが配布券非対応
            { ModelReward.BillingCurrency, RewardType.Item },
        };
    }
}
