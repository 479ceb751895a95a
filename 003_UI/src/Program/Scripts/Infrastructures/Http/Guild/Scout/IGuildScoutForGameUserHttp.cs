/*
 * Scout calls that take no guild ID; the single approve and refuse calls take an int guild scout
 * ID. The single and all-at-once refusals share RefusedScoutResult.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildScout;

namespace Program.Scripts.Infrastructures.Http.Guild.Scout
{
    public interface IGuildScoutForGameUserHttp
    {
        /// <summary>
        /// スカウト一覧を取得
        /// </summary>
        IObservable<List<ScoutInfoOfGuild>> GetScoutList();

        /// <summary>
        /// スカウトを承諾する
        /// </summary>
        IObservable<ApprovedScoutResult> ApproveScout(int guildScoutId);

        /// <summary>
        /// スカウトを拒否する
        /// </summary>
        IObservable<RefusedScoutResult> RefuseScout(int guildScoutId);

        /// <summary>
        /// スカウトを全て拒否する
        /// </summary>
        IObservable<RefusedScoutResult> RefuseAllScout();
    }
}
