/*
 * Event info for missions: event type, event ID and a resource ID.
 */
using Program.Scripts.Domains.Event;

namespace Program.Scripts.Domains.Missions
{
    public interface IMissionEventInfo
    {
        EventType EventType { get; }
        Event.ID EventID { get; }
        string ResourceID { get; }
    }
}
