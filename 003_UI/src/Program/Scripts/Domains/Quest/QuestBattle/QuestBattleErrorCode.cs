namespace Program.Scripts.Domains.Quest.QuestBattle
{
    /// <summary>
    /// Error codes the server gives when it refuses to start a quest battle (App.Models.Error.code).
    /// Quest codes follow the server's per-area numbering (guild 11xxx, chat 12xxx, gacha 14xxx).
    /// </summary>
    public enum QuestBattleErrorCode : uint
    {
        ApIsNotEnough = 13001,
        TimeLimited = 13002,
    }
}
