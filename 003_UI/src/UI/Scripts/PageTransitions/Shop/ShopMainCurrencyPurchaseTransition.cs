/*
 * Loads and binds the direct luminite purchase sub-page, then opens the age-verification popup
 * when needed. LoadAsync requests the goods of show case 4 and the main currency, plus the user
 * profile when no birthday data is held, all in parallel behind a loading layer, and afterwards
 * closes any short loading indicator left open. BindLoadedModels builds the view model from the
 * stored show case ID and goods group, then runs CheckNeedShowAge against the profile LoadAsync
 * may have refreshed.
 */
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Shop;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.SubPage.Shop;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Shop {
	using Unit = UniRx.Unit;

	public class ShopMainCurrencyPurchaseTransition : CommonSubPageTransition {

		private GoodsGroup _initialGoodsGroup;
		private int _showCaseID;

		public ShopMainCurrencyPurchaseTransition() { }

		public override IEnumerator LoadAsync() {
			// Show case 4 is also the link ID ShopMainTransition uses to open this page.
			_showCaseID = 4;

			List<IObservable<Unit>> requestList = new List<IObservable<Unit>>();

			// 商品一覧取得
			requestList.Add(GoodsComponent.GetInstance().GetList(_showCaseID)
				.Do(goodsList => _initialGoodsGroup = goodsList)
				.AsUnitObservable());

			// ヘッダー等で使用する通貨を取得
			requestList.Add(ConsumableCurrencyData.Instance.RefleshMainCurrency());
			// The profile is requested only when any link down to BirthdayTime is missing; the
			// fetched user replaces MyData.GameUser for the age check.
			if (MyData.GameUser == null ||
				MyData.GameUser.ShopInfomationData == null ||
				MyData.GameUser.ShopInfomationData.BirthdayTime == null) {
				requestList.Add(GameUserComponent.Instance.GetUserProfile()
					.Do(user => MyData.GameUser = user)
					.AsUnitObservable());
			}

			// With false, a failed request does not throw, so the coroutine still reaches the
			// indicator cleanup below.
			var yieldGetGoods = Observable.WhenAll(requestList).ToYieldInstruction(false);
			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldGetGoods);

			// Ends the undestroyable indicator ShopMainTransition starts before opening this page;
			// it has to be made destroyable first.
			if (LoadingShortTransition.IsLoading()) {
				LoadingShortTransition.SetDestroyable(true);
				LoadingShortTransition.EndLoading();
			}
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<ShopMainCurrencyPurchaseView>();
			var viewModel = new ShopMainCurrencyPurchaseViewModel(_showCaseID, _initialGoodsGroup);
			view.Bind(viewModel);

			// 年齢未確認の場合は年齢確認ダイアログを表示する
			if (CheckNeedShowAge()) {
				var transition = PopupController.Instance.GetTransition<AgeVerificationTransiton>();
				TransitionController.Instance.Transition(transition);
			}
		}

		/// <summary>
		/// 生年月日報告を行ったかどうか
		/// </summary>
		private bool CheckNeedShowAge() {
			// DMMアプリ、DMMブラウザの場合、アバターから登録されてDB側で管理しているので無条件
			if (ConfigProvider.Platform.IsTorvatraNative() ||
				ConfigProvider.Platform.IsTorvatraWeb()) {
				return false;
			}

			// On other platforms the answer comes from the shop data that LoadAsync checked and
			// refreshed.
			return MyData.GameUser.ShopInfomationData.IsBirthDayUnknown();
		}
	}
}
