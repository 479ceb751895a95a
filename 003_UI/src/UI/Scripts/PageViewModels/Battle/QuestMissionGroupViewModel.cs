/*
 * Builds the post-quest result data: reward money, the user rank-up animation steps, the mission
 * rows that carry rewards, and an optional completion reward popup. The rank-up steps split a
 * fixed animation time across each rank crossed, in proportion to how much of the bar each one
 * fills. Everything is computed once in the constructor from the quest end result, except the
 * mission list copy and the rank-max check, which are evaluated on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Domains.Reward;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    public class QuestMissionGroupViewModel : IQuestMissionGroupViewModel
    {
        public string ResourceID
        {
            get { return _endQuestResult.After.Icon; }
        }

        public long RewardMoney { get; private set; }
        public List<IUserRankUpViewModel> UserRankUpParamList { get; private set; }

        public List<IMissionGroupNodeViewModel> QuestMissionGroupList
        {
            get
            {
                // Each read returns a new list, so callers can change it without touching the
                // stored rows.
                return _questMissionGroupList.Cast<IMissionGroupNodeViewModel>().ToList();
            }
        }

        public bool IsAlreadyRankMax
        {
            get
            {
                // Compares the first step's rank (the starting rank after a rank-up, else the
                // current rank) with the maximum level after the quest.
                var param = UserRankUpParamList.First();
                return param.Rank == param.MaxLevel;
            }
        }
        public IBattleResultPopupRankupViewModel RankUpResultViewModel { get; private set; }
        public ICompleteRewardPopupViewModel CompleteViewModel { get; private set; }
        public QuestMissionGroupViewModel(long rewardMoney, EndQuestResult endQuestResult,int chapter, string caption, string diffculty)
        {
            _endQuestResult = endQuestResult;
            RewardMoney = rewardMoney;            
            UserRankUpParamList = MakeRankUpData(endQuestResult);
            RankUpResultViewModel = new BattleResultPopupRankupViewModel(_endQuestResult);
            // Only achievements with a reward become rows, ordered by Index.
            _questMissionGroupList = _endQuestResult.Achievements
                .Where(x => x.Reward != null)
                .OrderBy(x => x.Index)
                .Select(x => new MissionGroupNodeViewModel(x))
                .ToList();

            // Null when the quest has no completion reward.
            CompleteViewModel = MakeCompleteRewardData(endQuestResult, chapter, caption, diffculty);
        }

        /// <summary>
        /// Returns one step when the rank is unchanged. Otherwise it returns a step finishing the
        /// old rank, one full-bar step for each rank in between, and a step filling the new rank.
        /// Example: going from rank 5 at 30 of 100 exp to rank 7 at 50 of 200 gives 0.7 + 1 + 0.25
        /// = 1.95 bars. The steps then last 1.5*0.7/1.95 ≈ 0.54, 1.5/1.95 ≈ 0.77 for rank 6, and
        /// 1.5*0.25/1.95 ≈ 0.19, summing to 1.5.
        /// </summary>
        List<IUserRankUpViewModel> MakeRankUpData(EndQuestResult endQuestResult)
        {
            var before = endQuestResult.Before;
            var after = endQuestResult.After;
            var rankDifference = after.Rank - before.Rank;
            // The AP maximum after the quest, truncated to int, is passed to every step.
            var afterMaxAp = (int)after.AP.AP;
            var animeTimerate = 1.0f;
            var paramList = new List<IUserRankUpViewModel>();

            //ランクアップがない
            if (rankDifference == 0)
            {
                paramList.Add(new UserRankUpViewModel(
                    after.Rank,
                    before.Exp,
                    after.Exp,
                    after.NeedExpAll,
                    afterMaxAp,
                    after.MaxLevel,
                    ANIMATION_TIME_TOTAL * animeTimerate));
            }
            else
            {
                // ランクアップ直前のパーセント　％
                var steppedAccumulatePercent = 1 - ((float)before.Exp / before.NeedExpAll);
                // 最終ランクのパーセント　％
                var afterAccumulatePercent = (float)after.Exp / after.NeedExpAll;
                // Total bars crossed: the rank-ups minus the final one, plus the remainder of the
                // old bar and the filled part of the new one.
                var totalAccumulatePercent = rankDifference - 1 + steppedAccumulatePercent + afterAccumulatePercent;
                animeTimerate = steppedAccumulatePercent / totalAccumulatePercent;

                // ランクアップ直前のパラメーター生成
                paramList.Add(new UserRankUpViewModel(
                    before.Rank,
                    before.Exp,
                    before.NeedExpAll,
                    before.NeedExpAll,
                    afterMaxAp,
                    after.MaxLevel,
                    ANIMATION_TIME_TOTAL * animeTimerate)
                    );

                animeTimerate = 1.0f / totalAccumulatePercent;
                // Ranks strictly between the old and new rank, which is empty for a single
                // rank-up. Each is shown as 0 to 100 of 100, a full bar.
                var steppedParamList = Enumerable.Range(before.Rank + 1, rankDifference - 1)
                    .Select(rank => new UserRankUpViewModel(
                         rank,
                         0,
                         100,
                         100,
                         afterMaxAp,
                         after.MaxLevel,
                         ANIMATION_TIME_TOTAL * animeTimerate))
                    .Cast<IUserRankUpViewModel>();
                paramList.AddRange(steppedParamList);

                animeTimerate = afterAccumulatePercent / totalAccumulatePercent;
                //ランクアップ後のパラメータ生成
                paramList.Add(new UserRankUpViewModel(
                    after.Rank,
                    0,
                    after.Exp,
                    after.NeedExpAll,
                    afterMaxAp,
                    after.MaxLevel,
                    ANIMATION_TIME_TOTAL * animeTimerate));
            }

            //ランクアップで10ランク到達で広告
            if (before.Rank < 10 && after.Rank >= 10)
            {
                // Fires only for the result that crosses from below 10 to 10 or more.
                AdjustController.TrackRankOver10Event();
            }

            return paramList;
        }

        /// <summary>
        /// Picks the thumbnail by reward type. Character and equipment rewards add a grade plus a
        /// unit type or main effect; any other type shows only the icon.
        /// </summary>
        private ICompleteRewardPopupViewModel MakeCompleteRewardData(EndQuestResult endQuestResult,int chapter, string caption,  string diffculty)
        {
            var reward = endQuestResult.CompleteReward;

            if (reward == null)
            {
                return null;
            }

            switch (reward.Type)
            {
                case RewardType.Character:
                    var characterReward = reward as CharacterReward;
                    var completeRewardCharacterThmbanilViewModel = new CompleteRewardCharacterThmbanilViewModel(reward.IconID,
                        characterReward.Grade, characterReward.UnitType);
                    return new CompleteRewardPopupViewModel(caption, reward.Amount, reward.Name, completeRewardCharacterThmbanilViewModel,chapter, diffculty);
                
                case RewardType.Equipment:
                    var equipmentReward = reward as EquipmentReward;

                    var completeRewardEquipmentThmbanilViewModel = new CompleteRewardEquipmentThmbanilViewModel(reward.IconID, equipmentReward.Grade, equipmentReward.MainEffectType);
                    return new CompleteRewardPopupViewModel(caption, reward.Amount, reward.Name, completeRewardEquipmentThmbanilViewModel, chapter, diffculty);

                default:
                    var completeRewardItemThmbanilViewModel = new CompleteRewardItemThmbanilViewModel(reward.IconID);
                    return new CompleteRewardPopupViewModel(caption, reward.Amount, reward.Name, completeRewardItemThmbanilViewModel,  chapter, diffculty);
            }
        }

        private readonly EndQuestResult _endQuestResult;
        private readonly List<MissionGroupNodeViewModel> _questMissionGroupList;
        /// <summary>
        /// The total rank-up animation time, split among the steps by their share of the bars
        /// crossed.
        /// </summary>
        private const float ANIMATION_TIME_TOTAL = 1.5f;
    }


    /// <summary>
    /// One rank-up animation step: the bar moves from BeforeExp to AfterExp out of MaxExp over
    /// AnimeTime.
    /// </summary>
    public class UserRankUpViewModel : IUserRankUpViewModel
    {
        public UserRankUpViewModel(int rank, long beforeExp, long afterExp, long maxExp, int afterMaxAp, int maxLevel, float animeTime)
        {
            Rank = rank;
            BeforeExp = beforeExp;
            AfterExp = afterExp;
            MaxExp = maxExp;
            AfterMaxAP = afterMaxAp;
            MaxLevel = maxLevel;
            AnimeTime = animeTime;
        }
        public int Rank { get; private set; }

        public int MaxLevel { get; private set; }
        public long BeforeExp { get; private set; }
        public long AfterExp { get; private set; }
        public int AfterMaxAP { get; private set; }
        public long MaxExp { get; private set; }
        /// <summary>
        /// True when the step ends on a full bar, as the pre-rank-up and in-between steps do; the
        /// final step is true only if its exp equals the requirement.
        /// </summary>
        public bool IsRankUp { get { return AfterExp == MaxExp; } }
        public float AnimeTime { get; private set; }
    }
}
