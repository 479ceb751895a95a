/*
 * Read-only guild summary for display: icon resource, name, master, member count, introduction and
 * message.
 */
namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildInfoViewModel
    {
        string IconResourceID { get; }
        string Name { get; }
        string MasterName { get; }
        int MemberCount { get; }
        string GuildIntroduction { get; }
        string GuildMessage { get; }
    }
}
