/*
 * Gives access to a guild's history: GetInstance lazily builds ApiClient, GuildHistoryHttp and
 * GuildHistoryLoader once and caches the repository, and GetHistories passes the guild ID straight
 * to the loader.
 */
using System.Collections.Generic;
using UniRx;

using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Guild.History;
using Program.Scripts.Infrastructures.Loaders.Guild.History;

namespace Program.Scripts.Domains.Guild.History
{
    public class GuildHistoryRepository : IGuildHistoryRepository
    {
        /// <summary> シングルトン </summary>
        private static GuildHistoryRepository _instance;

        /// <summary> ギルドローダ </summary>
        private readonly GuildHistoryLoader _guildHistoryLoader;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private GuildHistoryRepository(GuildHistoryLoader guildLoader)
        {
            _guildHistoryLoader = guildLoader;
        }

        /// <summary>
        /// シングルトンインスタンスを取得する
        /// </summary>
        public static GuildHistoryRepository GetInstance()
        {
            // Every call after the first returns this cached instance, so the loader is created
            // once.
            if (_instance != null)
            {
                return _instance;
            }

            var apiClient = ApiClient.GetInstance();
            var loader = new GuildHistoryLoader(new GuildHistoryHttp(apiClient));
            _instance = new GuildHistoryRepository(loader);

            return _instance;
        }

        /// <summary>
        /// 履歴を取得
        /// </summary>
        /// <param name="guildID">ギルドID</param>
        /// <returns>履歴</returns>
        public IObservable<List<GuildHistory>> GetHistories(uint guildID)
        {
            // Returns the loader's observable unchanged; no filtering or caching of histories
            // happens here.
            return _guildHistoryLoader.GetHistories(guildID);
        }
    }
}
