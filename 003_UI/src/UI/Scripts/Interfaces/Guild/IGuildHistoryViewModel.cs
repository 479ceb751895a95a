/*
 * One guild history entry: its ID and description text.
 */
namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildHistoryViewModel
    {
        int GuildHistoryID { get; }
        string GuildHistoryDescription { get; }
    }
}
