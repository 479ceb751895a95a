/*
 * Sorts a held list of friends by one of three sort types. Each type maps to an ordered triple of
 * long keys, and one helper applies them either ascending or descending. The held list itself is
 * not reordered; each call returns a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// フレンドリスト
    /// </summary>
    public class FriendList : IFriendList
    {
        private readonly List<Friend> _friends;

        public FriendList(List<Friend> friends)
        {
            _friends = friends;
        }

        /// <summary>
        /// Keys as the guild join-request sorters use them: friend ID stands for register order,
        /// the later keys break ties; descending flips every key.
        /// </summary>
        public List<Friend> GetSortedList(FriendSortType sortType, bool isAscending)
        {
            switch (sortType)
            {
                case FriendSortType.FriendRegister:
                    return Order(isAscending, f => f.ID.Value, f => f.GameUser.Rank, f => f.GameUser.LastLoginAt.Ticks);
                case FriendSortType.LastLogin:
                    return Order(isAscending, f => f.GameUser.LastLoginAt.Ticks, f => f.GameUser.Rank, f => f.ID.Value);
                case FriendSortType.PlayerRank:
                    return Order(isAscending, f => f.GameUser.Rank, f => f.ID.Value, f => f.GameUser.LastLoginAt.Ticks);
                default:
                    // An enum value outside the three cases throws instead of returning an
                    // unsorted list.
                    throw new ArgumentOutOfRangeException("sortType", sortType, null);
            }
        }

        /// <summary>
        /// Every key is compared as a long, so one helper serves all three sorts. LINQ ordering is
        /// stable, so friends that are equal on all three keys keep their original list order.
        /// </summary>
        private List<Friend> Order(bool isAscending, Func<Friend, long> first, Func<Friend, long> second, Func<Friend, long> third)
        {
            if (isAscending)
            {
                return _friends.OrderBy(first).ThenBy(second).ThenBy(third).ToList();
            }

            return _friends.OrderByDescending(first).ThenByDescending(second).ThenByDescending(third).ToList();
        }
    }
}
