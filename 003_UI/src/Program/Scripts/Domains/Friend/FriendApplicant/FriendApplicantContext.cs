/*
 * Read side of friend requests: counts, the two request lists and limit checks, all forwarded to
 * an IFriendApplicantRepository held by a lazily created singleton.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    public class FriendApplicantContext : IFriendApplicantContext
    {
        private static FriendApplicantContext _instance;
        private IFriendApplicantRepository _repository;

        /// <summary>
        /// Private, so GetInstance is the only way to obtain one. Its repository is not shared with
        /// FriendApplicantCommand's singleton.
        /// </summary>
        private FriendApplicantContext(IFriendApplicantRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Created on the first call and reused afterwards.
        /// </summary>
        public static FriendApplicantContext GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FriendApplicantContext(new FriendApplicantRepository(ApiClient.GetInstance()));
            }

            return _instance;
        }

        public int FriendCount
        {
            get { return _repository.FriendCount; }
        }

        /// <summary>
        /// Returns the repository's reactive property itself, so subscribers see changes the
        /// repository makes.
        /// </summary>
        public IReactiveProperty<int> SendindFriendRequestCount
        {
            get { return _repository.SendindFriendRequestCount; }
        }

        public IObservable<FriendApplicantResult> GetFriendApplicantResult()
        {
            return _repository.GetFriendApplicantResult();
        }

        public IObservable<List<FriendApplicant>> GetApplicantList()
        {
            return _repository.GetApplicantList();
        }

        public IObservable<List<FriendApplicant>> GetApprovalList()
        {
            return _repository.GetApprovalList();
        }

        /// <summary>
        /// The limits come from the caller; this class holds no maximum of its own.
        /// </summary>
        public bool CanRequest(int maxRequestCount)
        {
            return _repository.CanRequest(maxRequestCount);
        }

        public bool CanApproval(int maxFriendCount)
        {
            return _repository.CanApproval(maxFriendCount);
        }
    }
}
