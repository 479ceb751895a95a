/*
 * Fetches a GuildIconList by uint guild ID, and marks a given list as read for a guild.
 */
using UniRx;
using Program.Scripts.Domains.Guild.GuildIcon;

namespace Program.Scripts.Infrastructures.Http.Guild.Icon
{
    public interface IGuildIconHttp
    {
        IObservable<GuildIconList> GetIconList(uint guildId);

        IObservable<Unit> MarkGuildIconAsRead(uint guildID, GuildIconList guildIconList);
    }
}
