using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
	/// <summary>
	/// アドバイスオラクルアシスト画面
	/// </summary>
	public class AdviceOracleAssistView : Parts.Popup
    {
		/// <summary>
		/// ポップアップアニメーション（出現トリガー）
		/// </summary>
		private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary>
        /// ポップアップアニメーション（消滅トリガー）
        /// </summary>
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

		/// <summary>
		/// ポップアップアニメーション
		/// </summary>
		[SerializeField, Header("ポップアップAnimator")]
		private Animator _popupAnimation;

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		[SerializeField, Header("閉じるボタン")]
		private Button _closeButton;

		/// <summary>
		/// 次へボタン
		/// </summary>
		[SerializeField, Header("次へボタン")]
		private Button _nextButton;

		/// <summary>
		/// 前へボタン
		/// </summary>
		[SerializeField, Header("前へボタン")]
		private Button _prevButton;

		/// <summary>
		/// 現在のページ数テキスト
		/// </summary>
		[SerializeField,Header("現在のページ数テキスト")]
		private Text _currentPageNumberText;

		/// <summary>
		/// 最大ページ数テキスト
		/// </summary>
		[SerializeField,Header("最大ページ数テキスト")]
		private Text _maxPageNumberText;

		/// <summary>
		/// 表示するアドバイス画像のリスト
		/// </summary>
		[SerializeField,Header("表示するアドバイス画像リスト")]
		private List<Image> _adviceImageList;

		/// <summary>
		/// スクロールビューのスクロールレクト
		/// </summary>
		[SerializeField,Header("ScrollViewのScrollRectを設定")]
		private Picker.PickerScrollRect _pickerScrollRect;
		
		/// <summary>
		/// 現在表示しているページのインデックス
		/// </summary>
		private int _pageIndex;

		/// <summary>
		/// 次へボタン移動量
		/// </summary>
		private const int DEFAULT_NEXT_PAGE_STEP = 1;

		/// <summary>
		/// 前へボタン移動量
		/// </summary>
		private const int DEFAULT_PREVIOUS_PAGE_STEP = -1;

		/// <summary>
		/// バインド用のViewModel
		/// </summary>
		private readonly ReactiveProperty<IAdviceOracleAssistViewModel> _viewModel =
            new ReactiveProperty<IAdviceOracleAssistViewModel>();

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="adviceOracleAssistViewModel">AdviceOracleAssistViewModel</param>
        private void Initialize(IAdviceOracleAssistViewModel adviceOracleAssistViewModel)
		{
			// 閉じるボタン
			this._closeButton
				.OnClickAsObservable(30)
				.Subscribe(_ =>
				{
					// クローズボタン
					adviceOracleAssistViewModel.OnClickCloseButton();
					// Closing runs as a coroutine through PopupController, and the subscription is
					// tied to this view's lifetime.
					Observable.FromCoroutine(PopupController.Instance.Close).Subscribe().AddTo(this);
				})
				.AddTo(this);

			// 前へボタン
			this._prevButton
				.OnClickAsObservable(30)
				.Subscribe(_ =>
				{
					// ページをめくる
					this.MoveTo(DEFAULT_PREVIOUS_PAGE_STEP);
				})
				.AddTo(this);

			// 次へボタン
			this._nextButton
				.OnClickAsObservable(30)
				.Subscribe(_ =>
				{
					this.MoveTo(DEFAULT_NEXT_PAGE_STEP);
				})
				.AddTo(this);

			// The page counter and button visibility are updated only from the picker's selection
			// event. This way a swipe and a button press both update the same state.
			this._pickerScrollRect.onSelectItem.AsObservable().Subscribe(selectedItem =>
			{
				// This stays -1 when the selected object is not one of the advice images. In that
				// case the counter shows 0 and the previous button stays visible.
				var index = -1;

				foreach (var pair in this._adviceImageList
					.Select((value, index) => new {value, index}))
				{
					if (pair.value.gameObject == selectedItem)
					{
						index = pair.index;
						this._pageIndex = pair.index;
						break;
					}
				}
				SetPrevAndNextButtonState(index);
				// The page number starts at 1, so index 0 shows "1".
				this._currentPageNumberText.text = (index + 1).ToString();
			}).AddTo(this);
			
			// The maximum page count is set once from the list. Images added to the list later are
			// not counted.
			this._maxPageNumberText.text = this._adviceImageList.Count.ToString();
		}

		/// <summary>
		/// ページ移動の処理
		/// </summary>
		/// <param name="pageStep">ページ移動量</param>
		private void MoveTo(int pageStep)
		{
			// ページの遷移
			this._pageIndex = Mathf.Clamp(this._pageIndex + pageStep, 0, this._adviceImageList.Count - 1);
			// Each advice image must have a PickerItem component. Otherwise ScrollTo gets null.
			var nextPage = this._adviceImageList[this._pageIndex].GetComponent<Picker.PickerItem>();
			// _pageIndex is also updated by swipe selection. After a swipe, the next button press
			// steps from the page that is shown.
			this._pickerScrollRect.ScrollTo(nextPage,false);
		}

		/// <summary>
		/// 次へ,前へボタンのEnableを設定
		/// </summary>
		/// <param name="index"></param>
		private void SetPrevAndNextButtonState(int index)
		{
			// 前へボタンのEnableをセット
			this._prevButton.gameObject.SetActive(!(index == 0));
			
			// 最後の画像の場合は次へを非表示
			this._nextButton.gameObject.SetActive(index != _adviceImageList.Count - 1);
		}
		
		/// <summary>
		/// 出現演出
		/// </summary>
		/// <returns></returns>
		public override IEnumerator Open()
		{
			// The object is activated before the animation, because an inactive Animator does not
			// play.
			this.gameObject.SetActive(true);
			yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
		}

		/// <summary>
		/// 消滅演出
		/// </summary>
		/// <returns></returns>
		public override IEnumerator Close()
		{
			// The object is deactivated only after the close animation has finished, so the
			// animation stays visible while it plays.
			yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
			this.gameObject.SetActive(false);
		}

		/// <summary>
		/// ViewModel側からのデータのバインド
		/// </summary>
		/// <param name="adviceOracleAssistViewModel"></param>
		public void Bind(IAdviceOracleAssistViewModel adviceOracleAssistViewModel)
		{
			this._viewModel.Value = adviceOracleAssistViewModel;
		}

        private void Start()
        {
	        // Initialize runs once for every non-null ViewModel that is bound. Binding again adds
	        // another set of button subscriptions.
	        this._viewModel.Where(x => x != null).Subscribe(this.Initialize);
        }
    }
}
