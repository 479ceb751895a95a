/*
 * Groups three ranking card lists, total, guild and friend, set once through private setters in
 * the constructor.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaMainRankingModel
    {
        public RankingCardListModel TotalRankingCardListModel { get; private set; }
        public RankingCardListModel GuildRankingCardListModel { get; private set; }
        public RankingCardListModel FriendRankingCardListModel { get; private set; }

        /// <summary>
        /// Parameters are named ViewModel but take RankingCardListModel; they map in order to
        /// Total, Guild and Friend.
        /// </summary>
        public ArenaMainRankingModel(
            RankingCardListModel totalRankingCardListViewModel,
            RankingCardListModel guildRankingCardListViewModel,
            RankingCardListModel friendRankingCardListViewModel)
        {
            TotalRankingCardListModel = totalRankingCardListViewModel;
            GuildRankingCardListModel = guildRankingCardListViewModel;
            FriendRankingCardListModel = friendRankingCardListViewModel;
        }
    }
}
