/*
 * Gives the guild's side of join requests: listing applicants for a guild, approving or refusing
 * one, and refusing all. It is a lazily built singleton over GuildJoinRequestLoader, and Approve
 * and Refuse turn an EntryInfoOfGameUser into its entry ID before calling the loader, so the
 * loader only receives IDs.
 */
using System.Collections.Generic;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Guild.JoinRequest;
using Program.Scripts.Infrastructures.Loaders.Guild.JoinRequest;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public class GuildJoinRequestRepository : IGuildJoinRequestRepository
    {
    /// <summary> シングルトン </summary>
    private static GuildJoinRequestRepository _instance;

    /// <summary> ギルドローダ </summary>
    private readonly GuildJoinRequestLoader _guildJoinRequestLoader;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private GuildJoinRequestRepository(GuildJoinRequestLoader guildJoinRequestLoader)
    {
        _guildJoinRequestLoader = guildJoinRequestLoader;
    }

    /// <summary>
    /// シングルトンインスタンスを取得する
    /// </summary>
    public static GuildJoinRequestRepository GetInstance()
    {
        // Returns the cached instance after the first call; the ApiClient lookup,
        // GuildJoinRequestHttp and loader are created only on that first call.
        if (_instance != null)
        {
            return _instance;
        }

        var apiClient = ApiClient.GetInstance();
        var loader = new GuildJoinRequestLoader(new GuildJoinRequestHttp(apiClient));

        _instance = new GuildJoinRequestRepository(loader);

        return _instance;
    }

    /// <summary>
    /// 申請一覧を取得
    /// </summary>
    /// <param name="guildID">ギルドID</param>
    /// <returns>申請一覧</returns>
    public IObservable<List<EntryInfoOfGameUser>> GetEntryList(uint guildID)
    {

        return _guildJoinRequestLoader.GetEntryList(guildID);
    }

        /// <summary>
        /// 参加申請を承認
        /// </summary>
        /// <param name="guildID">ギルドID</param>
        /// <param name="entryInfoOfGameUser">参加申請</param>
        public IObservable<ApproveGuildEntryResult> Approve(uint guildID, EntryInfoOfGameUser entryInfoOfGameUser)
        {
            // Uses the entry's own ID, not the applicant's GameUserID; a null entryInfoOfGameUser
            // throws here before any request is made.
            int GuildEntryId = entryInfoOfGameUser.ID;
            return  _guildJoinRequestLoader.Approve(guildID,GuildEntryId);
        }

        /// <summary>
        /// 申請拒否
        /// </summary>
        /// <param name="guildID">ギルドID</param>
        /// <param name="entryInfoOfGameUser">エントリー内容</param>
        public IObservable<RefuseGuildEntryResult> Refuse(uint guildID, EntryInfoOfGameUser entryInfoOfGameUser)
        {
            int GuildEntryId = entryInfoOfGameUser.ID;
            // Same ID rule as Approve; a missing entry shows as EntryDoesNotExist in
            // RefuseGuildEntryResult.Type.
            return _guildJoinRequestLoader.Refuse(guildID, GuildEntryId);
        }

        /// <summary>
        /// 申請拒否をすべて行う
        /// </summary>
        /// <param name="guildID">ギルドID</param>
        public IObservable<RefuseGuildEntryResult> RefuseAll(uint guildID)
        {
            // One RefuseGuildEntryResult covers the whole batch.
            return _guildJoinRequestLoader.RefuseAll(guildID);
        }
    }
}
