/*
 * Shows the popup for when the user lacks AP, offering a small and a large recovery item or a
 * route to the shop. Bind only stores the view model; Start waits for a non-null one and then runs
 * Initialize, which binds the two item slots, the buttons, the confirmation popup and the AP texts
 * to the view model's streams. A use-button click first records the chosen item's name in
 * _itemName and then calls the view model. When ShowPopup later emits, that name becomes the title
 * and body of a common confirmation popup, whose buttons either confirm the recovery or close the
 * popup. Open and Close play animator clips and wait for them to finish.
 */
using System.Collections;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.SubPage;
using UI.Scripts.Utils;
using UI.Scripts.Interfaces.Shop;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	/// <summary>
	/// AP不足時に表示するポップアップクラス
	/// </summary>
	public class ApShortageView : Popup
    {
		/// <summary>
		/// ポップアップオープンアニメーションの名称
		/// </summary>
		private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
		/// <summary>
		/// ポップアップクローズアニメーションの名称
		/// </summary>
		private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
		/// <summary>
		/// 所持AP/最大APを表示するAPTextのFormat
		/// </summary>
		private const string AP_FORMAT = "<color=#ffee33>{0:D3}</color>/{1:D3}";
		/// <summary>
		/// ポップアップの名前テキストのフォーマット
		/// </summary>
		private const string POPUP_TITLE_FORMAT = "{0}使用確認";
		/// <summary>
		/// Popupの使用アイテム確認Popupの番号
		/// </summary>
		private const int POPUP_ID = 31;

		/// <summary>
		/// ポップアップアニメーション
		/// </summary>
		[SerializeField, Header("アニメーション")]
		private Animator _popupAnimation;

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		[SerializeField, Header("閉じるボタン")]
		private Button _closeButton;

		/// <summary>
		/// 所持ApTextUI
		/// </summary>
		[SerializeField, Header("所持APテキスト")]
		private Text _apText;

		/// <summary>
		/// 必要Ap
		/// </summary>
		[SerializeField, Header("必要APテキスト")]
		private Text _needApText;

		/// <summary>
		/// アイテムリスト
		/// </summary>
		[SerializeField, Header("アイテム一覧")]
		private NodeFactory[] _itemNodeList;

		/// <summary>
		/// 使用するボタンリスト
		/// </summary>
		[SerializeField, Header("使用するボタンリスト")]
		private Button[] _useButtonList;

		/// <summary>
		/// ショップへボタン
		/// </summary>
		[SerializeField, Header("ショップへボタン")]
		private Button _shopButton;

		/// <summary>
		/// 所持していませんテキストリスト
		/// </summary>
		[SerializeField, Header("所持していませんテキストリスト")]
		private GameObject _notHavingTextObject;

		/// <summary>
		/// 小さい回復アイテムの情報属性
		/// </summary>
		private IItemListNodeLargeViewModel _smallItem;

		/// <summary>
		/// 大きい回復アイテムの情報属性
		/// </summary>
		private IItemListNodeLargeViewModel _largeItem;

		/// <summary>
		/// MyApのReactiveProperty
		/// </summary>
		private readonly ReactiveProperty<int> _haveAp = new ReactiveProperty<int> ();

		/// <summary>
		/// MaxApのReactiveProperty
		/// </summary>
		private readonly ReactiveProperty<int> _maxAp = new ReactiveProperty<int> ();

		/// <summary>
		/// 必要Ap
		/// </summary>
		private readonly ReactiveProperty<int> _needAp = new ReactiveProperty<int> ();

		/// <summary>
		/// アイテムの名前
		/// </summary>
		private readonly ReactiveProperty<string> _itemName = new ReactiveProperty<string> ();

		/// <summary>
		/// AP不足画面のViewModel
		/// </summary>
		private ReactiveProperty<IApShortageViewModel> _viewModel = new ReactiveProperty<IApShortageViewModel>();

		/// <summary>
		/// ViewModelをセットする
		/// </summary>
		public void Bind(IApShortageViewModel viewModel)
		{
			// Assigning a non-null model fires the filtered subscription made in Start, which then
			// runs Initialize. A model bound before Start still arrives, because a UniRx
			// ReactiveProperty replays its current value to new subscribers. Binding the same
			// instance again does not notify.
			_viewModel.Value = viewModel;
		}

		/// <summary>
		/// 初期化を行う
		/// </summary>
		private void Initialize(IApShortageViewModel viewModel)
		{
			// Slot 0 is the small recovery item. When it has a count of 0, its use button stays
			// visible but cannot be pressed, and the "not owned" text appears instead. The model
			// is kept in _smallItem so the click handler can read its Name.
			viewModel.ItemNeedFirst.Subscribe (a => {
				_itemNodeList [0].Instance.GetComponent<ItemListNodeLargeView> ().Bind (a, false);
				_useButtonList [0].interactable = a.ItemCount != 0;
				_notHavingTextObject.SetActive(a.ItemCount == 0);
				_smallItem = a;
			}).AddTo (this);

			// Slot 1 is the large recovery item. When it has a count of 0, its use button is
			// hidden and the shop button is shown in its place, so exactly one of the two is
			// visible after each emission.
			viewModel.ItemNeedSecond.Subscribe (a => {
				_itemNodeList [1].Instance.GetComponent<ItemListNodeLargeView> ().Bind (a, false);
				_useButtonList [1].gameObject.SetActive(a.ItemCount != 0);
				_shopButton.gameObject.SetActive(a.ItemCount == 0);
				_largeItem = a;
			}).AddTo (this);

	
			// The click handlers read _smallItem and _largeItem when a click happens, not now.
			// ItemNeedFirst and ItemNeedSecond must therefore have emitted before a use button is
			// pressed, or the Name lookup hits a null reference.
			SetButtonObservable(viewModel);
			SetPopupObservable (viewModel);

			// HaveApのUpdateメソッド
			viewModel.HaveAPOfUser.Subscribe (haveAp => {
				// Each of the three AP streams updates its own cached value and then redraws both
				// texts. The display is therefore always built from the latest value of all three,
				// even when only one of them changes.
				_haveAp.Value = haveAp;
				UpDateText ();
			}).AddTo (this);

			// MaxApのUpdateメソッド
			viewModel.MaxAPOfUser.Subscribe (maxAp => {
				_maxAp.Value = maxAp;
				UpDateText ();
			}).AddTo (this);

			// 必要ApのUpdateメソッド
			viewModel.NeedAP.Subscribe (needAp => {
				_needAp.Value = needAp;
				UpDateText ();
			}).AddTo (this);
		}

		/// <summary>
		/// テキストの更新
		/// </summary>
		private void UpDateText()
		{
			// 所持Ap/maxAp
			_apText.text = string.Format (AP_FORMAT, _haveAp.Value, _maxAp.Value);
			// The AP line above pads with D3. A have value of 5 and a max of 120 render as 005 in
			// the highlight colour followed by /120, and values of 1000 or more print in full. The
			// needed AP is shown without padding.
			_needApText.text = _needAp.Value.ToString();
			
		}

		/// <summary>
		/// ボタンの監視関数
		/// </summary>
		private void SetButtonObservable(IApShortageViewModel viewModel)
		{
			// 小回復アイテム使用処理
			_useButtonList[0].OnClickAsObservable ().Subscribe (_ => {
				// The name is stored before the view model is told about the click, because the
				// ShowPopup handler builds the popup title and body from _itemName.
				_itemName.Value = _smallItem.Name;
				viewModel.OnClickUseButton (RecoveryType.Small);
			}).AddTo(this);
			
			// 大回復アイテム使用処理
			_useButtonList[1].OnClickAsObservable ().Subscribe (_ => {
				// The same ordering applies to the large item: _itemName must hold its name before
				// OnClickUseButton can lead to ShowPopup.
				_itemName.Value = _largeItem.Name;
				viewModel.OnClickUseButton (RecoveryType.Large);
			}).AddTo(this);

			// ショップへボタン処理
			_shopButton.OnClickAsObservable ().Subscribe (_ => {
				// The shop button only forwards the click. Its visibility is controlled by the
				// large item's count in Initialize.
				viewModel.OnClickShopButton();
			}).AddTo (this);
		}

		/// <summary>
		/// ポップアップの購読関数
		/// </summary>
		private void SetPopupObservable(IApShortageViewModel viewModel)
		{
			// Each emission is indexed from 0 to 3, so it must carry at least four elements. The
			// title is the stored item name followed by the fixed suffix in POPUP_TITLE_FORMAT.
			// The select-button handler is registered again each time the popup is shown.
			viewModel.ShowPopup.Subscribe (itemData => {
				// commonPopupを開く
				var popup = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
				// タイトルテキストの変更
				popup.Config.TitleText = string.Format (POPUP_TITLE_FORMAT, _itemName.Value);
				// テキストの変更
				popup.SetBodyText (_itemName.Value, itemData[0], itemData[1],itemData[2], itemData[3]);
				// ボタン登録
				SetPopupButtonObservable(viewModel);
			}).AddTo (this);
		}

		/// <summary>
		/// ポップアップ時のボタンの購読関数
		/// </summary>
		private void SetPopupButtonObservable(IApShortageViewModel viewModel)
		{
			// Button1 counts as confirmation and goes to the view model. Every other selection
			// type closes the popup through the controller.
			PopupController.Instance.ObservableCommonPopupSelectButton (POPUP_ID).Subscribe (
				selectType => {
					// 決定ボタンか閉じるボタンか
					if (selectType == CommonPopup.SelectType.Button1)
					{
						viewModel.OnClickApRecoveryConfirmButton();
					}
					else
					{
						PopupController.Instance.CloseStartAsCoroutine ();
					}
				}
			).AddTo (this);
		}

		/// <summary>
		/// ポップアップオープン
		/// </summary>
		public override IEnumerator Open ()
		{
			// Yielding on the clip lets the caller's coroutine continue only once the open
			// animation has finished.
			yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_OPEN);
		}

		/// <summary>
		/// ポップアップクローズ
		/// </summary>
		public override IEnumerator Close ()
		{
			// The object is deactivated only after the close clip completes; deactivating it
			// earlier would cut the animation short.
			yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_CLOSE);
			gameObject.SetActive (false);
		}

		/// <summary>
		/// 閉じるボタンを見つけた時アクションを起こす
		/// </summary>
		/// <returns></returns>
		private IObservable<Unit> OnClickCloseButton()
		{
			// Exposes the close button's clicks as a stream. Start subscribes to it to close the
			// popup.
			return _closeButton.OnClickAsObservable ();
		}

		/// <summary>
		/// The close button is wired here, independently of any view model, so it works even before
		/// Bind is called.
		/// </summary>
		private void Start()
		{
			OnClickCloseButton ().Subscribe (_ => {
				PopupController.Instance.CloseStartAsCoroutine ();
			}).AddTo (this);

			// The filter drops the property's initial null, so Initialize runs only with a real
			// model, once for each distinct model bound.
			_viewModel.Where(x => x != null)
				.Subscribe(Initialize)
				.AddTo(this);
		}
	}
}
