/*
 * Loads a guild's icon list by guild ID and marks a given icon list as read.
 */
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildIcon
{
    public interface IGuildIconRepository
    {
        IObservable<GuildIconList> GetIconList(uint guildId);
        IObservable<Unit> MarkGuildIconAsRead(uint guildID, GuildIconList guildIconList);
    }
}
