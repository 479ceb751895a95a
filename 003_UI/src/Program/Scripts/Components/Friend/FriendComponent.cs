/*
 * Passes friend list reads to the friend context and friend deletion to the friend command. It
 * also holds MAX_FRIEND_COUNT, the friend cap that other components read. The single instance is
 * created on the first GetInstance call from the context and command singletons.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend;
using UniRx;
using Context = Program.Scripts.Domains.Friend.Context;

namespace Program.Scripts.Components.Friend
{
    public class FriendComponent
    {
        private static FriendComponent _instance;

        private IFriendContext _context;
        private IFriendCommand _command;

        /// <summary>
        /// Also read by FriendApplicantComponent.CanApproval as the limit for approving requests.
        /// </summary>
        public const int MAX_FRIEND_COUNT = 50;

        private FriendComponent(IFriendContext context, IFriendCommand command)
        {
            _context = context;
            _command = command;
        }

        public static FriendComponent GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FriendComponent(Context.GetInstance(), FriendCommand.GetInstance());
            }
            return _instance;
        }

        /// <summary>
        /// リスト取得
        /// </summary>
        public IObservable<List<Domains.Friend.Friend>> GetList()
        {
            return _context.GetList();
        }

        /// <summary>
        /// フレンド削除
        /// </summary>
        public IObservable<bool> DeleteFriend(int userFriendID)
        {
            return _command.DeleteFriend(userFriendID);
        }
    }
}
