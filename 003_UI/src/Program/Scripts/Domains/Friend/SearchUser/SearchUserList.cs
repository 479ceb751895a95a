/*
 * Sorts a list of found users by a chain of comparers chosen from the search type. The constructor
 * stores the list and the type and builds the comparer array once. GetSortedList passes those
 * comparers to LINQExtension.ThenBy, orders with the result and returns a new list, which leaves
 * the stored list as it was. Recommend searches sort by last login, then rank, then user id; every
 * other type puts player name before those keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Friend.SearchUser
{
    using Friend = Program.Scripts.Domains.Friend;

    public class SearchUserList
    {
        private const int RECOMMEND_CONDITION_COUNT = 3;
        private const int CONDITION_COUNT = 4;
        
        /// <summary>
        /// Wraps one comparer for each sort key; the order of the array built in
        /// CreateSortCondition is the priority order.
        /// </summary>
        struct SortCondition
        {
            public IComparer<Friend.SearchUser.SearchUser> Comparer;
        }

        private List<Friend.SearchUser.SearchUser> _searchUserList;
        private SearchType _searchType;
        private SortCondition[] _sortConditions;

        public SearchUserList(List<Friend.SearchUser.SearchUser> searchUserList, SearchType type)
        {
            _searchUserList = searchUserList;
            _searchType = type;
            _sortConditions = CreateSortCondition();
        }

        private SortCondition[] CreateSortCondition()
        {
            // Any type other than RecommendSearch, including a value not named in SearchType, gets
            // the four-key order that starts with the name.
            var conditions = _searchType switch
            {
                SearchType.RecommendSearch => new[]
                {
                    new SortCondition
                    {
                        // RecommendSearch order is last login newest first, then rank highest
                        // first, then user id ascending.
                        Comparer = new LastLoginComparer()
                    },
                    new SortCondition
                    {
                        Comparer = new PlayerRankComparer()
                    },
                    new SortCondition
                    {
                        Comparer = new UserIDComparer()
                    }
                },
                _ => new[]
                {
                    new SortCondition
                    {
                        // Names are compared with the current culture, so the order can differ
                        // between device locales.
                        Comparer = new PlayerNameComparer()
                    },
                    new SortCondition
                    {
                        Comparer = new LastLoginComparer()
                    },
                    new SortCondition
                    {
                        Comparer = new PlayerRankComparer()
                    },
                    new SortCondition
                    {
                        Comparer = new UserIDComparer()
                    }
                }
            };
            return conditions;
        }
        
        public List<Friend.SearchUser.SearchUser> GetSortedList()
        {
            var comparers = _sortConditions.Select(x => x.Comparer).ToList();
            // OrderBy is a stable sort, so users that are equal on every key keep their input
            // order.
            return _searchUserList.OrderBy(x => x, LINQExtension.ThenBy(comparers)).ToList();
        }

        private class UserIDComparer : IComparer<Friend.SearchUser.SearchUser>
        {
            public int Compare(Friend.SearchUser.SearchUser x, Friend.SearchUser.SearchUser y)
            {
                // Ascending, so the smaller user id comes first; it is the last key in both
                // orders.
                return x.GameUser.ID.Value.CompareTo(y.GameUser.ID.Value);
            }
        }

        private class LastLoginComparer : IComparer<Friend.SearchUser.SearchUser>
        {
            public int Compare(Friend.SearchUser.SearchUser x, Friend.SearchUser.SearchUser y)
            {
                // The arguments are swapped so that later logins sort first; for example, a login
                // yesterday comes before one from last week.
                return y.LastLogin.Ticks.CompareTo(x.LastLogin.Ticks);
            }
        }

        private class PlayerRankComparer : IComparer<Friend.SearchUser.SearchUser>
        {
            public int Compare(Friend.SearchUser.SearchUser x, Friend.SearchUser.SearchUser y)
            {
                // These arguments are swapped too, so the higher rank sorts first: rank 50 comes
                // before rank 10.
                return y.GameUser.Rank.CompareTo(x.GameUser.Rank);
            }
        }

        private class PlayerNameComparer : IComparer<Friend.SearchUser.SearchUser>
        {
            public int Compare(Friend.SearchUser.SearchUser x, Friend.SearchUser.SearchUser y)
            {
                return StringComparer.CurrentCulture.Compare(x.GameUser.Name, y.GameUser.Name);
            }
        }
    }
    
}
