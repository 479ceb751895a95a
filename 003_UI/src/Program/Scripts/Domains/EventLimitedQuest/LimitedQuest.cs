/*
 * Pairs a limited quest's server status with its domain Quest.
 */
using Program.Scripts.Domains.Quest;

namespace Program.Scripts.Domains.EventLimitedQuest
{
    public class LimitedQuest
    {
        /// <summary>
        /// The status is a plain integer cast, with no range check on cardStatus.
        /// </summary>
        public LimitedQuest(App.Models.LimitedQuest model, global::Program.Scripts.Domains.Quest.Quest quest)
        {
            Quest = quest;
            // Same numbers: ReleaseImpossible, ReleasePossible, Released, FinishedToday.
            Status = (LimitedQuestStatus) model.cardStatus;
        }

        public Program.Scripts.Domains.Quest.Quest Quest { get; private set; }

        public LimitedQuestStatus Status { get; private set; }
    }
}
