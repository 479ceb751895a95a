/*
 * Shows a shop popup that pays with one currency. Once a view model is bound, it loads the
 * currency icon and keeps the owned-currency text in sync with the model. It also keeps the
 * summon-ticket and item slide lists in sync and presets the toggle group. Bind only stores the
 * model in a reactive property, and Start subscribes to it, so the model may be bound before or
 * after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Shop;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using Vexe.Runtime.Extensions;

using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Shop
{
	public class ShopCurrencyView : Parts.Popup
	{
		private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open"; //すべてを開くアニメーション

		private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close"; //すべてを閉じるアニメーション

		[SerializeField, Header("対価アイコン")]
		private Image _currencyIconImage;

		[SerializeField, Header("所持課金通貨テキスト")]
		private Text _haveCurrencyNumberText;

		[SerializeField, Header("スライドリスト：召喚券")]
		private NodeFactory _slideListSummonTicketNode;

		[SerializeField, Header("スライドリスト：アイテム")]
		private NodeFactory _slideListItemNode;

		[SerializeField, Header("トグルグループ")]
		private Toggle[] _toggleGroup;

		[SerializeField, Header("召喚券購入不可固定テキスト")]
		private GameObject _nothingSummonTicketText;

		[SerializeField, Header("アイテム購入不可固定テキスト")]
		private GameObject _nothingItemText;

		[SerializeField, Header("アニメーション")]
		private Animator _popupAnimation;

		[SerializeField, Header("閉じるボタン")]
		private Button _closeButton;

		/// <summary>
		/// Holds the bound model. Subscribers receive the current value when they subscribe, and
		/// setting the same instance again emits nothing, so Initialize runs once per distinct
		/// model.
		/// </summary>
		private readonly ReactiveProperty<IShopCurrencyViewModel> _viewModel = new ReactiveProperty<IShopCurrencyViewModel>();
		private static readonly Color POPUP_FILTER_COLOR = new Color(1f, 1f, 1f, 0.25f);

		public void Bind(IShopCurrencyViewModel viewModel)
		{
			_viewModel.Value = viewModel;
		}

		private void Initialize(IShopCurrencyViewModel viewModel)
		{
			//課金通貨アイコン
			CommonIconLoader.LoadCurrencyIconImageByType(viewModel.CurrencyIconType)
				.Subscribe(sprite =>
				{
					_currencyIconImage.sprite = sprite;

					_currencyIconImage.gameObject.SetActive(true);
				})
				.AddTo(this);

			//所持課金通貨
			viewModel.HaveCurrency.Subscribe(haveCurrency => { _haveCurrencyNumberText.text = haveCurrency.ToString(); })
				.AddTo(this);

			SetSlideList(viewModel);

			// Toggles are matched starting from 1: with FirstSelectToggleID 2, only the second
			// toggle is switched on and every other toggle is switched off.
			var count = 1;
			_toggleGroup.Foreach(x => { x.isOn = viewModel.FirstSelectToggleID == count++; });
		}

		private void SetSlideList(IShopCurrencyViewModel viewModel)
		{
			viewModel.SummonTicketList.Subscribe(
					list =>
					{
						_slideListSummonTicketNode.Instance.GetComponent<SlideListShopView>()
							.UpdateList(list);
						// The fixed "cannot buy" text is shown only while the received list is
						// empty, and is hidden again when entries come back.
						_nothingSummonTicketText.SetActive(list.ShopList.Count == 0);
					})
				.AddTo(this);

			viewModel.ItemList.Subscribe(list =>
				{
					_slideListItemNode.Instance.GetComponent<SlideListShopView>()
						.UpdateList(list);
					_nothingItemText.SetActive(list.ShopList.Count == 0);
				})
				.AddTo(this);
		}

		public override IEnumerator Open()
		{
			yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
		}

		public override IEnumerator Close()
		{
			yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

			// The object is deactivated only after the close animation has been yielded, so the
			// popup does not vanish partway through it.
			gameObject.SetActive(false);
		}

		private IObservable<Unit> OnClickCloseButton()
		{
			return _closeButton.OnClickAsObservable();
		}

		private void Start()
		{
			//閉じる
			OnClickCloseButton()
				.Subscribe(_ =>
				{
					PopupController.Instance.CloseStartAsCoroutine();
				})
				.AddTo(this);

			//オーバーフィルター
			PopupController.Instance.ChangeFilterColor(POPUP_FILTER_COLOR);

			// Null is filtered out because the property starts empty. Subscriptions made in
			// Initialize are tied to this component and end when it is destroyed.
			_viewModel.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);
		}
	}
}
