namespace BattleStage.Scripts.Avatar.AnimationAction
{
    /// <summary>
    /// Whom an avatar animation action (colour filter, vanish, speed change...) applies to.
    /// </summary>
    public enum AvatarActionTargetType
    {
        Operator,
        Target,
        OperatorAndTarget,
        PlayerParty,
        EnemyParty,
        All
    }
}
