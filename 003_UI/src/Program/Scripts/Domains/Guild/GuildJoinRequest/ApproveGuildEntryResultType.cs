/*
 * Outcomes of approving a guild entry; Unknown is 0 and Success is 1.
 */
namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public enum ApproveGuildEntryResultType
    {
        Unknown = 0,
        Success = 1,
        EntryDoesNotExist = 2,
        alreadyMaxMemberCount = 3,
    }
}
