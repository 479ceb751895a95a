/*
 * Scout cancellation outcomes; the not-found case shares 40403 with ScoutNotExist in the approval
 * enum.
 */
namespace Program.Scripts.Domains.Guild.GuildScout
{
    public enum CancelScoutResultType
    {
        Unknown = 0,
        Success = 1,

        ScountDoesNotExist = 40403
    }
}
