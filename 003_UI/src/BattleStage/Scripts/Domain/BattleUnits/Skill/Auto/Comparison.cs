namespace BattleStage.Scripts.Domain.BattleUnits.Skill.Auto
{
    /// <summary>
    /// How an auto skill condition compares the unit's value (left) with the set value (right).
    /// </summary>
    public enum Comparison
    {
        Greater,
        Less,
        GreaterThan,
        LessThan,
        Equal,
        NotEqual
    }
}
