/*
 * Loads two goods lists and the sub currency for the sub currency shop sub-page, then binds them
 * with the tab chosen through Initialize. Show cases 5 and 6 are fetched in parallel with the
 * currency refresh behind a loading layer, and the results land in fields that BindLoadedModels
 * reads.
 */
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.SubPage.Shop;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Shop {
	using Unit = UniRx.Unit;
	
	public class ShopSubCurrencyTransition : CommonSubPageTransition {

		private int _selectToggleID = 1;
		GoodsGroup _initialSummonTicketGroup;
		GoodsGroup _initialItemGroup;

		public ShopSubCurrencyTransition() { }

		private IObservable<GoodsGroup> GetList(int showCaseId) {

			return GoodsComponent.GetInstance().GetList(showCaseId);
		}

		public override IEnumerator LoadAsync() {

			// Show cases 5 and 6 match the link IDs ShopMainTransition maps to tabs 1 and 2 of
			// this page.
			IObservable<GoodsGroup> getSummonticket = GetList(5)
				.Do(goodsList => _initialSummonTicketGroup = goodsList);
			IObservable<GoodsGroup> getItems = GetList(6)
				.Do(goodsList => _initialItemGroup = goodsList);

			IObservable<Unit> getRequests = Observable.WhenAll(new IObservable<GoodsGroup>[] {
				getSummonticket, getItems
			}).AsUnitObservable();

			IObservable<Unit> refleshSubCurrency = ConsumableCurrencyData.Instance.RefleshSubCurerncy();

			var yieldAsyncWorks = Observable
				.WhenAll(getRequests, refleshSubCurrency)
				.ToYieldInstruction(false);
			// The yield instruction was made with false, so a failed request does not throw and
			// the cleanup below still runs.
			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldAsyncWorks);

			// Closes the undestroyable indicator ShopMainTransition starts before opening this
			// page, making it destroyable first.
			if (LoadingShortTransition.IsLoading()) {
				LoadingShortTransition.SetDestroyable(true);
				LoadingShortTransition.EndLoading();
			}
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<ShopCurrencyView>();
			var viewModel = new ShopSubCurrencyViewModel(_initialSummonTicketGroup, _initialItemGroup, _selectToggleID);
			view.Bind(viewModel);
			// Resets the tab so a later opening without Initialize starts on tab 1.
			_selectToggleID = 1;
		}

		public void Initialize(int toggleID) {
			_selectToggleID = toggleID;
		}
	}
}
