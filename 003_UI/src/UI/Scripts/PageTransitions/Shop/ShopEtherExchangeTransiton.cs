/*
 * Loads the ether exchange list, sets the transform rate and refreshes gold, then binds the list
 * to the exchange list view. All three requests run inside a short loading indicator and the
 * _loading flag, both ended after the last request.
 */
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.SubPage.Shop;
using UniRx;
using UnityEngine;
using MyDataProvider = Program.Scripts.Domains.MyData;
using EtherComponent = Program.Scripts.Components.Shop.EtherComponent;

namespace UI.Scripts.PageTransitions.Shop {
	using Item = Program.Scripts.Domains.Item.Item;
	/// <summary>
	/// 碧晶変換ページのTransition
	/// </summary>
	public class ShopEtherExchangeTransiton : CommonSubPageTransition {

		private ShopEtherExchangeListViewModel _viewModel;
		private Item _ether;
		private List<ShopEtherData> _etherDataList = new List<ShopEtherData>();
		private ShopEtherData _shopEtherData;

		public ShopEtherExchangeTransiton() { }

		/// <summary>
		/// These requests run one after another rather than in parallel; each request logs
		/// failures, and if the list request fails the list stays empty.
		/// </summary>
		public override IEnumerator LoadAsync() {
			_loading.Value = true;
			// The returned indicator object is kept so EndLoading closes this exact one.
			var loadingShortGameObject = LoadingShortTransition.StartLoading(true);

			// The list is assigned only on success; after a failure _etherDataList keeps whatever
			// it held before.
			yield return EtherComponent.Instance()
				.GetList()
				.StartAsCoroutine(a => _etherDataList = a, ex => Debug.LogException(ex));
			// Only completion matters for this and the next request; their results are discarded.
			yield return EtherComponent.Instance()
				.SetTransformRate()
				.AsUnitObservable()
				.StartAsCoroutine(_ => { }, ex => Debug.LogException(ex));
			yield return MyDataProvider.ConsumableCurrencyData.Instance.RefleshGold()
				.AsUnitObservable()
				.StartAsCoroutine(_ => { }, ex => Debug.LogException(ex));
			
			// Reached even after failed requests, since each one handles its own error.
			LoadingShortTransition.EndLoading(loadingShortGameObject);
			_loading.Value = false;
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<ShopEtherExchangeListView>();
			// A new view model is built on each bind from the current list.
			_viewModel = new ShopEtherExchangeListViewModel(_etherDataList);
			view.Bind(_viewModel);
		}
	}
}
