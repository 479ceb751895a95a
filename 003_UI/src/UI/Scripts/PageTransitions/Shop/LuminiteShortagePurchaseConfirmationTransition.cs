/*
 * Loads the data for the luminite shortage purchase confirmation sub-page, binds it, and may then
 * open the age-verification popup. LoadAsync fetches the goods of show case 4 and the main
 * currency, plus the user profile when no birthday data is held yet, all in parallel behind a
 * loading layer. BindLoadedModels builds the view model from the stored show case ID and goods
 * group, then calls CheckNeedShowAge, which reads the profile LoadAsync may have refreshed, so
 * loading has to finish before binding.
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

	public class LuminiteShortagePurchaseConfirmationTransition : CommonSubPageTransition {

		private GoodsGroup _initialGoodsGroup;
		private int _showCaseID;

		public LuminiteShortagePurchaseConfirmationTransition() { }

		public override IEnumerator LoadAsync() {
			_showCaseID = 4;

			List<IObservable<Unit>> requestList = new List<IObservable<Unit>>();

			// 商品一覧取得
			requestList.Add(GoodsComponent.GetInstance().GetList(_showCaseID)
				.Do(goodsList => _initialGoodsGroup = goodsList)
				.AsUnitObservable());

			// ヘッダー等で使用する通貨を取得
			requestList.Add(ConsumableCurrencyData.Instance.RefleshMainCurrency());
			// The profile is requested only when any link down to BirthdayTime is missing; the
			// fetched user replaces MyData.GameUser so the age check can read it.
			if (MyData.GameUser == null ||
				MyData.GameUser.ShopInfomationData == null ||
				MyData.GameUser.ShopInfomationData.BirthdayTime == null) {
				requestList.Add(GameUserComponent.Instance.GetUserProfile()
					.Do(user => MyData.GameUser = user)
					.AsUnitObservable());
			}

			// With false, the yield instruction does not throw when a request fails, so the
			// coroutine goes on and binding uses whatever the fields hold.
			var yieldGetGoods = Observable.WhenAll(requestList).ToYieldInstruction(false);
			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldGetGoods);
		}

		public override void BindLoadedModels() {
			var view = _pageInstance.GetComponent<LuminiteShortagePurchaseConfirmationView>();
			var viewModel = new LuminiteShortagePurchaseConfirmationViewModel(_showCaseID, _initialGoodsGroup);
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
