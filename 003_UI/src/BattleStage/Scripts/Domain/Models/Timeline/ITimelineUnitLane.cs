/*
 * Describes a per-unit timeline lane that returns the item to reserve for a given turn and tracks
 * a freeze state; the using brings in IPersistentState.
 */
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
  
    public interface ITimelineUnitLane
    {
        UnitID UnitID { get; }

        ITimelineItem LatestDeployedItem { get; set; }

        ITimelineItem NextItemToReserve(int turn);
        void PushbackOnceReservedItem(ITimelineItem item);
        void ClearAsDead();
        void ClearOnContinue(float startTick);
        /// <summary>
        /// forceAgilityUpdate defaults to false, so callers that omit it get the non-forced
        /// recalculation.
        /// </summary>
        bool RecalcCandidate(ITimelineItem targetIem, int turn, bool forceAgilityUpdate = false);

        void NotifyFreezeChanged(bool freezed, IPersistentState state);
        bool IsFreezed { get; }
    }
}
