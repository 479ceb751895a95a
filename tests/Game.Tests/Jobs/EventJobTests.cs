/*
 * Drives the limited-quest event flow against the shared server session: it finds an event in
 * progress of the limited-quest type, reads its info, spends the event key and reads the info
 * again. Each reread is preceded by FlagAsDirty, which these tests call before every info read,
 * and only the first value of each watch stream is taken. The battle test runs as a fresh player
 * so its key and tries start unused, and it puts the session user's token back whatever happens.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Battle;
using Program.Scripts.Components.Communication;
using Program.Scripts.Components.Event;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Party;
using UI.Scripts.PageTransitions.Battle;
using UniRx;
using Xunit;
using DropItem = BattleStage.Scripts.Domain.Item.DropItem;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// A limited-time event as the home page's event button and the event pages use it: the events
    /// in progress, the event's info (LimitedQuestMainTransition), its key spent on the limited
    /// quests (LimitedQuestUnlockPopupViewModel), the info read again; a limited quest's battle
    /// (LimitedQuestBattleCardClickHandlerViewModel, SelectPartyView) counted in its tries.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class EventJobTests
    {
        /// <summary>
        /// Shared server fixture; its store registers players and issues their tokens.
        /// </summary>
        private readonly ServerSession _session;

        public EventJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void AKeyOpensTheLimitedQuestsOfTheEventInProgress()
        {
            // First() takes only the first emission of the watch stream, so the test doesn't wait
            // on later updates.
            var events = ServerSession.Await(EventComponent.Instance.WatchEventsInProgress().First());
            var eventID = events.First(e => e.EventType == EventType.LimitedQuest).EventID;
            var component = EventLimitedQuestComponent.Instance;
            component.FlagAsDirty();
            var info = ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());

            Assert.Equal(EventPeriod.PlayPeriod, info.EventPeriod);
            Assert.NotEmpty(info.LimitedQuests);
            Assert.All(info.LimitedQuests, q => Assert.Equal(LimitedQuestStatus.Unlockable, q.Status));
            Assert.False(info.AreLimitedQuestsUnlocked());
            // The key count before spending; the test asserts only that it drops.
            var keys = info.EventQuestKey.Amount;
            Assert.True(keys > 0);

            // Spending the key must flip every quest from Unlockable to Unlocked while keeping
            // their count.
            ServerSession.Await(component.UseLimitedQuestKey());
            component.FlagAsDirty();
            var again = ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());

            Assert.True(again.AreLimitedQuestsUnlocked());
            Assert.Equal(info.LimitedQuests.Count, again.LimitedQuests.Count);
            Assert.All(again.LimitedQuests, q => Assert.Equal(LimitedQuestStatus.Unlocked, q.Status));
            Assert.True(again.EventQuestKey.Amount < keys);
        }

        [Fact]
        public void AWonLimitedQuestBattleUsesOneOfItsTries()
        {
            // A player of their own, whose key and tries no other test has used.
            var player = _session.Store.Register("Event Player", "other-password", null);
            // All calls below run as the new player; the finally block restores the session user's
            // token.
            ApiClient.SetAccessTokenToHeader(_session.Store.IssueToken(player));
            try
            {
                var events = ServerSession.Await(EventComponent.Instance.WatchEventsInProgress().First());
                var eventID = events.First(e => e.EventType == EventType.LimitedQuest).EventID;
                var component = EventLimitedQuestComponent.Instance;
                component.FlagAsDirty();
                // The key can only be spent after the info is read, and the quests must be
                // unlocked before a battle starts.
                ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());
                ServerSession.Await(component.UseLimitedQuestKey());
                component.FlagAsDirty();
                var info = ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());
                var quest = info.LimitedQuests.First().Quest;

                // The progress ID returned here ties the reported result to this battle.
                var battle = ServerSession.Await(BattleCompornent.Instance.PostQuestBattleData(info.LimitedQuestChapter.ID, quest.Id, new PartySlot(1), null));
                var transit = new LimitedQuestLimitedQuestBattleTransitObject { Quest = quest, Chapter = info.LimitedQuestChapter, EventID = eventID };
                transit.SetPartyID(1);
                // A completed win with no drops, cleared in 3 turns.
                var outcome = new BattleResultUpData { Result = ResultType.Complete, DropItems = new List<DropItem>(), ClearTurns = 3 };
                ServerSession.Await(BattleCompornent.Instance.NotifyQuestBattleResult(battle.ProgressId, transit, outcome));
                component.FlagAsDirty();
                var again = ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());

                // The quest is found again by ID value, since the reread info holds new objects.
                var tries = again.LimitedQuests.Single(q => q.Quest.Id.Value == quest.Id.Value).Quest.GetQuestBattle().Conditions.ChallengeLimit;
                // One win counts as exactly one try, and CanChallenge staying true means the limit
                // is above one.
                Assert.Equal(1u, tries.CurrentCount);
                Assert.True(tries.CanChallenge);
            }
            finally
            {
                ApiClient.SetAccessTokenToHeader(_session.Store.IssueToken(_session.User));
            }
        }
    }
}
