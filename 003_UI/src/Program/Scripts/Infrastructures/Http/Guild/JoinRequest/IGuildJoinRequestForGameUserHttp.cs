/*
 * Join requests from the game user's side: list entries, enter a guild by uint ID, cancel one by
 * int entry ID, or cancel all.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildJoinRequest;

namespace Program.Scripts.Infrastructures.Http.Guild.JoinRequest
{
    public interface IGuildJoinRequestForGameUserHttp
    {
        IObservable<List<EntryInfoOfGuild>> GetEntryList();
        IObservable<RequestGuildEntryResult> Entry(uint guildID);
        IObservable<CancelGuildEntryResult> CancelEntry(int guildEntryID);
        IObservable<CancelGuildEntryResult> CancelAllEntry();
    }
}
