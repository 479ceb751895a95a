/*
 * Classifies Expired, Completed and SelfAborted as the state ending on its own; every other reason
 * returns false.
 */
namespace BattleStage.Scripts.Domain.Models.Skill {
    public static class StateEndReasonExtensions {
        public static bool IsSelfEnd(this StateEndReason reason) {
            return reason == StateEndReason.Expired
                   || reason == StateEndReason.Completed
                   || reason == StateEndReason.SelfAborted;
        }
    }
}
