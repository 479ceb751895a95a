/*
 * Holds the client-side state of a limited-quest event built from its server model. The
 * constructor copies event data, splits the event chapter's episode quests into cleared (unlocked)
 * and uncleared (locked) stories, and pairs limited-quest statuses with the limited chapter's
 * quests through MakeLimitedQuests. UpdateByLimitedQuestUnlockResult rebuilds only the
 * limited-quest part after an unlock, and the Notify methods swap in a cleared notification. Each
 * of these returns the same instance, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using EventLimitedQuestOpenQuest = App.Models.EventLimitedQuestOpenQuest;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.Event;
using ID = Program.Scripts.Domains.Event.ID;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Utils;
using Program.Scripts.Domains.Missions;
using System.Linq;

namespace Program.Scripts.Domains.EventLimitedQuest
{
    public class EventLimitedQuestInfo : IMissionEventInfo
    {
        /// <summary>
        /// Local-time end of the current period, compared by Dirty against DateTime.Now, the same
        /// clock it was built from.
        /// </summary>
        private DateTime _currentPeriodEndsAt;
        private bool _dirty;

        public EventLimitedQuestInfo(App.Models.EventLimitedQuest limitedQuestModel)
        {
            // Goes through the setter, so only the flag is cleared; the period check still
            // applies.
            Dirty = false;

            EventID = new ID(limitedQuestModel.eventId);
            EventType = EventType.LimitedQuest;
            EventPeriod = (EventPeriod) limitedQuestModel.period;
            ShowCaseID = limitedQuestModel.eventShowCaseId;
            ResourceID = limitedQuestModel.resourceId;
            BgmID = limitedQuestModel.bgmId;
            HowToPlayResourceID = limitedQuestModel.subtutorial.popupResourceId;
            HowToPlayPageCount = limitedQuestModel.subtutorial.popupPages;
            EventCurrency = new EventItem(limitedQuestModel.eventCurrency);
            EventQuestKey = new EventItem(limitedQuestModel.eventQuestKey);
            EventQuestChapter = ChapterFactory.Make(limitedQuestModel.eventQuestChapter);
            ShopRewardCount = limitedQuestModel.claimableShopRewardsNum;
            MissionRewardCount = limitedQuestModel.claimableMissionRewardsNum;

            // Needs EventQuestChapter set above; only cleared Episode quests count, and other
            // quest types appear in neither story list.
            UnlockedStories = EventQuestChapter.NormalCollection.QuestList
                .Where(quest => quest.QuestType == QuestType.Episode)
                .Where(quest => quest.IsCleared())
                .Select(quest => quest.GetScenario())
                .ToList();

            // Uncleared episode scenarios come first, followed by scenarios built from the model's
            // lockedQuestEpisodes.
            LockedStories = 
                 EventQuestChapter.NormalCollection.QuestList
                .Where(quest => quest.QuestType == QuestType.Episode)
                .Where(quest => !quest.IsCleared())
                .Select(quest => quest.GetScenario())
                .Concat(limitedQuestModel.lockedQuestEpisodes.Select(ScenarioFactory.Make)).ToList();

            LimitedQuestChapter = ChapterFactory.Make(limitedQuestModel.limitedQuestsChapter);
            // The chapter must exist first, since MakeLimitedQuests pairs statuses with its Normal
            // quests.
            LimitedQuests = MakeLimitedQuests(limitedQuestModel.limitedQuestInfo, LimitedQuestChapter);
            // Stored as an absolute UTC time so AreLimitedQuestsUnlocked stays correct as time
            // passes without a refetch.
            LimitedQuestLockedAt = new UnixTime(DateTime.UtcNow.AddSeconds(limitedQuestModel.limitedQuestLockedRemainSecond));
            _currentPeriodEndsAt = DateTime.Now.AddSeconds(limitedQuestModel.currentPeriodRemainingSeconds);
            Notifications = new EventNotification(limitedQuestModel.notification);
        }
        public int ShowCaseID { get; private set; }
        public List<LimitedQuest> LimitedQuests { get; private set; }
        public Chapter LimitedQuestChapter { get; private set; }
        public List<Scenario> UnlockedStories { get; private set; }
        public List<Scenario> LockedStories { get; private set; }
        public Chapter EventQuestChapter { get; private set; }
        public EventNotification Notifications { get; private set; }
        public EventItem EventCurrency { get; private set; }
        public EventItem EventQuestKey { get; private set; }
        public UnixTime LimitedQuestLockedAt { get; private set; }
        public int ShopRewardCount { get; private set; }
        public int MissionRewardCount { get; private set; }

		public string BgmID { get; private set; }

		public string ResourceID { get; private set; }

		public EventPeriod EventPeriod { get; private set; }
		public EventType EventType { get; private set; }

		public int HowToPlayPageCount { get; private set; }

		public string HowToPlayResourceID { get; private set; }

        public ID EventID { get; private set; }

        /// <summary>
        /// Setting false clears only the flag; once the period end has passed it still reads true.
        /// </summary>
        public bool Dirty {
            get
            {
                return _dirty || DateTime.Now >= _currentPeriodEndsAt;
            }
            set
            {
                _dirty = value;
            }
        }

        /// <summary>
        /// Stories, currency and notifications keep their earlier values. The chapter is rebuilt
        /// before the quests so they pair with the new chapter.
        /// </summary>
        public EventLimitedQuestInfo UpdateByLimitedQuestUnlockResult(EventLimitedQuestOpenQuest unlockResult)
        {
            LimitedQuestLockedAt = new UnixTime(DateTime.UtcNow.AddSeconds(unlockResult.limitedQuestLockedRemainSecond));
            LimitedQuestChapter = ChapterFactory.Make(unlockResult.limitedQuestsChapter);
            LimitedQuests = MakeLimitedQuests(unlockResult.limitedQuestInfo, LimitedQuestChapter);
            EventQuestKey = new EventItem(unlockResult.eventQuestKey);
            return this;
        }

        public bool AreAllLimitedQuestsLocked()
        {
            // An empty list yields true.
            return LimitedQuests.All(limitedQuest => limitedQuest.Status == LimitedQuestStatus.Locked);
        }

        /// <summary>
        /// 解放中で、挑戦回数上限に達しておらず、また周回報告が未完了であるLimitedQuestが1つでもあるかどうか
        /// </summary>
        public bool HasPlayableUnclearedQuests()
        {
            // An empty list yields false.
            return LimitedQuests
            .Where(limitedQuest => limitedQuest.Status != LimitedQuestStatus.Locked)
            .Where(limitedQuest => limitedQuest.Status != LimitedQuestStatus.ChallengeLimitReached)
            .Any(limitedQuest => !limitedQuest.Quest.IsCleared());
        }

        public bool AreLimitedQuestsUnlocked()
        {
            // Compared in whole epoch seconds. Example: 3600 remaining seconds keeps this true for
            // about an hour, while zero remaining gives false.
            return LimitedQuestLockedAt.EpochSecond > new UnixTime(DateTime.UtcNow).EpochSecond;
        }

        public EventLimitedQuestInfo NotifyGiftedCurrencyNotificationViewed()
        {
            // Keeps QuestUnlocked and zeroes the gifted key amount.
            Notifications = new EventNotification(Notifications.QuestUnlocked, 0);
            return this;
        }

        public EventLimitedQuestInfo NotifyQuestUnlockedNotificationViewed()
        {
            // Clears QuestUnlocked and keeps the gifted amount.
            Notifications = new EventNotification(false, Notifications.KeyItemGiftedAmount);
            return this;
        }

        private List<LimitedQuest> MakeLimitedQuests(IEnumerable<App.Models.LimitedQuest> questStatuses, Chapter chapter)
        {
            var quests = chapter.GetGroupByDifficurity(Difficulity.Normal).QuestList;
            // Pairs by position, status i with Normal quest i, and Take keeps quests[i] in range.
            // With 5 statuses and 3 quests there are 3 results; with 2 statuses and 3 quests, the
            // third quest gets none.
            return questStatuses.Take(quests.Count)
                .Select((status, i) => new LimitedQuest(status, quests[i])).ToList();
        }
    }
}
