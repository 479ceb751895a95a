/*
 * Main shop page transition: loads banners, currencies and held data in parallel, binds the main
 * view, and can chain straight into a shop sub-page. A caller picks the sub-page by link ID
 * through SetSubPageTransition before the page binds; SetTransision looks up that sub-page's
 * transition, sets its tab through Initialize and stores it in _transition. BindLoadedModels then
 * starts an undestroyable short loading indicator, runs the stored transition and clears it; each
 * of the four possible sub-pages closes that indicator when its own loading ends.
 */
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageTransitions.Shop {
	using Unit = UniRx.Unit;
	public class ShopMainTransition : PageTransition {

		private List<Banner> _bannerList;
		/// <summary>
		/// Sub-page to open right after binding; null means the main page stays as it is.
		/// </summary>
		PageTransition _transition;

		/// <summary>
		/// Last computed tab; the Set...Toggle helpers both write and return it.
		/// </summary>
		private int _toggleID;

		private const int FIRST_TOGGLE = 1;
		private const int SECOND_TOGGLE = 2;
		private const int THIRD_TOGGLE = 3;

		public ShopMainTransition()
		{
		}

		public override IEnumerator LoadAsync() {
			_loading.Value = true;

			// First() takes only the first banner list emitted, so the wait can complete.
			IObservable<Unit> getBanners = ShopBannerComponent.GetInstance().GetList().First()
				.Do(banners => _bannerList = banners)
				.AsUnitObservable();
			IObservable<Unit> refleshCurrencies = ConsumableCurrencyData.Instance.RefleshCurrencies();
			IObservable<Unit> refleshHavingData = HavingData.Instance.RefreshHavingData();

			var yieldRequest =
				Observable.WhenAll(
					getBanners,
					refleshCurrencies,
					refleshHavingData
					).ToYieldInstruction(false);
			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldRequest);
			_loading.Value = false;
		}

		public override void BindLoadedModels() {
			var contents = _pageInstance.GetComponent<ShopMainView>();
			var banners = new BannerSlideAViewModel(_bannerList);
			var viewModel = new ShopMainViewModel(banners, contents);
			contents.Bind(viewModel);
			
			if (_transition == null) {
				return; // サブページ遷移しない
			}

			// Undestroyable so the indicator stays up across the sub-page transition until that
			// page's LoadAsync releases it.
			LoadingShortTransition.StartLoading(true);
			LoadingShortTransition.SetDestroyable(false);
			TransitionController.Instance.Transition(_transition);
			// Cleared so a later bind of this page does not reopen the sub-page unless a new link
			// ID is set.
			_transition = null;
		}

		public void SetSubPageTransition(int linkID) {
			SetTransision(linkID);
		}

		private void SetTransision(int linkID) {
			// Link IDs match the show case IDs the sub-pages fetch; for example link 3 opens
			// ShopMainCurrencyTransition with tab 2, and link 7 opens ShopArenaCoinTransition with
			// tab 1. Any other ID, such as 2, leaves _transition unchanged.
			switch (linkID) {
				case 1:	// クリスタル
				case 3:	// アイテム
					var mainCurrnecyTransition = PopupController.Instance.GetTransition<ShopMainCurrencyTransition>();
					_toggleID = SetMainCurrencyToggle(linkID);
					mainCurrnecyTransition.Initialize(_toggleID);
					_transition = mainCurrnecyTransition;
					break;
				case 4:	// ルミナイト直購入
					_transition = PopupController.Instance.GetTransition<ShopMainCurrencyPurchaseTransition>();
					break;
				case 5:	// サブガチャチケット
				case 6:	// サブ指輪
					var subCurrnecyTransition = PopupController.Instance.GetTransition<ShopSubCurrencyTransition>();
					_toggleID = SetSubCurrencyToggle(linkID);
					subCurrnecyTransition.Initialize(_toggleID);
					_transition = subCurrnecyTransition;
					break;
				case 7: // アリーナガチャチケット交換所
				case 8: // アリーナアイテム交換所
					var arenaCoinTransition = PopupController.Instance.GetTransition<ShopArenaCoinTransition>();
					_toggleID = SetArenaCoinToggle(linkID);
					arenaCoinTransition.Initialize(_toggleID);
					_transition = arenaCoinTransition;
					break;
			}
		}

		/// <summary>
		/// Maps link 1 to tab 1 and link 3 to tab 2; any other ID returns the previous _toggleID
		/// unchanged.
		/// </summary>
		private int SetMainCurrencyToggle(int linkID) {
			switch (linkID) {
				case 1:
					_toggleID = FIRST_TOGGLE;
					break;
				case 3:
					_toggleID = SECOND_TOGGLE;
					break;
			}
			return _toggleID;
		}

		/// <summary>
		/// Maps link 5 to tab 1 and link 6 to tab 2; otherwise returns the previous value.
		/// </summary>
		private int SetSubCurrencyToggle(int linkID) {
			switch (linkID) {
				case 5:
					_toggleID = FIRST_TOGGLE;
					break;
				case 6:
					_toggleID = SECOND_TOGGLE;
					break;
			}
			return _toggleID;
		}

		/// <summary>
		/// Maps link 7 to tab 1 and link 8 to tab 2; otherwise returns the previous value.
		/// </summary>
		private int SetArenaCoinToggle(int linkID) {
			switch (linkID) {
				case 7:
					_toggleID = FIRST_TOGGLE;
					break;
				case 8:
					_toggleID = SECOND_TOGGLE;
					break;
			}
			return _toggleID;
		}
	}
}
