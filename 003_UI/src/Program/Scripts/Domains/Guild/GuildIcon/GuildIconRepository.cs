/*
 * Gives one shared access point for guild icon server calls: GetInstance builds the chain
 * ApiClient, GuildIconHttp, GuildIconLoader on first use and caches the repository, and the two
 * query methods pass straight through to the loader.
 */
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Guild.Icon;
using Program.Scripts.Infrastructures.Loaders.Guild.Icon;

namespace Program.Scripts.Domains.Guild.GuildIcon
{
    /// <summary>
    /// ギルドアイコンリポジトリ
    /// </summary>
    public class GuildIconRepository : IGuildIconRepository
    {
        /// <summary> シングルトン </summary>
        private static GuildIconRepository _instance;
        
        /// <summary> ギルドローダ </summary>
        private readonly GuildIconLoader _guildIconLoader;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private GuildIconRepository(GuildIconLoader guildIconLoader)
        {
            _guildIconLoader = guildIconLoader;
        }
        
        /// <summary>
        /// シングルトンインスタンスを取得する
        /// </summary>
        public static GuildIconRepository GetInstance()
        {
            // After the first call every later call returns the cached instance, so the loader and
            // its ApiClient lookup happen once while the static field holds it.
            if (_instance != null)
            {
                return _instance;
            }
            var apiClient = ApiClient.GetInstance();
            var guildIconHttp = new GuildIconHttp(apiClient);
            var loader = new GuildIconLoader(guildIconHttp);
            
            _instance = new GuildIconRepository(loader);

            return _instance;
        }

        /// <summary>
        /// ギルドアイコン一覧を取得
        /// </summary>
        /// <param name="guildID"> ギルドID </param>
        public IObservable<GuildIconList> GetIconList(uint guildID)
        {
            return _guildIconLoader.GetIconList(guildID);
        }

        /// <summary>
        /// ギルドアイコンを既読に送る
        /// </summary>
        public IObservable<Unit> MarkGuildIconAsRead(uint guildID,GuildIconList guildIconList)
        {
            // Only forwards to the loader; this method itself changes no IsNew flag on the passed
            // list.
            return _guildIconLoader.MarkGuildIconAsRead(guildID,guildIconList);
        }
    }
}
