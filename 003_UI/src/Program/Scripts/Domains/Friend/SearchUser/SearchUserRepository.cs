/*
 * Fetches friend recommendations or name search results from the API and turns each reply into a
 * list of SearchUser objects. It also posts to the subtract-recommends endpoint. Both list calls
 * share MakeByProtobufs, so an empty reply gives an empty list rather than an error.
 */
using Program.Scripts.Components.Communication;
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Program.Scripts.Domains.Friend.SearchUser
{
    using Friend = Program.Scripts.Domains.Friend;

    public class SearchUserRepository : ISearchUserRepository
    {
        private IApiClient _client;
        private const string FRIEND_RECOMMEND_END_POINT = "/friend/recommends";
        private const string FRIEND_SUBTRACT_RECOMMEND_END_POINT = "/friend/subtract_recommends";
        private const string FRIEND_SEARCH_END_POINT = "/friend/search";
        private const int PROTOBUFS_MIN_COUNT = 1;

        public SearchUserRepository(IApiClient client)
        {
            _client = client;
        }

        public IObservable<List<Friend.SearchUser.SearchUser>> GetRecommendUserList()
        {
            return _client.Get(FRIEND_RECOMMEND_END_POINT).Select(MakeByProtobufs);
        }
        
        public IObservable<Unit> PostSubtractFriendRecommend()
        {
            // The reply is discarded, and First completes after the first value; if the post
            // completes without a value, First signals an error.
            return _client
                .Post(FRIEND_SUBTRACT_RECOMMEND_END_POINT)
                .AsUnitObservable()
                .First();
        }

        public IObservable<List<Friend.SearchUser.SearchUser>> GetUserByName(string name)
        {
            return _client.Post(FRIEND_SEARCH_END_POINT, CreateSearchUserParameter(name)).Select(MakeByProtobufs);
        }

        private List<IExtensible> CreateSearchUserParameter(string name)
        {
            var param = new App.Models.FriendSearchParameter();
            param.user_name = name;
            return new List<IExtensible> {param };
        }

        private List<Friend.SearchUser.SearchUser> MakeByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < PROTOBUFS_MIN_COUNT)
            {
                return new List<Friend.SearchUser.SearchUser>();
            }

            // Only the first message is used; it must be a FriendSearchResult or the cast throws,
            // and its entries become the list.
            return protobufs.Cast<App.Models.FriendSearchResult>().Select(SearchUserFactory.Make).First();
        }
    }
}
