/*
 * Drives a defect-report contact form with a reply toggle group, month/day/hour pickers and send
 * and close buttons. Bind stores the view model in a reactive property. Start wires the picker
 * date check and then runs Initialize once a non-null view model is present. Initialize sets the
 * account text and picker start positions and routes clicks to the view model. Sending hands the
 * toggle group and pickers to the view model, then closes all popups and transitions pages.
 */
using System;
using System.Collections;
using System.Linq;
using Picker;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.Contact
{
    /// <summary>
    /// おっからボタンからの「不具合報告」を押下したときに表示される画面。
    /// </summary>
    public class DefectReportContactView : Parts.Popup
    {
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        //***** SerializeField ********************************

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary>
        /// Transition target used after every send.
        /// </summary>
        [SerializeField]
        [Header("マイページ遷移用")]
        private PageTransition _transition;
        
        [SerializeField]
        [Header("アカウントIDのNODE")]
        private Text _accountIdNode;

        [SerializeField]
        [Header("アプリバージョン用")]
        private GameObject _appVersion;

        /// <summary>
        /// Passed whole to the view model on send, which reads the reply choice from it.
        /// </summary>
        [SerializeField]
        [Header("返信トグル")]
        private ToggleGroup _replyToggleGroup;

        [SerializeField]
        [Header("月選択用ドラムロール")]
        private PickerScrollRect _monthScrollRect;

        [SerializeField]
        [Header("日選択用ドラムロール")]
        private PickerScrollRect _dayScrollRect;

        [SerializeField]
        [Header("時選択用ドラムロール")]
        private PickerScrollRect _hourScrollRect;

        [SerializeField]
        [Header("送信ボタン")]
        private Button _sendingButton;

        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        //*****************************************************

        private readonly ReactiveProperty<IDefectReportContactViewModel> _viewModel = new ReactiveProperty<IDefectReportContactViewModel>();

        /// <summary>
        /// Only stores the view model; Initialize runs from Start's subscription whether Bind comes
        /// before or after Start.
        /// </summary>
        public void Bind(IDefectReportContactViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// drum rollの初期化処理
        /// </summary>
        private void DefaultInitialize()
        {
            // 月を変更したら、存在しない日付を選択しているなら1日を表示する
            _monthScrollRect.OnValueChangedAsObservable().Subscribe(this.ValidateSelectedDay).AddTo(this);
            // 日を変更したら、存在しない日付を選択しているなら1日を表示する
            _dayScrollRect.OnValueChangedAsObservable().Subscribe(this.ValidateSelectedDay).AddTo(this);
        }
        
        /// <summary>
        /// 選択している日が不正な日付でないかを検査する。
        /// 不正な日付を選択していた場合は1日に補正する
        /// </summary>
        /// <param name="item"></param>
        private void ValidateSelectedDay(Vector2 item)
        {
            // 日を取得
            var day = _dayScrollRect.GetComponentsInChildren<PickerItem>().FindIndex(_dayScrollRect.GetSelectedPickerItem()) + 1;
            // Same 1-based index rule as the day, so the first item gives 1, and a negative index
            // stops validation at the check below.
            var month = _monthScrollRect.GetComponentsInChildren<PickerItem>().FindIndex(_monthScrollRect.GetSelectedPickerItem()) + 1;

            if (month < 1)
            {
                return;
            }

            // 今は証明である必要がないため
            var dateFormat = "{0}/{1}/{2}";
            // Uses the current year, so the leap-day rule follows the year the check runs in.
            var currentYear = DateTime.Now.Year;
            var dateString = string.Format(dateFormat, currentYear, month ,day);

            DateTime result;
            // Example: month 4 and day 31 give current-year/4/31, which fails to parse, so the day
            // picker returns to its first item.
            if (DateTime.TryParse(dateString, out result) == false)
            {
                //パースに失敗した場合存在しない日付を選択していのでスクロールを戻す
                _dayScrollRect.ScrollTo(_dayScrollRect.GetComponentsInChildren<PickerItem>().First());
            }
        }
        
        private void Initialize(IDefectReportContactViewModel viewModel)
        {
            //--- データ設定 ---
            _accountIdNode.text = viewModel.AccountID.ToString();
            // There is no minute picker here; only month, day and hour get start positions.
            _monthScrollRect.initialPositionItemIndex = viewModel.InitialPositionItemIndexMonth;
            _dayScrollRect.initialPositionItemIndex   = viewModel.InitialPositionItemIndexDay;
            _hourScrollRect.initialPositionItemIndex  = viewModel.InitialPositionItemIndexHour;
            
            //--- OnClick処理 ---
            
            _closeButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickCloseButton();
            }).AddTo(this);
            
            _sendingButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                // No input check precedes this call, unlike the order-number form; the view model
                // reads the pickers and toggles before the popups close.
                viewModel.OnClickSendingButton(_replyToggleGroup, _monthScrollRect, _dayScrollRect, _hourScrollRect);

                // All popups close, then the page moves to the transition target.
                PopupController.Instance.CloseAllStartAsCoroutine();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(_transition);
            }).AddTo(this);
        }

        //***********************************
        
        /// <summary>
        /// 初期値処理
        /// </summary>
        private void Start()
        {
            // Picker checks are wired once before the view model subscription, and the filter
            // skips the initial null value.
            DefaultInitialize();
            _viewModel.Where(x => x != null).Subscribe(this.Initialize).AddTo(this);
        }
        
        public override IEnumerator Open()
        {
            // Activation precedes the opening animation so it is visible.
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // Deactivation waits for the closing animation to finish.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);

        }
    }
}
