/*
 * Gives one shared entry point for scout requests in both directions. On the first call,
 * GetInstance builds two loaders over one shared ApiClient. GuildScoutLoader handles the guild's
 * side: sending, listing and cancelling scouts. GuildScoutForGameUserLoader handles the scouted
 * user's side: listing, approving and refusing. The instance is kept and reused, and every method
 * passes its arguments to one loader and returns that loader's observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Loaders.Guild.Scout;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class GuildScoutRepository : IGuildScoutRepository
    {
        private readonly GuildScoutLoader _guildScoutLoader;
        private readonly GuildScoutForGameUserLoader _guildScoutForGameUserLoader;
        private static GuildScoutRepository _instance;

        private GuildScoutRepository(
            GuildScoutLoader guildScoutLoader,
            GuildScoutForGameUserLoader guildScoutForGameUserLoader
        )
        {
            _guildScoutLoader = guildScoutLoader;
            _guildScoutForGameUserLoader = guildScoutForGameUserLoader;
        }

        public static GuildScoutRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            var apiClient = ApiClient.GetInstance();
            var guildScoutLoader = new GuildScoutLoader(new Infrastructures.Http.Guild.Scout.GuildScoutHttp(apiClient));
            var guildScoutForGameUserLoader = new GuildScoutForGameUserLoader(
                new Infrastructures.Http.Guild.Scout.GuildScoutForGameUserHttp(apiClient)
            );
            _instance = new GuildScoutRepository(guildScoutLoader, guildScoutForGameUserLoader);
            return _instance;
        }

        /// <summary>
        /// guildID is unsigned but gameUserID is a signed int; both go unchanged to the loader's
        /// Scount method.
        /// </summary>
        public IObservable<ScoutGameUserResult> Scout(uint guildID, int gameUserID)
        {
            return _guildScoutLoader.Scount(guildID, gameUserID);
        }

        public IObservable<List<ScoutInfoOfGuild>> GetScoutListForGameUser()
        {
            return _guildScoutForGameUserLoader.GetScoutList();
        }

        public IObservable<ApprovedScoutResult> ApproveScout(ScoutInfoOfGuild scoutInfoOfGuild)
        {
            // Only the scout's own ID field is passed on. The guild data inside the object is not
            // used by this call.
            return _guildScoutForGameUserLoader.ApproveScout(scoutInfoOfGuild.ID);
        }

        public IObservable<RefusedScoutResult> RefuseScout(ScoutInfoOfGuild scoutInfoOfGuild)
        {
            return _guildScoutForGameUserLoader.RefuseScout(scoutInfoOfGuild.ID);
        }

        /// <summary>
        /// Refusing all scouts takes no argument and returns the same result type as refusing one.
        /// </summary>
        public IObservable<RefusedScoutResult> RefuseAllScout()
        {
            return _guildScoutForGameUserLoader.RefuseAllScout();
        }

        public IObservable<List<ScoutInfoOfGameUser>> GetScoutListForGuild(uint guildID)
        {
            return _guildScoutLoader.GetScoutList(guildID);
        }

        /// <summary>
        /// Needs the guild ID as well as the scout ID, unlike the user-side approve and refuse
        /// calls.
        /// </summary>
        public IObservable<CancelScoutResult> CancelScout(uint guildID, ScoutInfoOfGameUser scoutInfoOfGameUser)
        {
            return _guildScoutLoader.CancelScout(guildID, scoutInfoOfGameUser.ID);
        }

        public IObservable<CancelScoutResult> CancelAllScout(uint guildID)
        {
            return _guildScoutLoader.CancelAllScout(guildID);
        }
    }
}
