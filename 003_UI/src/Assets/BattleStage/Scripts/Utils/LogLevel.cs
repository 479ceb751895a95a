namespace Assets.BattleStage.Scripts.Utils
{
    /// <summary>
    /// Severity of a battle log line; the order matches the letters and writers of BattleLogger.
    /// </summary>
    public enum LogLevel
    {
        Info = 0,
        Warn = 1,
        Error = 2
    }
}
