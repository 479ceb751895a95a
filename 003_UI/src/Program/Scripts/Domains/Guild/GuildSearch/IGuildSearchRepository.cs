/*
 * Guild search either by criteria or for recommended guilds, both yielding a list of
 * SearchedGuild.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildSearch
{
    public interface IGuildSearchRepository
    {
        /// <summary>
        /// ギルド検索をします
        /// </summary>
        IObservable<List<SearchedGuild>> Search(GuildSearchCriteria guildSearchCriteria);

        /// <summary>
        /// おすすめギルドを取得します
        /// </summary>
        IObservable<List<SearchedGuild>> SearchRecommend();
    }
}
