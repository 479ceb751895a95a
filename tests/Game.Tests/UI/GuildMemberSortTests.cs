using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.MyGuild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using Xunit;

namespace Game.Tests.UI
{
    public class GuildMemberSortTests
    {
        private class Card : IMyGuildMemberCardViewModel
        {
            public Card(string name, int rank, DateTime lastLogin)
            {
                Name = name;
                Rank = rank;
                LastLoginTime = lastLogin;
            }

            public string Name { get; }
            public IGuildCardUserDataViewModel UserData => null;
            public bool IsSelf => false;
            public int Rank { get; }
            public GuildPost Post => default(GuildPost);
            public DateTime LastLoginTime { get; }
        }

        [Fact]
        public void LastLoginSortBreaksTiesByRank()
        {
            var noon = new DateTime(2020, 4, 1, 12, 0, 0);
            var cards = new List<IMyGuildMemberCardViewModel>
            {
                new Card("early", 5, noon.AddHours(-2)),
                new Card("noonHigh", 7, noon),
                new Card("noonLow", 3, noon),
            };

            var sorted = new SlideListGuildMemberViewModel(cards)
                .Sort(SortGuildType.LastLogin, SortOrder.Descending)
                .MyGuildMemberCardList
                .Select(card => ((Card) card).Name)
                .ToList();

            // Latest login first; the two noon logins fall back to the rank comparer.
            Assert.Equal(new[] { "noonHigh", "noonLow", "early" }, sorted);
        }
    }
}
