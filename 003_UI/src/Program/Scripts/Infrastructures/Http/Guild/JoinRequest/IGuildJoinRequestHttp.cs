/*
 * Guild-side counterpart keyed by a uint guild ID: list requesting users, approve or refuse one by
 * int entry ID, or refuse all.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildJoinRequest;

namespace Program.Scripts.Infrastructures.Http.Guild.JoinRequest
{
    public interface IGuildJoinRequestHttp
    {
        IObservable<List<EntryInfoOfGameUser>> GetEntryList(uint guildID);
        IObservable<ApproveGuildEntryResult> Approve(uint guildID, int guildEntryID);
        IObservable<RefuseGuildEntryResult> Refuse(uint guildID, int guildEntryID);
        IObservable<RefuseGuildEntryResult> RefuseAll(uint guildID);
    }
}
