/*
 * Builds the card list for an arena slide view by wrapping each ArenaCardModel in an
 * ArenaListCardViewModel and sorting the result once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Arena;
using UI.Scripts.Interfaces.Arena;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Arena
{
    public class SlideListKViewModel : ISlideListKViewModel
    {
        public SlideListKViewModel(IEnumerable<ArenaCardModel> arenaListCardModelList)
        {
            var arenaListCardViewModelList = new List<IArenaListCardViewModel>();
            arenaListCardModelList.Foreach(model => { arenaListCardViewModelList.Add(new ArenaListCardViewModel(model)); });
            // Sorts by ascending Rank and breaks ties by ascending ID. For example, ranks 2, 1, 1
            // with IDs 5, 9, 3 come out as (1,3), (1,9), (2,5). ToList fixes that order, so
            // repeated reads return the same list.
            _arenaListCardViewModelList.Value = arenaListCardViewModelList.OrderBy(x => x.Rank).ThenBy(x => x.ID.Value).ToList();
        }

        public IEnumerable<IArenaListCardViewModel> ArenaListCardViewModelList
        {
            get { return _arenaListCardViewModelList.Value; }
        }

        public IObservable<Unit> OnModelChanged()
        {
            return _arenaListCardViewModelList.AsUnitObservable();
        }

        private readonly ReactiveProperty<IEnumerable<IArenaListCardViewModel>> _arenaListCardViewModelList = new ReactiveProperty<IEnumerable<IArenaListCardViewModel>>();
    }
}
