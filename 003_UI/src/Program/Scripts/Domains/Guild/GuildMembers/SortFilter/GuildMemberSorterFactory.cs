/*
 * Maps each SortType to a new sorter for guild members. Default, Rank, LastLogin and Post each get
 * their own class, and any other value throws ArgumentOutOfRangeException. GetInstance returns one
 * shared factory created on first use, but the public constructor also allows separate instances.
 */
using System;
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Sorter;
using Program.Scripts.Interface.Sort;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter
{
    public class GuildMemberSorterFactory : ISorterFactory<GuildMember, SortFilter.SortType>
    {
        private static GuildMemberSorterFactory _instance;
        
        public GuildMemberSorterFactory()
        {
        }

        public static GuildMemberSorterFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new GuildMemberSorterFactory();
            return _instance;
        }

        /// <summary>
        /// A new sorter is built on every call, and the factory keeps no sorter state between
        /// calls.
        /// </summary>
        public ISorter<GuildMember> Make(SortType sortType)
        {
            switch (sortType)
            {
                case SortFilter.SortType.Default:
                    return new DefaultSorter();
                case SortFilter.SortType.Rank:
                    return new RankSorter();
                case SortFilter.SortType.LastLogin:
                    return new LastLoginSorter();
                case SortFilter.SortType.Post:
                    return new PostSorter();
                default:
                    throw new ArgumentOutOfRangeException("SortTypeが不正です");
            }
        }
    }
}
