/*
 * Mission repository with the same three calls as IMissionDataStore plus ReceivingReward by
 * mission type, so both regular and event rewards yield a ReceivePresentResult.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Present;
using UniRx;

namespace Program.Scripts.Domains.Missions
{
    public interface IMissionRepository
    {
        IObservable<List<Mission>> GetMissionList();

        IObservable<ReceivePresentResult> ReceivingReward(MissionType type, List<ID> IDs);

        IObservable<List<Mission>> GetEventMissionList(EventType eventType, Event.ID eventID);

        IObservable<ReceivePresentResult> ReceiveEventReward(EventType eventType, Event.ID eventID, List<ID> IDs);
    }
}
