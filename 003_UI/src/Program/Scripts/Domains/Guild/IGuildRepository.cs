using UniRx;

namespace Program.Scripts.Domains.Guild
{
    public interface IGuildRepository
    {
        /// <summary>
        /// ギルドを作成します
        /// </summary>
        IObservable<CreateGuildResult> CreateGuild(string name, string textID);

        /// <summary>
        /// 所属しているギルド情報を取得します
        /// </summary>
        IObservable<IGuild> GetCurrentGuild();

        /// <summary>
        /// ギルド情報を更新します
        /// </summary>
        IObservable<UpdateGuildResult> UpdateGuild(IGuild guild, string nameTextID, string introductionTextID, string messageTextID);

        /// <summary>
        /// ギルド情報を取得します
        /// </summary>
        IObservable<IGuild> Get(uint guildId);

        /// <summary>
        /// ギルドを解散します
        /// </summary>
        IObservable<DeleteGuildResult> DisoluteGuild();

        /// <summary>
        /// 解散履歴を削除します
        /// </summary>
        IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId);
    }
}
