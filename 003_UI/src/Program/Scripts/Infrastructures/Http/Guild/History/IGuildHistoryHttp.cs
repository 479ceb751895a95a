/*
 * Fetches a list of GuildHistory entries for one guild, keyed by a uint guild ID.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.History;

namespace Program.Scripts.Infrastructures.Http.Guild.History
{
    public interface IGuildHistoryHttp
    {
        IObservable<List<GuildHistory>> GetHistories(uint guildID);
    }
}
