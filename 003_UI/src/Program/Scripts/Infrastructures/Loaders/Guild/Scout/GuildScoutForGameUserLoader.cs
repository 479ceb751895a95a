/*
 * Forwards the scouted user's side of guild scouts to the IGuildScoutForGameUserHttp passed in:
 * listing received scouts as ScoutInfoOfGuild, and approving, refusing or refusing all of them. No
 * call takes a user or guild ID, so the user is left to the HTTP layer.
 */
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Infrastructures.Caches.Guild.Scout;
using Program.Scripts.Infrastructures.Http.Guild.Scout;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Guild.Scout
{
    public class GuildScoutForGameUserLoader
    {
        private readonly GuildScoutForGameUserCache _cache;

        private readonly IGuildScoutForGameUserHttp _guildScoutForGameUserHttp;

        public GuildScoutForGameUserLoader(IGuildScoutForGameUserHttp http)
        {
            _cache = new GuildScoutForGameUserCache();
            _guildScoutForGameUserHttp = http;
        }

        public IObservable<List<ScoutInfoOfGuild>> GetScoutList()
        {
            return _guildScoutForGameUserHttp.GetScoutList();
        }

        /// <summary>
        /// Acts on one scout by its int guildScoutID and returns ApprovedScoutResult, a different
        /// type from the refusal results.
        /// </summary>
        public IObservable<ApprovedScoutResult> ApproveScout(int guildScoutID)
        {
            return _guildScoutForGameUserHttp.ApproveScout(guildScoutID);
        }

        public IObservable<RefusedScoutResult> RefuseScout(int guildScoutID)
        {
            return _guildScoutForGameUserHttp.RefuseScout(guildScoutID);
        }

        /// <summary>
        /// Shares RefusedScoutResult with RefuseScout.
        /// </summary>
        public IObservable<RefusedScoutResult> RefuseAllScout()
        {
            return _guildScoutForGameUserHttp.RefuseAllScout();
        }
    }
}
