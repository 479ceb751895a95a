/*
 * Gives one shared entry point for guild member requests. On the first call, GetInstance builds a
 * chain of ApiClient, then GuildMemberHttp, then GuildMemberLoader, and keeps it; later calls
 * return the same object. Each public method passes its arguments to the loader and returns the
 * loader's observable unchanged, with no result or error handling here.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Loaders.Guild;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public class GuildMemberRepository : IGuildMemberRepository
    {
        private readonly GuildMemberLoader _guildMemberLoader;
        private static GuildMemberRepository _instance;

        /// <summary>
        /// The constructor is private, so the only way to get an instance is GetInstance.
        /// </summary>
        private GuildMemberRepository(GuildMemberLoader guildMemberLoader)
        {
            _guildMemberLoader = guildMemberLoader;
        }

        public static GuildMemberRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            var apiClient = ApiClient.GetInstance();
            _instance = new GuildMemberRepository(new GuildMemberLoader(new Infrastructures.Http.Guild.GuildMemberHttp(apiClient)));
            return _instance;
        }

        public IObservable<IGuildMembers> GetGuildMembers(uint guildID)
        {
            return _guildMemberLoader.GetGuildMembers(guildID);
        }


        /// <summary>
        /// The result's Type can only be Success or Unknown; see DeleteGuildMemberResult.
        /// </summary>
        public IObservable<DeleteGuildMemberResult> DeleteGuildMember(uint guildID, uint guildMemberID)
        {
            return _guildMemberLoader.DeleteGuildMember(guildID, guildMemberID);
        }

        public IObservable<ChangeGuildResult> UpdateGuildMemberPost(uint guildID, uint guildMemberID, GuildPost post)
        {
            return _guildMemberLoader.UpdateGuildMemberPost(guildID, guildMemberID, post);
        }
    }
}
