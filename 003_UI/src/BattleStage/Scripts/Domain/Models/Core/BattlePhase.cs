/*
 * Steps a turn through BattlePhase values and classifies phases by comparing enum values, so the
 * results depend on the enum's declaration order. NextPhase normally moves to the next enum value
 * and stays at EndTurn. After OracleAssist, it branches on TurnSituation.Current.
 */
namespace BattleStage.Scripts.Domain.Models.Core
{
    // The enum BattlePhase itself stands in BattlePhase.Enum.cs (the phases the turn runs through).

    public static class BattlePhaseExtensions
    {
        public static BattlePhase NextPhase(this BattlePhase phase)
        {
            if (phase == BattlePhase.EndTurn)
            {
                return phase;
            }

            if (phase == BattlePhase.OracleAssist)
            {
                // If the turn action is already settled, the rest of the turn is skipped.
                if (!TurnSituation.Current.TurnActionUnsettled)
                {
                    return BattlePhase.EndTurn;
                }

                // A sudden attack that was skipped runs now, before the main action.
                if (TurnSituation.Current.SuddenAttackSkipped)
                {
                    return BattlePhase.SuddenAttack;
                }

                return BattlePhase.MainTurnAction;
            }

            // Moves to whatever value is declared next in the enum.
            return ++phase;
        }

        public static bool IsAfterSkillAction(this BattlePhase phase)
        {
            // OracleAssist counts as neither before nor after skill action.
            if (phase == BattlePhase.OracleAssist)
            {
                return false;
            }

            return phase >= BattlePhase.MainTurnAction;
        }

        // OracleAssistは抜く
        public static bool IsCharacterAction(this BattlePhase phase)
        {
            // The phases that hold a skill situation in TurnSituation: SuddenAttack through AdditionalAttack.
            return BattlePhase.BeginTurn < phase && phase < BattlePhase.EndTurn;
        }

        public static bool IsOracleAssistCheckPhase(this BattlePhase phase)
        {
            // True for OracleAssist and for every phase strictly between it and AdditionalSkill.
            return phase == BattlePhase.OracleAssist || (BattlePhase.OracleAssist < phase && phase < BattlePhase.AdditionalSkill);
        }

        public static bool IsBeforeSkillAction(this BattlePhase phase)
        {
            return phase < BattlePhase.MainTurnAction && phase != BattlePhase.OracleAssist;
        }
    }
}
