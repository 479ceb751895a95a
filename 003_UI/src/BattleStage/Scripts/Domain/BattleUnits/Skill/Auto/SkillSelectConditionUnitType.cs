namespace BattleStage.Scripts.Domain.BattleUnits.Skill.Auto
{
    /// <summary>
    /// Whose state an auto skill condition looks at.
    /// </summary>
    public enum SkillSelectConditionUnitType
    {
        Self,
        Ally,
        Enemy
    }
}
