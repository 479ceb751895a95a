using System.Collections.Generic;
using UniRx;

// ReSharper disable once CheckNamespace
namespace Program.Scripts.Domains.Friend.FriendApplicant
{

    public interface IFriendApplicantRepository
    {
        /// <summary>
        /// 所持しているフレンドの情報を取得する
        /// </summary>
        IObservable<FriendApplicantResult> GetFriendApplicantResult();

        /// <summary>
        /// 申請中欄の取得
        /// </summary>
        IObservable<List<FriendApplicant>> GetApplicantList();

        /// <summary>
        /// 承認欄の取得
        /// </summary>
        IObservable<List<FriendApplicant>> GetApprovalList();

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

        /// <summary>
        /// フレンド申請が可能かどうか
        /// </summary>
        bool CanRequest(int maxRequestCount);

        /// <summary>
        /// フレンド申請の承認が可能かどうか
        /// </summary>
        bool CanApproval(int maxFriendCount);
    
        /// <summary>
        /// 保持している現在の総フレンド数を返す
        /// </summary>
        int FriendCount { get; }

        /// <summary>
        /// フレンド申請に失敗した数を返す
        /// </summary>
        IReactiveProperty<int> SendindFriendRequestCount { get; }
    }
}
