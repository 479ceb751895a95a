/*
 * Confirmation panel for exchanging gold for ether. A bound view model drives the gold, cost, gain
 * and after-exchange texts, the two exchange sub-views, the selected ether's thumbnail and name,
 * and the exchange and cancel buttons. The three size-to-size rates are read from EtherChangeRete,
 * and the rate icons are loaded per size and mana type. Per-model subscriptions go into a
 * composite disposable that is cleared on each new model, while icon loads last as long as the
 * component.
 */
using System;
using System.Linq;

using Vexe.Runtime.Extensions;
using Program.Scripts.Domains.Shop;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;

using UniRx;
using UnityEngine;
using UnityEngine.UI;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage.Shop
{
	public class ShopEtherExchangeView : MonoBehaviour
	{
		private const string ETHER_RESOURCE_ID_FORMAT = "Itm{0:D4}";

		private const int ICON_RESOURCE_ID_NUM = 7;

		private const string SHOP_ETHER_EXCHANGE = "ShopEtherlChange_ConfirmCancel";

		private const int SHOW_FAILURE_CHANGE_POPUP_ID = 243;

		private const int LOAD_ETHER_ICON_NUMBER = 2;

		private const int ETHER_EXCHANGE_PARTS_NUMBER = 2;

		private const int NORMAL_COLOR = 0;

		private const int YELLOW_COLOR = 1;

		[SerializeField, Header("アニメーション")]
		private Animator _animator;

		[SerializeField, Header("交換レートの画像")]
		private Image[] _exchangeRateImage;

		[SerializeField, Header("エーテル交換")]
		private NodeFactory[] _etherExchangeNode;

		[SerializeField, Header("ゴールドアイコン")]
		private Image[] _goldIconImage;

		[SerializeField, Header("持っているゴールド数")]
		private Text _haveGoldText;

		[SerializeField, Header("獲得数")]
		private Text _acquisitionNumberText;

		[SerializeField, Header("持っているエーテル数")]
		private Text _haveEtherNumberText;

		[SerializeField, Header("交換後持っているエーテル数")]
		private Text[] _afterHaveEtherNumberText;

		[SerializeField, Header("消費ゴールド数")]
		private Text[] _requireGoldText;

		[SerializeField, Header("選択したエーテル")]
		private NodeFactory _selectEtherNode;


		[SerializeField, Header("エーテル名")]
		private Text _etherName;

		[SerializeField, Header("交換するボタン")]
		private Button _exchangeButton;

		[SerializeField, Header("キャンセルボタン")]
		private Button _cancelButton;

		[SerializeField]
		private EtherExchangedRateBase _smallToMediumRateBase;

		[SerializeField]
		private EtherExchangedRateBase _smallToLargeRateBase;

		[SerializeField]
		private EtherExchangedRateBase _meditumToLargeRateBase;

		private readonly ReactiveProperty<IShopEtherExchangeViewModel> _viewModel = new ReactiveProperty<IShopEtherExchangeViewModel>();
		/// <summary>
		/// Collects the subscriptions tied to the current model. Initialaize clears it first, so
		/// rebinding drops the old model's streams, and Start ties it to the component's lifetime.
		/// </summary>
		private readonly CompositeDisposable _bindingDisposables = new CompositeDisposable();
		private GameObject _ownerGameObject;

		public void Bind(IShopEtherExchangeViewModel viewModel)
		{
			_viewModel.Value = viewModel;
			_ownerGameObject = gameObject;
		}

		private void Initialaize(IShopEtherExchangeViewModel viewModel)
		{
			_bindingDisposables.Clear();

			UpdateTextData(viewModel);

			SubscribeButton(viewModel);

			LoadEtherExchangeRate();

			LoadEtherExchangeRateIcon(viewModel);

			LoadGoldIconImage();

			//交換失敗
			viewModel.ShowPopup.Subscribe(_ =>
				SubscribePopUpSelectButton(SHOW_FAILURE_CHANGE_POPUP_ID)
					// ボタン入力が押された時
					.Subscribe(_unit => { PopupController.Instance.CloseStartAsCoroutine(); }, Debug.LogException)
					.AddTo(_ownerGameObject)
			).AddTo(_bindingDisposables);

			// Needs at least two exchange nodes and two entries in EtherExchangeData; node i shows
			// entry i.
			for(var i = 0; i < ETHER_EXCHANGE_PARTS_NUMBER; i++)
			{
				var commonView = _etherExchangeNode[i].Instance.GetComponent<EtherExchangeView>();
				
				commonView.Bind(viewModel.EtherExchangeData[i]);
			}

			_haveEtherNumberText.text = viewModel.HaveEther.ToString();
			// These lines run after UpdateTextData has subscribed. They reset the after-exchange
			// texts to the current count in the normal text, with the yellow text empty, until
			// Acquisition next emits.
			_afterHaveEtherNumberText[NORMAL_COLOR].text = viewModel.HaveEther.ToString();
			_afterHaveEtherNumberText[YELLOW_COLOR].text = string.Empty;

			_selectEtherNode.Instance.GetComponent<CommonItemThumbnail>().Bind(viewModel.SelectData);

			_etherName.text = viewModel.EtherName;
		}

		private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
		{
			// Runs the popup-opening coroutine, takes the selection stream it yields and flattens
			// it, so the result emits each button choice made in that popup.
			return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
				.SelectMany(x => x);
		}

		/// <summary>
		/// TakeUntil stops forwarding button clicks once the model reports a cancel, so neither
		/// button reaches the model after cancelling.
		/// </summary>
		private void SubscribeButton(IShopEtherExchangeViewModel viewModel)
		{
			//キャンセルボタン
			_cancelButton.OnClickAsObservable()
				.TakeUntil(viewModel.ClickCancel)
				.Subscribe(_ =>
				{
					viewModel.OnClickCancelButton();
				})
				.AddTo(_bindingDisposables);

			//キャンセル時アニメーション
			viewModel.ClickCancel.Subscribe(_ =>
				{
					_animator.Play(SHOP_ETHER_EXCHANGE);
				})
				.AddTo(_bindingDisposables);

			//交換ボタン
			_exchangeButton.OnClickAsObservable()
				.TakeUntil(viewModel.ClickCancel)
				.Subscribe(_ =>
				{
					viewModel.OnClickExchangeButton();
				})
				.AddTo(_bindingDisposables);
		}

		private void LoadEtherExchangeRateIcon(IShopEtherExchangeViewModel viewModel)
		{
			var manaType = (int)viewModel.ManaType;
			var listCount = Enum.GetNames(typeof(EtherSizeType)).Length; //エーテルのサイズ数

			for(var i = 0; i < listCount; i++)
			{
				// Each size uses two image slots, 2i for normal and 2i+1 for yellow, and both are
				// loaded with the same resource. With three sizes this fills slots 0 to 5, so
				// _exchangeRateImage needs that many entries.
				var normal = i * LOAD_ETHER_ICON_NUMBER;
				var yellow = (i * LOAD_ETHER_ICON_NUMBER) + 1;

				LoadEvolutionItemIcon(SetEvolutionResourceID(manaType, i + 1), normal);
				LoadEvolutionItemIcon(SetEvolutionResourceID(manaType, i + 1), yellow);
			}
		}

		private void LoadEtherExchangeRate()
		{
			SetRateValue(_smallToMediumRateBase, GetEtherExchangeRatePair(EtherSizeType.Small, EtherSizeType.Medium));
			SetRateValue(_smallToLargeRateBase, GetEtherExchangeRatePair(EtherSizeType.Small, EtherSizeType.Large));
			SetRateValue(_meditumToLargeRateBase, GetEtherExchangeRatePair(EtherSizeType.Medium, EtherSizeType.Large));
		}

		private UniRx.Tuple<int, int> GetEtherExchangeRatePair(EtherSizeType first, EtherSizeType second)
		{
			// Item1 is the rate computed with (second, first) and Item2 the rate computed with
			// (first, second), in that argument order to CalculateEtherRate.
			return new UniRx.Tuple<int, int>(EtherChangeRete.Instance.CalculateEtherRate(second, first), EtherChangeRete.Instance.CalculateEtherRate(first, second));
		}

		private void SetRateValue(EtherExchangedRateBase rateBase, UniRx.Tuple<int, int> pair)
		{
			// A rate base may lack a text field for either side; that side is simply skipped.
			if(rateBase.First != null)
				rateBase.First.text = pair.Item1.ToString();
			if(rateBase.Second != null)
				rateBase.Second.text = pair.Item2.ToString();
		}

		private void LoadEvolutionItemIcon(int listCount, int num)
		{
			// ICON_RESOURCE_ID_NUM is added and the result is formatted as four zero-padded
			// digits: an input of 4 gives 11 and the string Itm0011.
			CommonIconLoader.LoadEvolutionItemIcon(string.Format(ETHER_RESOURCE_ID_FORMAT, listCount + ICON_RESOURCE_ID_NUM))
				.Subscribe(sprite =>
					{
						_exchangeRateImage[num].sprite = sprite;

						_exchangeRateImage[num].gameObject.SetActive(true);
					}
				)
				.AddTo(this);
		}

		private static int SetEvolutionResourceID(int manaType, int i)
		{
			var listCount = Enum.GetNames(typeof(EtherSizeType)).Length;
			// Sizes of one mana type take consecutive IDs. With three size names, mana type 2 and
			// size 1 give 1 + 6 - 3 = 4, while mana type 1 maps sizes 1 to 3 onto IDs 1 to 3.
			var resourceID = i + (manaType * listCount) - listCount;
			return resourceID;
		}

		private void LoadGoldIconImage()
		{
			CommonIconLoader.LoadGoldIcon()
				.Subscribe(
					sprite =>
					{
						_goldIconImage.Foreach(x =>
						{
							x.sprite = sprite;

							x.gameObject.SetActive(true);
						});
					}
				).
				AddTo(this);
		}

		private void UpdateTextData(IShopEtherExchangeViewModel viewModel)
		{
			//持っているゴールド
			viewModel.HaveGoldObservable.Subscribe(
				haveGold =>
				{
					_haveGoldText.text = haveGold.ToString();
				}
			).AddTo(_bindingDisposables);

			//消費ゴールド
			var acquisition = 0;
			viewModel.RequireGold.Subscribe(requireGold =>
			{
				// Exactly one cost text is filled. With 100 gold held, a cost of 150 goes to the
				// yellow text and clears the normal one, while a cost of 100 stays in the normal
				// text.
				_requireGoldText[NORMAL_COLOR].text = requireGold <= viewModel.HaveGold ? requireGold.ToString() : string.Empty;
				_requireGoldText[YELLOW_COLOR].text = requireGold > viewModel.HaveGold ? requireGold.ToString() : string.Empty;

				UpdateButton(acquisition);
			}).AddTo(_bindingDisposables);

			//獲得数
			viewModel.Acquisition.Subscribe(
				acquisiton =>
				{
					_acquisitionNumberText.text = acquisiton.ToString();

					var afterHaveEtherNumber = viewModel.HaveEther + acquisiton;

					// With 10 held and a gain of 3, the yellow text shows 13 and the normal text
					// is empty; a gain of 0 leaves 10 in the normal text.
					_afterHaveEtherNumberText[NORMAL_COLOR].text = afterHaveEtherNumber == viewModel.HaveEther ? afterHaveEtherNumber.ToString() : string.Empty;
					_afterHaveEtherNumberText[YELLOW_COLOR].text = afterHaveEtherNumber != viewModel.HaveEther ? afterHaveEtherNumber.ToString() : string.Empty;

					acquisition = acquisiton;

					UpdateButton(acquisition);
				}
			).AddTo(_bindingDisposables);
		}

		private void UpdateButton(int acquisition)
		{
			// The exchange button is enabled exactly when the gain is non-zero.
			if(acquisition == 0)
				_exchangeButton.interactable = false;
			else
				_exchangeButton.interactable = true;
		}

		private void Start()
		{
			_bindingDisposables.AddTo(this);

			_viewModel.Where(x => x != null)
				.Subscribe(Initialaize)
				.AddTo(this);
		}
	}
}
