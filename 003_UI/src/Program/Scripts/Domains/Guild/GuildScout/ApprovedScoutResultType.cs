/*
 * Scout approval outcomes; AlreadyMaxGuildMember and ScoutNotExist use fixed, non-sequential
 * values.
 */
namespace Program.Scripts.Domains.Guild.GuildScout
{
    public enum ApprovedScoutResultType
    {
        Unknown = 0,
        Success = 1,

        AlreadyMaxGuildMember = 11006,
        ScoutNotExist = 40403,
    }
}
