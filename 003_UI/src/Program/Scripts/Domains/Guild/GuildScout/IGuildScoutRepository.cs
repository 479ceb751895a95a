/*
 * Guild scouting calls for both sides. A guild scouts a player by ID, lists the scouts it has
 * sent, and cancels one or all of them. A player lists the scouts they have received, then
 * approves one, refuses one, or refuses all.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    /// <summary>
    /// Player-side calls take no guild ID, while guild-side scouting, listing and cancelling take
    /// one; the refuse and cancel calls share one result type for single and bulk use.
    /// </summary>
    public interface IGuildScoutRepository
    {
        /// <summary>
        /// 指定したゲームユーザーにギルドのスカウトを送信します。
        /// </summary>
        IObservable<ScoutGameUserResult> Scout(uint guildID, int gameUserID);

        /// <summary>
        /// スカウト欄からスカウト情報をサーバーより取得する
        /// </summary>
        IObservable<List<ScoutInfoOfGuild>> GetScoutListForGameUser();

        /// <summary>
        /// スカウトを承認する
        /// </summary>
        IObservable<ApprovedScoutResult> ApproveScout(ScoutInfoOfGuild scoutInfoOfGuild);

        /// <summary>
        /// スカウトを拒否する
        /// </summary>
        IObservable<RefusedScoutResult> RefuseScout(ScoutInfoOfGuild scoutInfoOfGuild);

        /// <summary>
        /// スカウトを全て拒否する
        /// </summary>
        IObservable<RefusedScoutResult> RefuseAllScout();

        /// <summary>
        /// ギルドのスカウト情報を取得する
        /// </summary>
        IObservable<List<ScoutInfoOfGameUser>> GetScoutListForGuild(uint guildID);

        /// <summary>
        /// スカウトをキャンセルする
        /// </summary>
        IObservable<CancelScoutResult> CancelScout(uint guildID, ScoutInfoOfGameUser scoutInfoOfGameUser);

        /// <summary>
        /// スカウトを全てキャンセルする
        /// </summary>
        IObservable<CancelScoutResult> CancelAllScout(uint guildID);
    }
}
