/*
 * Join requests from the guild's side: list the entries for a guild ID, approve or refuse one
 * entry, or refuse all; every call takes the guild ID.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    public interface IGuildJoinRequestRepository
    {
        IObservable<List<EntryInfoOfGameUser>> GetEntryList(uint guildId);
        IObservable<ApproveGuildEntryResult> Approve(uint guildID, EntryInfoOfGameUser entryInfoOfGameUser);
        IObservable<RefuseGuildEntryResult> Refuse(uint guildID, EntryInfoOfGameUser entryInfoOfGameUser);
        IObservable<RefuseGuildEntryResult> RefuseAll(uint guildID);
    }
}
