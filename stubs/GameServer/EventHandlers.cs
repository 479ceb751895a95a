// Stand-in for the game's server: limited-time events, their limited quests and the keys that open them (EventHttp,
// EventLimitedQuestHttp).
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace GameServer
{
    public static class EventHandlers
    {
        // EventType.LimitedQuest, the one kind of event the client knows.
        public const int LIMITED_QUEST_EVENT_TYPE = 1;
        // QuestBattleErrorCode.TimeLimited: SelectPartyView tells the player the quest can't be played now.
        private const uint TIME_LIMITED = 13002;

        public static void Add(Router router)
        {
            router.Get("/event/openlist", c =>
            {
                var list = new EventOpenList();
                list.info.AddRange(InProgress(c.Store).Select(e => new EventOpenInfo { eventTypeId = LIMITED_QUEST_EVENT_TYPE, eventId = e.Id }));
                return UserHandlers.One(list);
            });
            // EventLimitedQuestHttp posts for the info and puts to open, both without a body.
            router.Post("/event/limited_quest/{}/info", Info);
            router.Put("/event/limited_quest/{}/open_quest", OpenQuests);
        }

        /// <summary>
        /// The events from their start to the end of their loot period.
        /// </summary>
        public static IEnumerable<EventMaster> InProgress(Store store)
        {
            var now = Store.Now;
            return store.Master.Events.Where(e => e.Start <= now && now < e.LootEnd);
        }

        /// <summary>
        /// The event in progress one of whose chapters has this id, or null.
        /// </summary>
        public static EventMaster OfChapter(Store store, int chapterId)
        {
            return InProgress(store).FirstOrDefault(e => e.Chapter.Id == chapterId || e.LimitedChapter.Id == chapterId);
        }

        /// <summary>
        /// An event's quests are played in its play period, its limited quests while a key keeps them open and
        /// tries are left today; else a 412 with the code the client's battle start handles.
        /// </summary>
        public static void RequirePlayable(ApiContext c, EventMaster ev, QuestMaster quest)
        {
            if (Store.Now >= ev.PlayEnd) throw ApiError.PreconditionFailed("event " + ev.Id + " is past its play period", TIME_LIMITED);
            if (!ev.LimitedChapter.Quests.Contains(quest)) return;
            if (OpenSeconds(c, ev) == 0) throw ApiError.PreconditionFailed("the limited quests of event " + ev.Id + " are not open", TIME_LIMITED);
            if (Plays(c, quest) >= ev.Challenges) throw ApiError.PreconditionFailed("quest " + quest.Id + " has no tries left today", TIME_LIMITED);
        }

        /// <summary>
        /// A limited quest's ended battle is one of its tries.
        /// </summary>
        public static void CountPlay(ApiContext c, QuestMaster quest)
        {
            if (!c.Store.Master.Events.Any(e => e.LimitedChapter.Quests.Contains(quest))) return;
            List<long> plays;
            if (!c.User.LimitedQuestPlays.TryGetValue(quest.Id, out plays)) c.User.LimitedQuestPlays[quest.Id] = plays = new List<long>();
            plays.Add(Store.Now);
        }

        /// <summary>
        /// The tries of a limited quest today (a UTC day).
        /// </summary>
        private static int Plays(ApiContext c, QuestMaster quest)
        {
            List<long> plays;
            return c.User.LimitedQuestPlays.TryGetValue(quest.Id, out plays) ? plays.Count(t => t / 86400 == Store.Now / 86400) : 0;
        }

        private static EventMaster Find(ApiContext c)
        {
            var found = InProgress(c.Store).FirstOrDefault(e => e.Id == c.IntArg(0));
            if (found == null) throw ApiError.NotFound("no event in progress " + c.Arg(0));
            return found;
        }

        private static IEnumerable<object> Info(ApiContext c)
        {
            var ev = Find(c);
            var now = Store.Now;
            var playing = now < ev.PlayEnd;
            // The first visit in the play period gives the keys; this answer alone tells of them.
            var gifted = 0;
            if (playing && c.User.EventsVisited.Add(ev.Id) && ev.KeyGift > 0)
            {
                c.Store.AddItem(c.User, ev.KeyItem, ev.KeyGift);
                gifted = ev.KeyGift;
            }
            var info = new App.Models.EventLimitedQuest
            {
                eventId = ev.Id,
                period = playing ? App.Models.EventLimitedQuest.EventPeriod.PlayPeriod : App.Models.EventLimitedQuest.EventPeriod.LootPeriod,
                // The event's missions whose rewards wait; its exchange shop's show case.
                claimableMissionRewardsNum = MissionHandlers.ReceivableOfEvent(c.Store, c.User, ev.Id),
                claimableShopRewardsNum = 0,
                eventShowCaseId = ev.ShowCase,
                resourceId = ev.ResourceId,
                bgmId = ev.BgmId,
                limitedQuestLockedRemainSecond = OpenSeconds(c, ev),
                eventQuestKey = Item(c, ev.KeyItem),
                eventCurrency = Item(c, ev.CurrencyItem),
                notification = new App.Models.EventNotification { keyItemGiftedAmount = gifted, questUnlocked = gifted > 0 && CanOpen(c, ev) },
                eventQuestChapter = Chapter(c, ev, ev.Chapter, false),
                limitedQuestsChapter = Chapter(c, ev, ev.LimitedChapter, true),
                subtutorial = new SubtutorialInfo { popupPages = ev.HowToPlayPages, popupResourceId = ev.ResourceId },
                currentPeriodRemainingSeconds = (int) ((playing ? ev.PlayEnd : ev.LootEnd) - now)
            };
            info.limitedQuestInfo.AddRange(Statuses(c, ev));
            return UserHandlers.One(info);
        }

        /// <summary>
        /// Spends the event's keys to open its limited quests for the master's minutes, within the play period.
        /// </summary>
        private static IEnumerable<object> OpenQuests(ApiContext c)
        {
            var ev = Find(c);
            // 412 is a refusal the client doesn't retry.
            if (Store.Now >= ev.PlayEnd) throw ApiError.PreconditionFailed("event " + ev.Id + " is past its play period");
            if (OpenSeconds(c, ev) > 0) throw ApiError.PreconditionFailed("the limited quests of event " + ev.Id + " are open already");
            c.Store.UseItem(c.User, ev.KeyItem, ev.KeyCost);
            c.User.EventQuestsOpenUntil[ev.Id] = Math.Min(Store.Now + ev.OpenMinutes * 60L, ev.PlayEnd);
            var result = new EventLimitedQuestOpenQuest
            {
                eventId = ev.Id,
                limitedQuestLockedRemainSecond = OpenSeconds(c, ev),
                eventQuestKey = Item(c, ev.KeyItem),
                limitedQuestsChapter = Chapter(c, ev, ev.LimitedChapter, true)
            };
            result.limitedQuestInfo.AddRange(Statuses(c, ev));
            return UserHandlers.One(result);
        }

        private static int OpenSeconds(ApiContext c, EventMaster ev)
        {
            long until;
            return c.User.EventQuestsOpenUntil.TryGetValue(ev.Id, out until) ? (int) Math.Max(0, until - Store.Now) : 0;
        }

        private static int Held(ApiContext c, int itemId)
        {
            int held;
            return c.User.Items.TryGetValue(itemId, out held) ? held : 0;
        }

        private static bool CanOpen(ApiContext c, EventMaster ev)
        {
            return Store.Now < ev.PlayEnd && OpenSeconds(c, ev) == 0 && Held(c, ev.KeyItem) >= ev.KeyCost;
        }

        /// <summary>
        /// One status a limited quest, in the chapter's order: its tries of today used up, else open, else openable
        /// with the keys held, else not.
        /// </summary>
        private static IEnumerable<LimitedQuest> Statuses(ApiContext c, EventMaster ev)
        {
            var status = OpenSeconds(c, ev) > 0 ? LimitedQuest.CardStatus.Released
                : CanOpen(c, ev) ? LimitedQuest.CardStatus.ReleasePossible
                : LimitedQuest.CardStatus.ReleaseImpossible;
            return ev.LimitedChapter.Quests.Select(q => new LimitedQuest
            {
                cardStatus = Plays(c, q) >= ev.Challenges ? LimitedQuest.CardStatus.FinishedToday : status
            });
        }

        private static EventLimitedQuestItem Item(ApiContext c, int itemId)
        {
            var master = c.Store.Master.Item(itemId);
            return new EventLimitedQuestItem { id = master.Id, name = master.Name, count = Held(c, itemId), resourceId = master.ResourceId };
        }

        private static App.Models.Chapter Chapter(ApiContext c, EventMaster ev, ChapterMaster chapter, bool limited)
        {
            var rate = QuestHandlers.ClearedRate(c, chapter);
            var list = new App.Models.Chapter.QuestList { achievementRate = rate, clearedRate = rate };
            if (chapter.CompleteReward != null)
            {
                var reward = chapter.CompleteReward;
                list.completeReward = Models.PresentContent(c.Store, reward.Type, reward.Id, reward.Count);
            }
            foreach (var quest in chapter.Quests)
            {
                var message = QuestHandlers.Quest(c, quest);
                // The limited quest cards show their tries of today.
                if (limited) message.battle.challengeLimit = new ChallengeLimit { currentCount = (uint) Plays(c, quest), maxCount = (uint) ev.Challenges };
                list.quests.Add(message);
            }
            var result = new App.Models.Chapter
            {
                id = chapter.Id, name = chapter.Name, number = chapter.Number, synopsis = chapter.Name,
                questBgResourceID = ev.ResourceId, showMaterialPage = false
            };
            // One difficulty is in the master data; it answers for all three.
            result.easyQuestList = list;
            result.normalQuestList = list;
            result.hardQuestList = list;
            return result;
        }
    }
}
