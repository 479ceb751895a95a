/*
 * Outcomes of refusing a guild entry; Unknown is 0, Success 1 and EntryDoesNotExist 2.
 */
namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public enum RefuseGuildEntryResultType
    {
        Unknown = 0,
        Success = 1,
        EntryDoesNotExist = 2,
    }
}
