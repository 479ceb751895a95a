using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    public interface IFriendApplicantContext
    {
        /// <summary>
        /// サーバーより取得した申請中欄、承認欄のフレンド申請の取得結果を取得します。
        /// </summary>
        IObservable<FriendApplicantResult> GetFriendApplicantResult();

        /// <summary>
        /// サーバーより取得した申請中欄のリストを受け取る
        /// </summary>
        IObservable<List<FriendApplicant>> GetApplicantList();

        /// <summary>
        /// サーバーより取得した承認欄のリストを受け取る
        /// </summary>
        IObservable<List<FriendApplicant>> GetApprovalList();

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
