/*
 * Guild member calls keyed by guild ID: fetch the members, remove one member by member ID, and
 * change a member's post, each returning an observable result.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public interface IGuildMemberRepository
    {
        /// <summary>
        /// ギルドメンバーを取得
        /// </summary>
        IObservable<IGuildMembers> GetGuildMembers(uint guildID);

        IObservable<DeleteGuildMemberResult> DeleteGuildMember(uint guildID, uint guildMemberID);

        IObservable<ChangeGuildResult> UpdateGuildMemberPost(uint guildID,uint guildMemberID,GuildPost post);
    }
}
