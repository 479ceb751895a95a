/*
 * Forwards guild icon calls to the IGuildIconHttp passed in. GetIconList fetches a guild's
 * GuildIconList, and MarkGuildIconAsRead sends a list back together with the guild ID.
 */
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Infrastructures.Caches.Guild.Icon;
using Program.Scripts.Infrastructures.Http.Guild.Icon;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Guild.Icon
{
    public class GuildIconLoader
    {
        private readonly GuildIconCache _cache;
        private readonly IGuildIconHttp _guildIconHttp;

        public GuildIconLoader(IGuildIconHttp http)
        {
            _cache = new GuildIconCache();
            _guildIconHttp = http;
        }

        public IObservable<GuildIconList> GetIconList(
            uint guildId
        )
        {
            return _guildIconHttp.GetIconList(guildId);
        }

        /// <summary>
        /// Takes a whole GuildIconList rather than single icons and signals completion only with a
        /// UniRx Unit.
        /// </summary>
        public IObservable<Unit> MarkGuildIconAsRead(uint guildID, GuildIconList guildIconList)
        {
            return _guildIconHttp.MarkGuildIconAsRead(guildID, guildIconList);
        }
    }
}
