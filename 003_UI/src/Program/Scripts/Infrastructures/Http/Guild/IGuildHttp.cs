/*
 * Guild calls: create with a name and text ID, get the current guild or one by uint ID, search by
 * filters or by recommendation, update, DisoluteGuild, and delete a dissolution history.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildSearch;

namespace Program.Scripts.Infrastructures.Http.Guild
{
    public interface IGuildHttp
    {
        IObservable<CreateGuildResult> CreateGuild(string guildName, string textID);
        IObservable<IGuild> GetCurrentGuild();
        /// <summary>
        /// The filters are ints plus a bool includeMaxCapacity; autoApprove is passed as an int.
        /// </summary>
        IObservable<List<SearchedGuild>> Search(string guildName, int playStyle, 
            int activityTime, int autoApprove, bool includeMaxCapacity);
        IObservable<List<SearchedGuild>> SearchRecommend();
        IObservable<UpdateGuildResult> UpdateGuild(IGuild guild, string nameTextID, string introductionTextID, string messageTextID);
        IObservable<IGuild> Get(uint guildID);
        IObservable<DeleteGuildResult> DisoluteGuild();
        IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId);
    }
}
