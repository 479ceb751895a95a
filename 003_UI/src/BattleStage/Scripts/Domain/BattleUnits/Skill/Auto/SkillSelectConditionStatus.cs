namespace BattleStage.Scripts.Domain.BattleUnits.Skill.Auto
{
    /// <summary>
    /// What an auto skill condition compares: the HP ratio in percent, or the number of dead units.
    /// </summary>
    public enum SkillSelectConditionStatus
    {
        HPRatio,
        Dead
    }
}
