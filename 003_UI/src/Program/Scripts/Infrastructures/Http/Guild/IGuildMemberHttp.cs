/*
 * Per uint guild ID: fetch members, delete one by uint member ID, or change that member's
 * GuildPost.
 */
using UniRx;
using Program.Scripts.Domains.Guild.GuildMembers;

namespace Program.Scripts.Infrastructures.Http.Guild
{
    public interface IGuildMemberHttp
    {
        IObservable<IGuildMembers> GetGuildMembers(uint guildID);
        IObservable<DeleteGuildMemberResult> DeleteGuildMember(uint guildID, uint guildMemberID);
        IObservable<ChangeGuildResult> UpdateGuildMemberPost(uint guildID, uint guildMemberID, UI.Scripts.UIEnum.GuildPost post);
    }
}
