/*
 * Mission data store: the general mission list, the event mission list by event type and ID, and
 * receiving event rewards for the given mission IDs.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Present;
using UniRx;

namespace Program.Scripts.Domains.Missions
{
    public interface IMissionDataStore
    {
        IObservable<List<Mission>> GetMissionList();

        IObservable<List<Mission>> GetEventMissionList(EventType eventType, Event.ID eventID);

        IObservable<ReceivePresentResult> ReceiveEventReward(EventType eventType, Event.ID eventID,
            List<ID> IDs);
    }
}
