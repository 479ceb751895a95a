/*
 * Turns a server friend-request model into a FriendApplicant, using the request ID as its ID and a
 * GameUser built by GameUserFactory.
 */
using Program.Scripts.Infrastructures.Factories.GameUser;

namespace Program.Scripts.Domains.Friend.FriendApplicant
{
    public class FriendApplicantFactory
    {
        public FriendApplicantFactory()
        {
        }

        public static FriendApplicant Make(App.Models.FriendApplicant friendApplicantListResult)
        {
            // friendRequestID goes through an int cast before wrapping.
            ID targetUserId = new ID((int)friendApplicantListResult.friendRequestID);
            GameUser.GameUser gameUser = GameUserFactory.Make(friendApplicantListResult.gameUser);
            return new FriendApplicant(targetUserId, gameUser, friendApplicantListResult.guildName);
        }
    }
}
