/*
 * Transition for the ether-exchange confirmation sub-page: a caller hands in a view model through
 * Bind, and BindLoadedModels later passes that stored model to the page's
 * EtherExchangeConfirmView; nothing is loaded.
 */
using System.Collections;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.SubPage.Shop;

namespace UI.Scripts.PageTransitions.Shop {

	public class EtherExchangeConfirmTransition : CommonSubPageTransition {

		IEtherExchangeConfirmViewModel _viewModel;

		public EtherExchangeConfirmTransition() { }

		public override IEnumerator LoadAsync() {
			yield break;
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<EtherExchangeConfirmView>();
			// _viewModel is still null here if Bind was not called first.
			view.Bind(_viewModel);
		}

		public void Bind(EtherExchangeConfirmViewModel viewModel) {
			_viewModel = viewModel;
		}
	}
}
