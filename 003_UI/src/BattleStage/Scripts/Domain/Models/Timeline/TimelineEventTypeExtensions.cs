/*
 * Only Dead events count as hidden; every other event type is shown, since ToBeShown just negates
 * ToBeHidden.
 */
namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public static class TimelineEventTypeExtensions
    {
        public static bool ToBeHidden(this TimelineEventType eventType)
        {
            return eventType == TimelineEventType.Dead;
        }

        public static bool ToBeShown(this TimelineEventType eventType)
        {
            return !eventType.ToBeHidden();
        }
    }
}
