/*
 * Fills the open-effect list popup with generated content rather than loaded data. LoadAsync does
 * no work, and BindLoadedModels builds the view model through MakeDummyData and binds it to the
 * OpenEffectListView. That view model holds ten entries, each with ten name and value rows.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.SubPage.RelicEnhancerOpenEffectListView;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
	public class SubPageOpenEffectViewListTransition : CommonSubPageTransition
	{
		private IOpenEffectListViewModel _viewModel;

		public SubPageOpenEffectViewListTransition()
		{ }

		public override IEnumerator LoadAsync()
		{
			yield break;
		}

		public override void BindLoadedModels()
		{
			OpenEffectListView view = GetPopupInstance<OpenEffectListView>();

			// The view model is rebuilt on every bind, so each opening gets a fresh set of one
			// hundred rows.
			_viewModel = MakeDummyData();
			
			view.Bind(_viewModel);
		}

		IOpenEffectListViewModel MakeDummyData()
		{
			var list      = DummyDataList();

			return new OpenEffectListViewModel(list);
		}

		List<IOpenEffectViewModel> DummyDataList()
		{
			var list = new List<IOpenEffectViewModel>();
			for (int i = 0; i < 10; i++)
			{
				var statusViewModelDummy = DummyStatusDataList(i);
				// Every entry uses EnhancerType.All, so the entries do not differ by enhancer
				// type.
				list.Add(new OpenEffectViewModel("TEST " + i, statusViewModelDummy, EnhancerType.All));
			}

			return list;
		}

		List<IOpenEffectStatusViewModel> DummyStatusDataList(int parentIndex)
		{
			var list = new List<IOpenEffectStatusViewModel>();
			for (int i = 0; i < 10; i++)
			{
				// The parent index and row index make each label unique; for example, entry 3, row
				// 7 gives "NAME 3_7" and "VALUE 3_7".
				list.Add(new OpenEffectStatusViewModel("NAME " + parentIndex + "_" + i, "VALUE " + parentIndex + "_" + i));
			}
			
			return list;
		}
	}
}
