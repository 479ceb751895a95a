namespace BattleStage.Scripts.Domain.Models.Core
{
    /// <summary>
    /// デフォルトにおけるバトルフェイズ。
    /// </summary>
	public enum BattlePhase
	{
        /// <summary>
        /// 神機が行動し、被害状況によって先制攻撃の残りを行動できるかの判定タイミング。
        /// * 順番に被害対策を優先する
        /// * 先制攻撃手番に初期化
        /// * 同期中に予約された神機行動を実行する
        /// * 自然回復毒回復、急所残り確認
        /// * EnableBarrier、EnableShield
        /// 神機行動なくなるまでループ
        /// * --------------- 神機行動なくなる
        /// * 先制攻撃を行うかの判定
        /// !先制攻撃が許可されていない場合：  後攻へ移行
        /// !先制攻撃できるキャラクタがいない場合： 後攻へ移行
        /// !行動できるキャラクタの候補者がいない場合：後攻に移行
        /// 
        /// </summary>
        OracleAssist, // 神機の阿修羅足らずとも、スキル発動に直接影響を与えないので、スキル前のフェイズとして扱わない
	    SuddenAttack,
        SuddenAttackOracleUsed,
        MainTurnAction,
        MainTurnOracleUsed,
        EndTurn,

        AdditionalSkill,
	}

    public static class BattlePhaseExtensions
    {
        /// <summary>
        /// EndTurn is terminal and returns itself. OracleAssist branches: if the turn action is
        /// settled it skips to EndTurn, if the sudden attack was skipped it goes to SuddenAttack,
        /// and otherwise to MainTurnAction. Every other phase steps to the next enum value, so the
        /// declaration order of the members is load-bearing.
        /// </summary>
        public static BattlePhase NextPhase(this BattlePhase phase)
        {
            if (phase == BattlePhase.EndTurn)
            {
                return phase;
            }

            if (phase == BattlePhase.OracleAssist)
            {
                if (!TurnSituation.Current.TurnActionUnsettled)
                {
                    return BattlePhase.EndTurn;
                }

                if (TurnSituation.Current.SuddenAttackSkipped)
                {
                    return BattlePhase.SuddenAttack;
                }

                return BattlePhase.MainTurnAction;
            }

            // AdditionalSkill sits after EndTurn and is never reached from EndTurn.
            return ++phase;
        }

        public static bool IsAfterSkillAction(this BattlePhase phase)
        {
            if (phase == BattlePhase.OracleAssist)
            {
                return false;
            }

            return phase >= BattlePhase.MainTurnAction;
        }

        // OracleAssistは抜く
        public static bool IsCharacterAction(this BattlePhase phase)
        {
            // The bounds are exclusive: SuddenAttackOracleUsed through EndTurn.
            return BattlePhase.SuddenAttack < phase && phase < BattlePhase.AdditionalSkill;
        }

        public static bool IsOracleAssistCheckPhase(this BattlePhase phase)
        {
            // Covers OracleAssist through EndTurn. It excludes AdditionalSkill.
            return phase == BattlePhase.OracleAssist || (BattlePhase.OracleAssist < phase && phase < BattlePhase.AdditionalSkill);
        }

        public static bool IsBeforeSkillAction(this BattlePhase phase)
        {
            return phase < BattlePhase.MainTurnAction && phase != BattlePhase.OracleAssist;
        }
    }
}
