/*
 * Loads two goods lists and the main currency for the main currency shop sub-page, then binds them
 * with the tab chosen through Initialize. Show cases 1 and 3 and the currency refresh run in
 * parallel behind a loading layer, their results are stored in fields for BindLoadedModels, and
 * any short loading indicator left open is closed afterwards.
 */
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.SubPage.Shop;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Shop {
	using Unit = UniRx.Unit;
	
	public class ShopMainCurrencyTransition : CommonSubPageTransition {

		private int _selectToggleID = 1;
		GoodsGroup _initialGoodsGroup;
		GoodsGroup _initialGoldGroup;
		GoodsGroup _initialItemGroup;

		public ShopMainCurrencyTransition() { }

		private IObservable<GoodsGroup> GetList(int showCaseId) {

			return GoodsComponent.GetInstance().GetList(showCaseId);
		}

		public override IEnumerator LoadAsync() {

			// ShopMainTransition opens this page with tab 1 for link 1 and tab 2 for link 3, the
			// same IDs as these show cases.
			IObservable<Unit> getGoods = GetList(1)
				.Do(goodsList => _initialGoodsGroup = goodsList)
				.AsUnitObservable();
			IObservable<Unit> getItems = GetList(3)
				.Do(goodsList => _initialItemGroup = goodsList)
				.AsUnitObservable();
			IObservable<Unit> getMainCurrencyWallet =
				ConsumableCurrencyData.Instance.RefleshMainCurrency();

			// With false, a failed request does not throw, so the coroutine still reaches the
			// indicator cleanup below.
			var yieldRequest = Observable
				.WhenAll(
					getGoods,
					getItems,
					getMainCurrencyWallet)
				.ToYieldInstruction(false);
			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldRequest);

			// Closes the undestroyable indicator ShopMainTransition starts before opening this
			// page, making it destroyable first.
			if (LoadingShortTransition.IsLoading()) {
				LoadingShortTransition.SetDestroyable(true);
				LoadingShortTransition.EndLoading();
			}
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<ShopMainCurrencyView>();
			var viewModel = new ShopMainCurrencyViewModel(_initialGoodsGroup, _initialItemGroup, _selectToggleID);
			view.Bind(viewModel);
			// Resets the tab so a later opening without Initialize starts on tab 1.
			_selectToggleID = 1;
		}

		public void Initialize(int toggleID) {
			_selectToggleID = toggleID;
		}
	}
}
