/*
 * Scout refusal outcomes; ScoutDeleted reuses 40403, which also appears in the approval and cancel
 * enums.
 */
namespace Program.Scripts.Domains.Guild.GuildScout
{
    public enum RefusedScoutResultType
    {
        Unknown = 0,
        Success = 1,

        ScoutDeleted = 40403,
        GuildDeleted = 11016,
    }
}
