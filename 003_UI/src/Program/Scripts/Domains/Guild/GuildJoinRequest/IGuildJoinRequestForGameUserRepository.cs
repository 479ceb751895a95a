/*
 * Join requests from the player's side: list the player's own entries, enter a guild by its ID,
 * cancel one entry by entry ID, or cancel all entries.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public interface IGuildJoinRequestForGameUserRepository
    {
        IObservable<List<EntryInfoOfGuild>> GetEntryList();
        IObservable<RequestGuildEntryResult> Entry(uint guildID);
        IObservable<CancelGuildEntryResult> CancelEntry(int guildEntryID);
        IObservable<CancelGuildEntryResult> CancelAllEntry();
    }
}
