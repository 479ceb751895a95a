/*
 * Lets the user pick a birth year and month from two drum-roll pickers and sends them to a bound
 * view model. Bind stores the view model in a reactive property that Start watches, so Initialize
 * runs once a non-null view model is present, whichever of the two happens first. Initialize wires
 * the register button, fills the year list, starts per-frame polling of both pickers and hooks the
 * view model's success and failure signals to common popups. The selected year and month strings
 * are shared by the polling callbacks, the button-enable check and the click handler.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UI.Scripts.Interfaces.Shop;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Picker;

namespace UI.Scripts.SubPage.Shop
{
    /// <summary>年齢認証ビュー</summary>
    public class AgeVerificationView : Parts.Popup
    {
        /// <summary>表示のアニメーション</summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary>閉じる時のアニメーション</summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>ドラムロールの最古年</summary>
        private const int OLD_YEAR = 1900;

        /// <summary>最大月</summary>
        private const int MAX_MONTH = 12;

        /// <summary>ドラムロールに設定する一つ前の年</summary>
        private const int SET_OLD_YEAR_NUM = 1;

        /// <summary>ドラムロールのリスト数</summary>
        private const int SET_LIST_NUM = 1;

        /// <summary>ポップアップID</summary>
        private const int SUCCESS_POPUP_ID = 231;

        /// <summary>ポップアップID</summary>
        private const int FAILUTE_POPUP_ID = 232;

        /// <summary>初期表示用の文字列</summary>
        private const string DEFAULT_SELECT = "-";

        /// <summary>年選択用ドラムロール</summary>
        [SerializeField]
        [Header("年選択用ドラムロール")]
        private MassivePickerScrollRect _yearsScrollRect;

        /// <summary>月選択用ドラムロール</summary>
        [SerializeField]
        [Header("月選択用ドラムロール")]
        private MassivePickerScrollRect _monthScrollRect;

        /// <summary>アニメーション</summary>
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary>登録するボタン</summary>
        [SerializeField]
        [Header("登録するボタン")]
        private Button _registrationButton;

        /// <summary>選択した年</summary>
        private string _selectYear = DEFAULT_SELECT;

        /// <summary>選択した月</summary>
        private string _selectMonth = DEFAULT_SELECT;

        /// <summary>選択中の年の項目</summary>
        private readonly ReactiveProperty<MassivePickerItem> _yearPickerItem =
            new ReactiveProperty<MassivePickerItem>();

        /// <summary>選択中の月の項目</summary>
        private readonly ReactiveProperty<MassivePickerItem> _monthPickerItem =
            new ReactiveProperty<MassivePickerItem>();

        /// <summary>
        /// Holds the bound view model; Start filters out null and calls Initialize for each
        /// non-null value, and a ReactiveProperty hands its current value to a new subscriber, so a
        /// Bind made before Start still reaches Initialize.
        /// </summary>
        private ReactiveProperty<IAgeVerificationViewModel> _viewModel = new ReactiveProperty<IAgeVerificationViewModel>();

        /// <summary>
        /// バインドする
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(IAgeVerificationViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// ビューモデルで初期化
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void Initialize(IAgeVerificationViewModel viewModel)
        {
            // The click is ignored unless both selections parse as unsigned integers; while either
            // still holds the "-" placeholder the parse fails and nothing is sent to the view
            // model.
            _registrationButton.OnClickAsObservable().Subscribe(_ =>
            {
                if (uint.TryParse(_selectYear, out uint year) &&
                    uint.TryParse(_selectMonth, out uint month))
                {
                    viewModel.OnClickRegistrationButton(year, month);
                }
            }).AddTo(this);

            // 現在年数を取得
            int thisYear = DateTime.Today.Year;

            // ドラムロールリストを表示
            SetShowList(thisYear);

            // リスト選択を判定
            SubscribeList();

            // ポップアップを表示
            SubscribePopup(viewModel);
        }

        /// <summary>
        /// ポップアップを表示
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void SubscribePopup(IAgeVerificationViewModel viewModel)
        {
            // When the view model signals success, common popup 231 is opened and its button press
            // closes back to the age verification transition; the failure branch below does the
            // same with popup 232 and the main currency purchase transition.
            viewModel.ShowSuccessPopup.Subscribe(_ =>
            {
                // ポップアップ取得
                PopupController.Instance.GetCommonPopupTransition(SUCCESS_POPUP_ID);

                // ボタン選択時
                PopupController.Instance.ObservableCommonPopupSelectButton(SUCCESS_POPUP_ID)
                    .Subscribe(
                        selectType =>
                        {
                            // 現在の画面取得
                            var transition = PopupController.Instance.GetTransition<AgeVerificationTransiton>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                        }).AddTo(this);
                    
            }).AddTo(this);

            viewModel.ShowFailurePopup.Subscribe(_ =>
            {
                // ポップアップ取得
                PopupController.Instance.GetCommonPopupTransition(FAILUTE_POPUP_ID);

                // ボタン選択時
                PopupController.Instance.ObservableCommonPopupSelectButton(FAILUTE_POPUP_ID)
                    .Subscribe(
                        selectType =>
                        {
                            // 現在の画面取得
                            var transition = PopupController.Instance.GetTransition<ShopMainCurrencyPurchaseTransition>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                        }).AddTo(this);
                    
            }).AddTo(this);
        }

        /// <summary>
        /// ドラムロールの選択を判定
        /// </summary>
        private void SubscribeList()
        {
            // 年変更検知
            Observable.EveryUpdate().Select(_ => _yearsScrollRect.selectedPickerItem)
                .DistinctUntilChanged()
                .Subscribe(currentItem =>
                {
                    // Runs once per frame, but DistinctUntilChanged lets this body run only when
                    // the picker's selected item changes, not on every frame.
                    _yearPickerItem.Value = currentItem;

                    // 選択した年月を取得
                    var yearSelect = currentItem as YearSelectPicker;
                    // An item that is not a YearSelectPicker leaves the previous year string in
                    // place, so the button state keeps reflecting the last readable selection.
                    if (yearSelect != null)
                    {
                        _selectYear = yearSelect.GetItemContent();
                    }

                    // Re-checked after each change so the button tracks both pickers together.
                    UpdateButton();
                }).AddTo(this);

            // 月変更検知
            Observable.EveryUpdate().Select(_ => _monthScrollRect.selectedPickerItem)
                .DistinctUntilChanged()
                .Subscribe(currentItem =>
                {
                    // Same polling scheme as the year picker, keyed on MonthSelectPicker and
                    // writing _selectMonth.
                    _monthPickerItem.Value = currentItem;

                    // 選択した年月を取得
                    var monthSelect = currentItem as MonthSelectPicker;
                    if (monthSelect != null)
                    {
                        _selectMonth = monthSelect.GetItemContent();
                    }

                    UpdateButton();
                }).AddTo(this);
        }

        /// <summary>
        /// ボタンの更新
        /// </summary>
        private void UpdateButton()
        {
            // True only when neither selection is still the "-" placeholder, so the register
            // button stays disabled until both a year and a month are chosen.
            bool isNoInput = _selectMonth != DEFAULT_SELECT && _selectYear != DEFAULT_SELECT;
            _registrationButton.interactable = isNoInput;
        }

        /// <summary>
        /// ドラムロールリストの表示
        /// </summary>
        /// <param name="thisYear">現在の年</param>
        private void SetShowList(int thisYear)
        {
            // 月表示数
            _monthScrollRect.itemCount = MAX_MONTH + SET_LIST_NUM;

            // 年表示用リストを計算
            int yearNumber = thisYear - OLD_YEAR + SET_OLD_YEAR_NUM + SET_LIST_NUM;                

            // 年数の数の表示指定した数だけの大きさを確保する
            YearSelectPicker.Names = new string[yearNumber];

            // 年数の数
            _yearsScrollRect.itemCount = yearNumber;

            // 年数リスト
            List<string> list = new List<string>();
            // With thisYear at 2000, yearNumber is 2000 - 1900 + 1 + 1 = 102, so the range yields
            // the 101 years 1900 through 2000; the "-" placeholder is appended and the reversal
            // puts it first, followed by 2000 down to 1900, giving 102 names to match the 102
            // picker items.
            foreach (int cntYear in Enumerable.Range(OLD_YEAR, yearNumber - SET_LIST_NUM))
            {
                list.Add(cntYear.ToString());
            }

            // 選択前の文字列の設定
            list.Add(DEFAULT_SELECT);

            // リストを反転
            list.Reverse();

            // 年用の名前の辞書を作る
            YearSelectPicker.Names = list.ToArray();
        }

        /// <summary>
        /// ポップアップの表示
        /// </summary>
        /// <returns>コルーチン</returns>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// ポップアップの非表示
        /// </summary>
        /// <returns>コルーチン</returns>
        public override IEnumerator Close()
        {
            // The close animation is awaited before the object is deactivated, since deactivating
            // first would stop the Animator before the animation plays.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// スタート処理
        /// </summary>
        private void Start()
        {
            // AddTo ties this and the other subscriptions to this component, so UniRx disposes
            // them when its GameObject is destroyed.
            _viewModel.Where(x => (x != null)).Subscribe(Initialize).AddTo(this);
        }
    }
}
