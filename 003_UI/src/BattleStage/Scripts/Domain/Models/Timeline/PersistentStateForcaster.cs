/*
 * Works out on which turn of its target unit a lasting state wears off, with int.MaxValue meaning
 * it has no end.
 */
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.View;
using UI.Scripts.Parts;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public static class PersistentStateForcaster
    {
        public const int INFINITE = int.MaxValue;

        /// <summary>
        /// 戦闘ユニットが当該ステータス
        /// </summary>
        public static int GetEndTurnOfUnit(IPersistentState state)
        {
            // A state with no target, or whose remaining count is not measured in turns, never
            // ends. Otherwise the end is the target's current turn plus the remaining turns, so
            // turn 4 with 2 left gives 6.
            var targetUnit = state.TargetUnit;
            if (targetUnit == null)
            {
                return INFINITE;
            }
            var castState = state as PersistentState;

            var remainingTurns = GetRemainingTurns(castState);
            if (remainingTurns == INFINITE)
            {
                return INFINITE;
            }

            var currentTurnOfUnit = TimelineModel.Instance.GetCurrentTurnOfUnit(targetUnit.UnitID);
            return currentTurnOfUnit + remainingTurns;
        }

        public static int GetRemainingTurns(IPersistentState state)
        {
            var countInfo = state.GetRemainCount();
            if (countInfo.CountType != BattleStatusChangeInfo.RemainingType.Turn)
            {
                return INFINITE;
            }

            return countInfo.Value;
        }
    }
}
