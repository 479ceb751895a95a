/*
 * Popup listing the ethers that can be exchanged. When a non-null view model is bound, each
 * thumbnail node is bound to the ether at the same position in the model's list. Each selection
 * from the model plays the confirm animation on the sub-page animator and hands the selected data
 * to the embedded exchange view. The close button asks PopupController to close, and Close plays
 * the close animation before deactivating the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using Vexe.Runtime.Extensions;
using Program.Scripts.Domains.Shop;

using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Shop
{
	public class ShopEtherExchangeListView : Parts.Popup
	{
		private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open"; //すべてを開くアニメーション

		private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close"; //すべてを閉じるアニメーション

		private const string SHOP_ETHER_EXCHANGE = "ShopEtherlChange_Confirm";

		[SerializeField, Header("共通サムネイル：エーテルリスト")]
		private NodeFactory[] _etherListNode;

		[SerializeField, Header("アニメーション")]
		private Animator _popupAnimation;

		[SerializeField, Header("アニメーション２")]
		private Animator _subPageBaseAnimator;

		[SerializeField, Header("閉じるボタン")]
		private Button _closeButton;

		[SerializeField, Header("エーテルView")]
		private ShopEtherExchangeView _etherExchangeView;

		private readonly Color POPUP_FILTER_COLOR = new Color(1f, 1f, 1f, 0.25f);

		private readonly ReactiveProperty<IShopEtherExchangeListViewModel> _viewModel = new ReactiveProperty<IShopEtherExchangeListViewModel>();


		public void Bind(IShopEtherExchangeListViewModel viewModel)
		{
			_viewModel.Value = viewModel;
		}

		private void Initialize(IShopEtherExchangeListViewModel viewModel)
		{
			//交換可能エーテル
			viewModel.EtherList.Subscribe(
					etherList =>
					{
						// Node i is bound to etherList[i] in order, so the list needs at least as
						// many entries as there are nodes; any extra entries are ignored.
						var i = 0;
						_etherListNode.Foreach(x =>
						{
							x.Instance
								.GetComponent<CommonItemThumbnail>()
								.Bind(etherList[i++]);
						});
					})
				.AddTo(this);

			viewModel.SelectEtherData.Subscribe(shopData =>
				{
					// Every selection restarts the confirm animation and rebinds the child view,
					// so picking another ether replaces the data shown.
					_subPageBaseAnimator.Play(SHOP_ETHER_EXCHANGE);

					_etherExchangeView.Bind(shopData);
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

			// Runs Initialize straight away if Bind came before Start, otherwise on the first
			// non-null Bind.
			_viewModel.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);

			//オーバーフィルター
			PopupController.Instance.ChangeFilterColor(POPUP_FILTER_COLOR);
		}
	}
}
