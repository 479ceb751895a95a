namespace BattleStage.Scripts
{
    /// <summary>
    /// What kind of effect a skill effect set has: a one-shot damage or heal, or a state that
    /// stays on the unit (good, bad, buff, debuff or other).
    /// </summary>
    public enum Category
    {
        Damage,
        Heal,
        Positive,
        Negative,
        Buff,
        Debuff,
        Other
    }
}
