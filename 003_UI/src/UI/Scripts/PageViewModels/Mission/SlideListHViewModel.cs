/*
 * Wraps each mission in a card view model, then exposes the cards and one stream of receive clicks
 * merged from all of them.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Mission;
using UniRx;

namespace UI.Scripts.PageViewModels.Mission
{
	public class SlideListHViewModel : ISlideListHViewModel
	{
		public SlideListHViewModel(IEnumerable<Program.Scripts.Domains.Missions.Mission> missions)
		{
			_missionViewModels = missions.Select(mission => new MissionListCardViewModel(mission)).ToList();
		}

		/// <summary>
		/// Builds a new list on every read, so a caller changing it does not change the stored
		/// cards.
		/// </summary>
		public List<IMissionListCardViewModel> MissionListCardViewModels => _missionViewModels.Cast<IMissionListCardViewModel>().ToList();

		private List<MissionListCardViewModel> _missionViewModels;

		public IObservable<Program.Scripts.Domains.Missions.Mission> OnClickReceiveAsObservable()
		{
			return Observable.Merge(_missionViewModels.Select(viewModel => viewModel.OnClickReceiveAsObservable()));
		}
	}
}
