namespace BattleStage.Scripts
{
    /// <summary>
    /// What kind of effect a skill effect set has: a one-shot damage or heal, or a state that
    /// stays on the unit (good, bad, buff, debuff or other). Revive is the built-in revive skill's
    /// effect set, which no master data names.
    /// </summary>
    public enum Category
    {
        Damage,
        Heal,
        Positive,
        Negative,
        Buff,
        Debuff,
        Other,
        Revive
    }
}
