/*
 * Write side of friend requests: sending, approving and deleting them, each forwarded to an
 * IFriendApplicantRepository that also exposes IsError and ErrorCode.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.GameUser;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    public class FriendApplicantCommand : IFriendApplicantCommand
    {
        private static FriendApplicantCommand _intance;
        private IFriendApplicantRepository _repository;

        /// <summary>
        /// Public, so callers can supply another repository; instances made here are separate from
        /// the one GetInstance returns.
        /// </summary>
        public FriendApplicantCommand(IFriendApplicantRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Lazily creates one shared instance with its own FriendApplicantRepository, separate from
        /// the one FriendApplicantContext.GetInstance creates. Error state read here therefore
        /// belongs to this command's repository.
        /// </summary>
        public static FriendApplicantCommand GetInstance()
        {
            if (_intance == null)
            {
                _intance = new FriendApplicantCommand(new FriendApplicantRepository(ApiClient.GetInstance()));
            }

            return _intance;
        }

        public bool IsError
        {
            get { return _repository.IsError; }
        }

        public int ErrorCode
        {
            get { return _repository.ErrorCode; }
        }

        public IObservable<bool> PostApplicant(int gameUserID)
        {
            return _repository.PostApplicant(gameUserID);
        }

        /// <summary>
        /// Passes both arrays through unchanged.
        /// </summary>
        public IObservable<bool> PostApproval(int[] gameUserIDs, int[] friendIDs)
        {
            return _repository.PostApproval(gameUserIDs, friendIDs);
        }

        public IObservable<bool> DeleteApplicants(int[] userFriendRequestIDs)
        {
            return _repository.DeleteApplicants(userFriendRequestIDs);
        }

        public IObservable<bool> DeleteApproval(int[] userFriendRequestIDs)
        {
            return _repository.DeleteApproval(userFriendRequestIDs);
        }
    }
}
