/*
 * Two chat tests run against the shared signed-in server session. The first makes the session user
 * and a newly registered player friends directly in the server store, then gets their personal
 * room, posts a line and reads the room's log back. The second builds a chat index message where
 * the friend is the sender and the session user the other side, and checks which of the two the
 * factory names. Both swap the global MyData.GameUser for the session user fetched from the
 * server, and put the earlier value back in a finally block.
 */
using Program.Scripts.Components.Chat;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Chat;
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.MyData;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Personal chat with a friend as the chat pages use it: the room with the friend, a message
    /// posted, the room's log read again.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class ChatJobTests
    {
        /// <summary>
        /// The fixture of the "game server" collection: xUnit shares one instance across every test
        /// class in that collection, so the users and friends added here stay in its store for the
        /// tests after.
        /// </summary>
        private readonly ServerSession _session;

        /// <summary>
        /// xUnit passes the collection's ServerSession in here because the class is marked with
        /// ServerCollection.NAME.
        /// </summary>
        public ChatJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void AMessagePostedToAFriendIsInTheRoomsLog()
        {
            // Friends, as an approved request leaves them.
            var friend = _session.Store.Register("Pen Pal", "other-password", null);
            friend.Friends.Add(_session.User.Id);
            _session.User.Friends.Add(friend.Id);
            // The log tells the user's own lines by the user the pages before it read (QuestMainTransition).
            var before = MyData.GameUser;
            // MyData.GameUser is process-wide state; the earlier value is kept in before and
            // restored in the finally block so later tests don't see this test's user.
            MyData.GameUser = ServerSession.Await(GameUserComponent.Instance.FindMyself());
            try
            {
                // The friend is registered in this test, so the room between the two users starts
                // empty.
                var room = ServerSession.Await(ChatComponent.Instance.GetPersonalRoomID(friend.Id));

                Assert.True(ServerSession.Await(ChatComponent.Instance.SendPersonalChatMessage(room, "See you in the arena")).IsSuccess);

                // The log is read from 0, and Assert.Single needs exactly the one message posted
                // above; a second line in the room fails the test.
                var message = Assert.Single(ServerSession.Await(ChatComponent.Instance.GetPersonalChatLog(room, 0)));
                Assert.Equal("See you in the arena", message.ChatText);
                Assert.Equal(ChatUserType.PLAYER, message.ChatUserType);
                // The message's opponent is the friend, even though the session user posted it.
                Assert.Equal(friend.Id, message.OpponentGameUserID);
            }
            finally
            {
                MyData.GameUser = before;
            }
        }

        [Fact]
        public void AMessageFromAFriendNamesTheFriendInTheIndex()
        {
            var before = MyData.GameUser;
            MyData.GameUser = ServerSession.Await(GameUserComponent.Instance.FindMyself());
            try
            {
                // Worked case: sender 777 is the friend and another_game_user_id is the session
                // user, which is also MyData.GameUser here; the factory is expected to give
                // GameUserId 777 and the sender's name.
                var fromFriend = new App.Models.ChatIndexMessage
                {
                    chat_personal_message = new App.Models.ChatPersonalMessage
                    {
                        sender_game_user_id = 777, sender_name = "Pen Pal",
                        another_game_user_id = _session.User.Id, another_name = _session.User.Name, message = "Hello"
                    }
                };

                var message = new ChatIndexMessageFactory().Make(fromFriend);

                Assert.Equal(777, message.GameUserId);
                Assert.Equal("Pen Pal", message.Name);
            }
            finally
            {
                // Restored whether or not the asserts pass.
                MyData.GameUser = before;
            }
        }
    }
}
