/*
 * Member removal outcomes; only Unknown (0) and Success (1) exist.
 */
namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public enum DeleteGuildMemberResultType
    {
        Unknown = 0,
        Success = 1,
    }
}
