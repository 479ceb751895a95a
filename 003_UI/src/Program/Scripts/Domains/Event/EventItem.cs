/*
 * Copies an event-limited quest item model into a resource ID, an amount, a name and an ID. The ID
 * uses the Item domain's ID type, not the Event one.
 */
using App.Models;

namespace Program.Scripts.Domains.Event
{
    public class EventItem
    {
        public EventItem(EventLimitedQuestItem eventItemModel)
        {
            ResourceID = eventItemModel.resourceId;
            Amount = eventItemModel.count;
            Name = eventItemModel.name;
            ID = new Program.Scripts.Domains.Item.ID(eventItemModel.id);
        }
        public string ResourceID { get; private set; }
        public int Amount { get; private set; }
        public string Name { get; private set; }
        public Program.Scripts.Domains.Item.ID ID { get; private set; }
    }
}
