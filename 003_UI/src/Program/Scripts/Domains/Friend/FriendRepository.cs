using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Infrastructures.Factories.GameUser;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// The user's friend list from the server, and removing a friend from it.
    /// </summary>
    public class FriendRepository : IFriendRepository
    {
        private const string FRIEND_LIST_END_POINT = "/friends";
        private const string FRIEND_DELETE_END_POINT = "/friends/delete";

        private readonly IApiClient _client;

        public FriendRepository(IApiClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Number of friends in the last list fetched, less those deleted since; 0 before the first fetch.
        /// </summary>
        public int FriendCount { get; private set; }

        public IObservable<List<Friend>> GetList()
        {
            return _client.Get(FRIEND_LIST_END_POINT)
                .Select(MakeByProtobufs)
                .Do(friends => FriendCount = friends.Count)
                .First();
        }

        public IObservable<bool> DeleteFriend(int userFriendId)
        {
            var parameter = new App.Models.FriendDeleteParameter { user_friend_id = userFriendId };
            return _client.Post(FRIEND_DELETE_END_POINT, new List<IExtensible> { parameter })
                .Select(protobufs => protobufs.OfType<App.Models.FriendDeleteResult>().Any(result => result.isSuccess))
                .Do(isSuccess =>
                {
                    if (isSuccess && FriendCount > 0) FriendCount--;
                })
                .First();
        }

        /// <summary>
        /// An empty reply is an empty list; otherwise the first FriendList holds every friend.
        /// </summary>
        private static List<Friend> MakeByProtobufs(IList<IExtensible> protobufs)
        {
            var friendList = protobufs.OfType<App.Models.FriendList>().FirstOrDefault();
            if (friendList == null) return new List<Friend>();

            return friendList.friend_info.Select(info =>
            {
                var gameUser = GameUserFactory.Make(info.game_user);
                return new Friend(
                    new ID((int) info.friend_id),
                    new Guild.ID((int) gameUser.GuildID),
                    gameUser,
                    new GreetingParameter(info.can_send_greeting, info.can_receive_greeting),
                    info.guild_name);
            }).ToList();
        }
    }
}
