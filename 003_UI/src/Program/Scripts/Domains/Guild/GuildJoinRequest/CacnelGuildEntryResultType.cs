/*
 * Entry cancellation outcomes; here Success is 2, placed after EntryDoesNotExist, not 1.
 */
namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public enum CacnelGuildEntryResultType
    {
        Unknown = 0,
        EntryDoesNotExist = 1,
        Success = 2,
    }
}
