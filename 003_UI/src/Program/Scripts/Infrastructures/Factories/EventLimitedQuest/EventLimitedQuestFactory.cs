/*
 * Wraps an event-limited quest model in EventLimitedQuestInfo as is; the factory holds no state
 * and reads no fields itself, leaving any conversion to that constructor.
 */
using AppModels = App.Models;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.EventLimitedQuest
{
    public class EventLimitedQuestFactory
    {
        public EventLimitedQuestFactory()
        {
        }

        public EventLimitedQuestInfo Make(AppModels.EventLimitedQuest eventLimitedQuestModel)
        {
            return new EventLimitedQuestInfo(eventLimitedQuestModel);
        }
    }
}
