/*
 * Exposes friend-search requests through one lazily created instance whose repository is built on
 * the shared ApiClient. Fetching recommendations is a two-step chain: a post that subtracts from
 * the friend recommendation runs first, and the list request is made only after it. Searching by
 * name goes straight to the repository.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Friend.SearchUser;
using UniRx;

namespace Program.Scripts.Components.Friend.SearchUser
{
    public class SearchUserComponent
    {
        static SearchUserComponent _instance;

        private ISearchUserRepository _repository;

        private SearchUserComponent(ISearchUserRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The first call builds the instance and every later call returns that same object.
        /// </summary>
        public static SearchUserComponent GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SearchUserComponent(new SearchUserRepository(ApiClient.GetInstance()));
            }

            return _instance;
        }

        public IObservable<List<Domains.Friend.SearchUser.SearchUser>> GetRecommendUserList()
        {
            // ContinueWith holds back the list request until the subtract post has produced its
            // result, so the list is fetched after that post and never alongside it.
            return PostSubtractFriendRecommend()
                .ContinueWith(_ => _repository.GetRecommendUserList());
        }

        IObservable<Unit> PostSubtractFriendRecommend()
        {
            // Mapping to Unit.Default discards whatever the post returns, so callers see only that
            // it has finished.
            return _repository
                .PostSubtractFriendRecommend()
                .Select(_ => Unit.Default);
        }

        /// <summary>
        /// The name is passed on unchanged, with no trimming or empty check here.
        /// </summary>
        public IObservable<List<Domains.Friend.SearchUser.SearchUser>> GetUserByName(string name)
        {
            return _repository.GetUserByName(name);
        }
    }
}
