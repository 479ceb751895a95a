/*
 * Transition for the purchase confirmation sub-page: Bind builds a view model from the show case,
 * the chosen goods and an observer for refreshing the shop list, and BindLoadedModels hands it to
 * the view.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.SubPage.Shop;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Shop;

namespace UI.Scripts.PageTransitions.Shop {
	using Unit = UniRx.Unit;
	
	public class PurchaseConfirmationTransition : CommonSubPageTransition {

		protected PurchaseConfirmationViewModel _viewModel;

		public PurchaseConfirmationTransition()
		{
		}

		public override IEnumerator LoadAsync() {
			// Nothing is fetched; the loading flag is only raised for one frame.
			_loading.Value = true;
			yield return null;
			_loading.Value = false;
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<PurchaseConfirmationView>();
			// Bind must run before this, or the view receives null.
			view.Bind(_viewModel);
		}

		public void Bind(int showCaseID, Goods selectGoods, IObserver<Unit> updateShopList) {
			_viewModel = new PurchaseConfirmationViewModel(showCaseID, selectGoods, updateShopList);
		}
	}
}
