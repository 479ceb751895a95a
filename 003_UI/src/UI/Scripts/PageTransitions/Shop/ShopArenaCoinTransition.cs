/*
 * Loads two goods lists and the arena point balance for the arena coin exchange sub-page, then
 * binds them with the tab chosen through Initialize. Show cases 7 and 8 are fetched in parallel
 * with the arena point refresh behind a loading layer, and the results land in fields that
 * BindLoadedModels reads.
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
	
	public class ShopArenaCoinTransition : CommonSubPageTransition {

		private int _selectToggleID = 1;
		GoodsGroup _initialSummonTicketGroup;
		GoodsGroup _initialItemGroup;

		public ShopArenaCoinTransition() { }

		private IObservable<GoodsGroup> GetList(int showCaseId) {

			return GoodsComponent.GetInstance().GetList(showCaseId);
		}

		public override IEnumerator LoadAsync() {

			// Show cases 7 and 8 match the link IDs ShopMainTransition maps to tabs 1 and 2 of
			// this page.
			IObservable<GoodsGroup> getSummonTicket = GetList(7)
				.Do(goodsList => _initialSummonTicketGroup = goodsList);
			IObservable<GoodsGroup> getItems = GetList(8)
				.Do(goodsList => _initialItemGroup = goodsList);

			IObservable<Unit> getAll = Observable.WhenAll(new IObservable<GoodsGroup>[] {
				getSummonTicket, getItems
			}).AsUnitObservable();

			var yieldAsyncWorks = Observable
				.WhenAll(
					getAll,
					ConsumableCurrencyData.Instance.RefleshArenaPoint())
				.ToYieldInstruction(false);
			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldAsyncWorks);

			// Closes a short loading indicator still on screen, such as the undestroyable one
			// ShopMainTransition starts before opening this page, which must first be made
			// destroyable.
			if (LoadingShortTransition.IsLoading()) {
				LoadingShortTransition.SetDestroyable(true);
				LoadingShortTransition.EndLoading();
			}
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<ShopCurrencyView>();
			var viewModel = new ShopArenaCoinViewModel(_initialSummonTicketGroup, _initialItemGroup, _selectToggleID);
			view.Bind(viewModel);
			// Resets the tab so a later opening without Initialize starts on tab 1.
			_selectToggleID = 1;
		}

		public void Initialize(int toggleID) {
			_selectToggleID = toggleID;
		}
	}
}
