/*
 * Passes guild requests straight through to the IGuildHttp given at construction and returns its
 * observables unchanged. The calls cover reading the current guild or a guild by ID, creating and
 * updating a guild, DisoluteGuild, and searching by filters or for recommendations.
 * DeleteGuildDisolutionHistory also goes through here. No method subscribes, maps or combines
 * results, so errors and timing are whatever the HTTP layer's observables produce once the caller
 * subscribes.
 */
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Domains.Guild.History;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildSearch;
using Program.Scripts.Domains.LoginBonus;
using Program.Scripts.Infrastructures.Caches.Guild;
using Program.Scripts.Infrastructures.Caches.Guild.Icon;
using Program.Scripts.Infrastructures.Caches.Guild.JoinRequest;
using Program.Scripts.Infrastructures.Caches.Guild.Scout;
using Program.Scripts.Infrastructures.Caches.Guild.History;
using Program.Scripts.Infrastructures.Http.Guild;
using Program.Scripts.Infrastructures.Http.Guild.Icon;
using Program.Scripts.Infrastructures.Http.Guild.History;
using Program.Scripts.Infrastructures.Http.Guild.JoinRequest;
using Program.Scripts.Infrastructures.Http.Guild.Scout;
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Guild
{
    public class GuildLoader
    {
        private readonly GuildCache _cache;
        private readonly IGuildHttp _guildHttp;

        /// <summary>
        /// The http object is stored as given and never checked for null, so a null argument only
        /// fails with a NullReferenceException when a method is first called.
        /// </summary>
        public GuildLoader(IGuildHttp http)
        {
            _cache = new GuildCache();
            _guildHttp = http;
        }

        /// <summary>
        /// Takes no ID, unlike Get below, so which guild counts as current is decided entirely by
        /// the HTTP layer.
        /// </summary>
        public IObservable<IGuild> GetCurrentGuild()
        {
            return _guildHttp.GetCurrentGuild();
        }

        public IObservable<CreateGuildResult> CreateGuild(string guildName, string textID)
        {
            return _guildHttp.CreateGuild(guildName, textID);
        }

        /// <summary>
        /// The filter values are forwarded unchanged and in the same order; this loader gives no
        /// meaning to the int codes for playStyle, activityTime and autoApprove.
        /// </summary>
        public IObservable<List<SearchedGuild>> Search(
            string guildName,
            int playStyle,
            int activityTime,
            int autoApprove,
            bool includeMaxCapacity
        )
        {
            return _guildHttp.Search(
                guildName,
                playStyle,
                activityTime,
                autoApprove,
                includeMaxCapacity
            );
        }

        public IObservable<List<SearchedGuild>> SearchRecommend()
        {
            return _guildHttp.SearchRecommend();
        }

        /// <summary>
        /// The guild and the three text IDs are forwarded in the same order and are neither
        /// validated nor changed here, so a swapped argument reaches the HTTP layer as is.
        /// </summary>
        public IObservable<UpdateGuildResult> UpdateGuild(
            IGuild guild,
            string nameTextID,
            string introductionTextID,
            string messageTextID
        )
        {
            return _guildHttp.UpdateGuild(
                guild,
                nameTextID,
                introductionTextID,
                messageTextID
            );
        }

        public IObservable<IGuild> Get(
            uint guildID
        )
        {
            return _guildHttp.Get(guildID);
        }

        public IObservable<DeleteGuildResult> DisoluteGuild()
        {
            return _guildHttp.DisoluteGuild();
        }

        /// <summary>
        /// Unlike DisoluteGuild, which takes no ID, this call names the guild by guildId and yields
        /// only a UniRx Unit instead of a result object.
        /// </summary>
        public IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId)
        {
            return _guildHttp.DeleteGuildDisolutionHistory(guildId);
        }
    }
}
