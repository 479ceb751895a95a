/*
 * Guild-side scout calls, each taking a uint guild ID. Sending also takes an int game user ID, and
 * cancelling one takes an int scout ID. Both cancel forms emit CancelScoutResult.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildScout;

namespace Program.Scripts.Infrastructures.Http.Guild.Scout
{
    public interface IGuildScoutHttp
    {
        /// <summary>
        /// ゲームユーザーへスカウトを送る
        /// </summary>
        IObservable<ScoutGameUserResult> Scount(uint guildID, int gameUserId);

        /// <summary>
        /// そのギルドの保留中のスカウトを取得する
        /// </summary>
        IObservable<List<ScoutInfoOfGameUser>> GetScoutList(uint guildID);


        /// <summary>
        /// スカウトをキャンセルする
        /// </summary>
        IObservable<CancelScoutResult> CancelScout(uint guildID, int guildScoutId);

        /// <summary>
        /// スカウトを全てキャンセルする
        /// </summary>
        IObservable<CancelScoutResult> CancelAllScout(uint guildID);

    }
}
