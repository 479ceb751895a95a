/*
 * Receives rewards for the given mission IDs of one mission type, yielding a ReceivePresentResult.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Present;
using UniRx;

namespace Program.Scripts.Domains.Missions
{
    public interface IMissionReceivingRewardCommand
    {
        IObservable<ReceivePresentResult> ReceivingReward(MissionType type, List<ID> IDs);
    }
}
