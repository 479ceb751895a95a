/*
 * Fetches the history entries of the guild with the given ID.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Guild.History
{
    public interface IGuildHistoryRepository
    {
        IObservable<List<GuildHistory>> GetHistories(uint guildID);
    }
}
