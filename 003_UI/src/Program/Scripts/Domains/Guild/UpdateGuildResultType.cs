/*
 * Guild update outcomes; Success is 0, and ExistsName marks a name that is already in use.
 */
namespace Program.Scripts.Domains.Guild
{
    public enum UpdateGuildResultType
    {
        Success = 0,
        Unknown = 1,
        ExistsName = 2,
    }
}
