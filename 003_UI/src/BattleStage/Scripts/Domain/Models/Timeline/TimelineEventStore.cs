/*
 * Records timeline items as events and hands them out in batches. Each event snapshots an item's
 * ID, unit and ticks at the moment it is added. HarvestEvents returns at most one event per ID and
 * then empties the store.
 */
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public class TimelineEvent
    {
        [Show]
        public readonly TimelineEventType EventType;

        [Show]
        public readonly TickCalculatorID ID;

        [Show]
        public readonly float Ticks;

        [Show]
        public readonly UnitID UnitID;

        public TimelineEvent(ITimelineItem item, TimelineEventType type)
        {
            ID = item.ID;
            UnitID = item.UnitID;
            Ticks = item.Ticks;
            EventType = type;
        }

        public override string ToString()
        {
            return this.Dump();
        }
    }

    public class TimelineEventStore
    {
        [Show] readonly List<TimelineEvent> _events = new List<TimelineEvent>();

        public void AddEvent(ITimelineItem item, TimelineEventType eventType)
        {
            _events.Add(new TimelineEvent(item, eventType));

            // A NextAction event clears earlier non-NextAction events for the same item, while
            // earlier NextAction events stay until harvest.
            if (eventType == TimelineEventType.NextAction)
            {
                _events.RemoveAll(x => x.ID == item.ID && x.EventType != TimelineEventType.NextAction);
            }
        }

        public void AddEvents(IEnumerable<ITimelineItem> items, TimelineEventType eventType)
        {
            items.Foreach(x => AddEvent(x, eventType));
        }

        public List<TimelineEvent> HarvestEvents()
        {
            // The map ends up holding the last event for each ID, and the filter keeps only those,
            // in list order. For example, item A, then B, then A again yields B followed by the
            // second A.
            var map = new Dictionary<TickCalculatorID, TimelineEvent>();
            _events.Foreach(x => map[x.ID] = x);
            var result = _events.Where(x => map[x.ID] == x).ToList();
            _events.Clear();
            return result;
        }

        internal IEnumerable<TimelineEvent> PeekEvents()
        {
            // Returns the live list, so later adds or a harvest change what the caller sees.
            return _events;
        }

        public void Remove(ITimelineItem lastItem)
        {
            _events.RemoveAll(x => x.ID == lastItem.ID);
        }

        public void Clear()
        {
            _events.Clear();
        }
    }
}
