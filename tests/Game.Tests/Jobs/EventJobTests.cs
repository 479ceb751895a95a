using System.Linq;
using Program.Scripts.Components.Event;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using UniRx;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// A limited-time event as the home page's event button and the event pages use it: the events
    /// in progress, the event's info (LimitedQuestMainTransition), its key spent on the limited
    /// quests (LimitedQuestUnlockPopupViewModel), the info read again.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class EventJobTests
    {
        [Fact]
        public void AKeyOpensTheLimitedQuestsOfTheEventInProgress()
        {
            var events = ServerSession.Await(EventComponent.Instance.WatchEventsInProgress().First());
            var eventID = events.First(e => e.EventType == EventType.LimitedQuest).EventID;
            var component = EventLimitedQuestComponent.Instance;
            component.FlagAsDirty();
            var info = ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());

            Assert.Equal(EventPeriod.PlayPeriod, info.EventPeriod);
            Assert.NotEmpty(info.LimitedQuests);
            Assert.All(info.LimitedQuests, q => Assert.Equal(LimitedQuestStatus.Unlockable, q.Status));
            Assert.False(info.AreLimitedQuestsUnlocked());
            var keys = info.EventQuestKey.Amount;
            Assert.True(keys > 0);

            ServerSession.Await(component.UseLimitedQuestKey());
            component.FlagAsDirty();
            var again = ServerSession.Await(component.WatchEventLimitedQuestInfo(eventID).First());

            Assert.True(again.AreLimitedQuestsUnlocked());
            Assert.Equal(info.LimitedQuests.Count, again.LimitedQuests.Count);
            Assert.All(again.LimitedQuests, q => Assert.Equal(LimitedQuestStatus.Unlocked, q.Status));
            Assert.True(again.EventQuestKey.Amount < keys);
        }
    }
}
