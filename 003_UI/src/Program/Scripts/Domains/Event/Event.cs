/*
 * Built from an EventOpenInfo model by casting its type id to EventType and wrapping the event id
 * in an ID.
 */
using App.Models;

namespace Program.Scripts.Domains.Event
{
    public class Event
    {
        public Event(EventOpenInfo eventModel)
        {
            EventType = (EventType)eventModel.eventTypeId;
            EventID = new ID(eventModel.eventId);
        }
        
        public EventType EventType { get; private set; }
        public ID EventID { get; private set; }

    }
}
