/*
 * Guild creation outcomes; Success is 0, so a default value reads as success.
 */
namespace Program.Scripts.Domains.Guild
{
    public enum CreateGuildResultType
    {
        Success = 0,
        Unknow = 1,
        AlreadyBelongs = 2,
        DuplicateGuildName = 3,
    }
}
