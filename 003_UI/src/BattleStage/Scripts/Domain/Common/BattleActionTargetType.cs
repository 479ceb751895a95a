namespace BattleStage.Scripts.Domain.Common
{
    /// <summary>
    /// Tells whether the operator or the target unit performs the action; None means neither.
    /// </summary>
    public enum BattleActionTargetType
    {
        None,
        /// <summary>
        /// アクションの実行主体がOperatorUnit
        /// </summary>
        Operator,
        /// <summary>
        /// アクションの実行主体がTargetUnit
        /// </summary>
        Target,
    }
}
