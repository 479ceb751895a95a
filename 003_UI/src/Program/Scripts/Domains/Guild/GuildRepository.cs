/*
 * Gives one shared entry point for guild-level requests: creating, reading, updating and
 * dissolving a guild. On the first call, GetInstance chains ApiClient, GuildHttp and GuildLoader,
 * and keeps that instance for later calls. Every method passes its arguments to the loader and
 * returns the loader's observable unchanged.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Loaders.Guild;
using UniRx;

namespace Program.Scripts.Domains.Guild
{
    public class GuildRepository : IGuildRepository
    {
        private readonly GuildLoader _guildLoader;
        private static GuildRepository _instance;

        private GuildRepository(GuildLoader guildLoader)
        {
            _guildLoader = guildLoader;
        }

        public static GuildRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new GuildRepository(new GuildLoader(new Infrastructures.Http.Guild.GuildHttp(ApiClient.GetInstance())));
            return _instance;
        }

        public IObservable<CreateGuildResult> CreateGuild(string name, string textID)
        {
            return _guildLoader.CreateGuild(name, textID);
        }

        /// <summary>
        /// Takes no ID. Get, below, needs a guild ID to fetch a given guild.
        /// </summary>
        public IObservable<IGuild> GetCurrentGuild()
        {
            return _guildLoader.GetCurrentGuild();
        }

        /// <summary>
        /// The guild object and the three text IDs all go to the loader together.
        /// </summary>
        public IObservable<UpdateGuildResult> UpdateGuild(IGuild guild,string nameTextID, string introductionTextID, string messageTextID)
        {
            return _guildLoader.UpdateGuild(guild,nameTextID, introductionTextID, messageTextID);
        }

        public IObservable<IGuild> Get(uint guildID)
        {
            return _guildLoader.Get(guildID);
        }

        public IObservable<DeleteGuildResult> DisoluteGuild()
        {
            return _guildLoader.DisoluteGuild();
        }

        /// <summary>
        /// Returns Unit, so callers get only a completion signal and no result object like the
        /// other calls return.
        /// </summary>
        public IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId)
        {
            return _guildLoader.DeleteGuildDisolutionHistory(guildId);
        }
    }
}
