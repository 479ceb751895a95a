using UniRx;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    public interface IFriendApplicantCommand
    {
        /// <summary>
        /// 指定したプレイヤーにフレンド申請を行います。
        /// </summary>
        IObservable<bool> PostApplicant(int gameUserID);

        /// <summary>
        /// フレンド承認を行います。
        /// </summary>
        IObservable<bool> PostApproval(int[] gameUserIDs, int[] friendIDs);

        /// <summary>
        /// フレンド申請取消を行います。
        /// </summary>
        IObservable<bool> DeleteApplicants(int[] userFriendRequestIDs);

        /// <summary>
        /// フレンド承認拒否を行います。
        /// </summary>
        IObservable<bool> DeleteApproval(int[] userFriendRequestIDs);

        /// <summary>
        /// サーバーからのレスポンスがエラーだったかどうか
        /// </summary>
        bool IsError { get; }

        /// <summary>
        /// サーバーから面でエラレスポンスがあった場合に、エラーコードを返します
        /// </summary>
        int ErrorCode { get; }
    }
}
