/*
 * Gives the applying user's side of guild join requests: listing own entries, applying to a guild,
 * cancelling one entry or all. GetInstance lazily builds ApiClient, then
 * GuildJoinRequestForGameUserHttp, then the loader, and caches the repository in a static field;
 * each query method passes straight to that loader and returns its observable unchanged.
 */
using System.Collections.Generic;
using UniRx;

using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Guild.JoinRequest;
using Program.Scripts.Infrastructures.Loaders.Guild.JoinRequest;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public class GuildJoinRequestForGameUserRepository : IGuildJoinRequestForGameUserRepository
    {
        /// <summary> シングルトン </summary>
        private static GuildJoinRequestForGameUserRepository _instance;

        /// <summary> ギルドローダ </summary>
        private readonly GuildJoinRequestForGameUserLoader _guildJoinRequestForGameUserLoader;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private GuildJoinRequestForGameUserRepository(GuildJoinRequestForGameUserLoader guildJoinRequestForGameUserLoader)
        {
            _guildJoinRequestForGameUserLoader = guildJoinRequestForGameUserLoader;
        }
        
        /// <summary>
        /// シングルトンインスタンスを取得する
        /// </summary>
        public static GuildJoinRequestForGameUserRepository GetInstance()
        {
            // Later calls reuse the cached instance, so the loader is built only on the first
            // call.
            if (_instance != null)
            {
                return _instance;
            }

            var apiClient = ApiClient.GetInstance();
            var loader = new GuildJoinRequestForGameUserLoader(new GuildJoinRequestForGameUserHttp(apiClient));

            _instance = new GuildJoinRequestForGameUserRepository(loader);

            return _instance;
        }

        /// <summary>
        /// 申請したことのある一覧を取得
        /// </summary>
        /// <returns>申請したことのある一覧</returns>
        public IObservable<List<EntryInfoOfGuild>> GetEntryList()
        {
            return _guildJoinRequestForGameUserLoader.GetEntryList();
        }

        /// <summary>
        /// リクエスト申請
        /// </summary>
        public IObservable<RequestGuildEntryResult> Entry(uint guildID)
        {
            // The returned result carries IsApproval separately from IsSuccess; see
            // RequestGuildEntryResult.
            return _guildJoinRequestForGameUserLoader.Entry(guildID);
        }

        /// <summary>
        /// エントリーを取消す
        /// </summary>
        public IObservable<CancelGuildEntryResult> CancelEntry(int guildEntryID)
        {
            // Takes a join-entry ID rather than the guild ID that Entry takes.
            return _guildJoinRequestForGameUserLoader.CancelEntry(guildEntryID);
        }

        /// <summary>
        /// 申請全部キャンセルする
        /// </summary>
        public IObservable<CancelGuildEntryResult> CancelAllEntry()
        {
            // Returns a single CancelGuildEntryResult for the whole batch rather than one per
            // entry.
            return _guildJoinRequestForGameUserLoader.CancelAllEntry();
        }

    }
}
