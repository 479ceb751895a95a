/*
 * Outcomes of requesting to join a guild; Unknown is 0, Success 1, and values 2 to 6 name specific
 * refusals.
 */
namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public enum RequestedGuildEntryResultType
    {
        Unknown = 0,
        Success = 1,
        AlreadyDisbanded = 2,
        alreadyGuildMember = 3,
        alreadyMaxEntryCount = 4,
        alreadyMaxEntryCountOfGuild = 5,
        alreadyMaxMemberCount = 6,
    }
}
