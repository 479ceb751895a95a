/*
 * Builds the three arena ranking lists for the main arena page from an ArenaMainRankingModel. Each
 * list is wrapped in a SlideListKViewModel and capped to a fixed length. The class also keeps the
 * latest BP model pushed by ConsumablePointData. The page reads the lists through properties and
 * subscribes to OnModelChanged to hear about a change in any of them.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Arena;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaMainRankingViewModel : IArenaMainRankingViewModel
    {
        /// <summary>
        /// Caps passed to Take. A source list shorter than its cap is used whole and a longer one
        /// is cut, e.g. 80 total entries become the first 50. An empty source yields an empty slide
        /// list.
        /// </summary>
        private const int MAX_NUMBER_OF_TOTAL_RANKING = 50;
        private const int MAX_NUMBER_OF_GUILD_RANKING = 30;
        private const int MAX_NUMBER_OF_FRIEND_RANKING = 51;
        private BPModel _bpModel;

        private readonly ReactiveProperty<ISlideListKViewModel> _totalRankingCardListViewModel =
            new ReactiveProperty<ISlideListKViewModel>();
        private readonly ReactiveProperty<ISlideListKViewModel> _guildRankingCardListViewModel =
            new ReactiveProperty<ISlideListKViewModel>();
        private readonly ReactiveProperty<ISlideListKViewModel> _friendRankingCardListViewModel =
            new ReactiveProperty<ISlideListKViewModel>();

        public ArenaMainRankingViewModel(ArenaMainRankingModel arenaMainRankingModel)
        {
            _totalRankingCardListViewModel.Value =
                new SlideListKViewModel(arenaMainRankingModel.TotalRankingCardListModel.ArenaListCardModelList.Take(MAX_NUMBER_OF_TOTAL_RANKING));
            _guildRankingCardListViewModel.Value =
                new SlideListKViewModel(arenaMainRankingModel.GuildRankingCardListModel.ArenaListCardModelList.Take(MAX_NUMBER_OF_GUILD_RANKING));
            _friendRankingCardListViewModel.Value =
                new SlideListKViewModel(arenaMainRankingModel.FriendRankingCardListModel.ArenaListCardModelList.Take(MAX_NUMBER_OF_FRIEND_RANKING));
            // Each emission replaces _bpModel, so BpModel returns the last value pushed. Before
            // the first emission it is null.
            ConsumablePointData
                .Instance
                .BpModel
                .Subscribe(a => _bpModel = a);
        }
        
        public ISlideListKViewModel TotalRankingCardListViewModel => _totalRankingCardListViewModel.Value;
        public BPModel BpModel => _bpModel;
        public ISlideListKViewModel GuildRankingCardListViewModel => _guildRankingCardListViewModel.Value;
        public ISlideListKViewModel FriendRankingCardListViewModel => _friendRankingCardListViewModel.Value;
        /// <summary>
        /// True exactly when the guild slide list holds at least one card, so an empty guild
        /// ranking is read as not belonging to a guild.
        /// </summary>
        public bool IsBelongToGuild => GuildRankingCardListViewModel.ArenaListCardViewModelList.Any();

        /// <summary>
        /// Reads each list's current Value when called and merges the three change streams, so an
        /// emission from any one list reaches the subscriber.
        /// </summary>
        public IObservable<Unit> OnModelChanged()
        {
            var itemList = new List<IObservable<Unit>>
            {
                _totalRankingCardListViewModel.Value.OnModelChanged(),
                _guildRankingCardListViewModel.Value.OnModelChanged(),
                _friendRankingCardListViewModel.Value.OnModelChanged(),
            };
            return Observable.Merge(itemList);
        }

        public void OnClickArenaPreparationButton()
        {
            
        }
    }
}
