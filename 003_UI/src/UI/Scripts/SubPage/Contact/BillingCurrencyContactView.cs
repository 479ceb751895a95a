/*
 * Drives a contact form about paid-currency purchases, with an order number field,
 * month/day/hour/minute pickers and send, close and help buttons. Bind stores the view model in a
 * reactive property. Start first wires the picker date check and the order-number input check,
 * then runs Initialize once a non-null view model is present, whether Bind came before or after
 * Start. Initialize fills the account text and picker start positions and routes button clicks to
 * the view model, while the view model pushes back platform help requests and empty-input
 * warnings. Sending validates the input, hands the text and pickers to the view model, then closes
 * every popup and transitions pages.
 */
using System;
using System.Collections;
using System.Linq;
using Picker;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage.Contact
{
    public class BillingCurrencyContactView : Parts.Popup
    {
        /// <summary>
        /// Animator state names played by Open and Close.
        /// </summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// Common popup ID used both to fetch the help popup's config and to open it, so both calls
        /// must use the same value.
        /// </summary>
        private const int QUESTION_ORDER_NUMBER_POPUP_ID = 320;
        /// <summary>
        /// Help body text swapped into the popup config when the view model reports Android; the
        /// iOS text below is used for iOS.
        /// </summary>
        private const string ANSWER_ORDER_NUMBER_ANDROID = "Google決済を利用し、\n宝星石を購入した際に発行される決済情報のことです。\n注文番号は、お客さまのG-mailアドレスに届く決済完了メール、\nまたはGoogleペイメントセンターから確認することが可能です。";
        private const string ANSWER_ORDER_NUMBER_IOS = "決済方法に関わらず宝星石を購入した際に、\niTunesレシート（メールの件名：Appleからの領収書です。）\nが発行され、そのレシートに記載された決済情報のことです。\niTunesレシートは、Appleに登録した\nメールアドレスに届きますが、購入手続き後、\n数日経ってからお手元に届く場合がございます。";
        
        //***** SerializeField ********************************

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary>
        /// Target passed to the transition controller after a send; every successful send leaves
        /// this popup through it.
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
        /// Required-field warning: hidden in DefaultInitialize, shown on an empty send or a
        /// view-model warning, and hidden again by CheckAndProofOrderNumber once valid text is
        /// typed.
        /// </summary>
        [SerializeField]
        [Header("必須項目固定テキストのNODE")]
        private GameObject _warningRequiredItemGroupNode;
        
        /// <summary>
        /// Shown while the order number contains characters the input check rejects; the send
        /// button is disabled at the same time.
        /// </summary>
        [SerializeField]
        [Header("使用できない文字入力注意固定テキストのNODE")]
        private GameObject _warningUnusableCharacterGroupNode;

        [SerializeField]
        [Header("注文番号入力")]
        private InputField _orderNumberInputField;

        [SerializeField]
        [Header("注文番号とはボタン")]
        private Button _questionOrderNumberButton;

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
        [Header("分選択用ドラムロール")]
        private PickerScrollRect _minuteScrollRect;

        [SerializeField]
        [Header("送信ボタン")]
        private Button _sendingButton;

        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        //*****************************************************

        private readonly ReactiveProperty<IBillingCurrencyContactViewModel> _viewModel = new ReactiveProperty<IBillingCurrencyContactViewModel>();

        /// <summary>
        /// Only stores the view model; wiring happens in Initialize through the subscription made
        /// in Start, so the same setup runs whichever of Bind and Start comes first.
        /// </summary>
        public void Bind(IBillingCurrencyContactViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }
        
        /// <summary>
        /// drum rollの初期化処理
        /// </summary>
        private void DefaultInitialize()
        {
            // Start calls this before any view model arrives, so the warning starts hidden
            // regardless of its state in the scene.
            _warningRequiredItemGroupNode.SetActive(false);
            
            // 月を変更したら、存在しない日付を選択しているなら1日を表示する
            _monthScrollRect.OnValueChangedAsObservable().Subscribe(this.ValidateSelectedDay).AddTo(this);
            // 日を変更したら、存在しない日付を選択しているなら1日を表示する
            _dayScrollRect.OnValueChangedAsObservable().Subscribe(this.ValidateSelectedDay).AddTo(this);
            
            // Every edit runs the character and line checks, which also decide whether the send
            // button is enabled.
            _orderNumberInputField.OnValueChangedAsObservable().Subscribe(this.CheckAndProofOrderNumber).AddTo(this);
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
            // The index in the child items plus one gives a 1-based number, so the third item
            // gives 3. A negative index leaves month below 1, which the next check treats as
            // nothing to validate.
            var month = _monthScrollRect.GetComponentsInChildren<PickerItem>().FindIndex(_monthScrollRect.GetSelectedPickerItem()) + 1;

            if (month < 1)
            {
                return;
            }
            
            // 今は証明である必要がないため
            var dateFormat = "{0}/{1}/{2}";
            // The year is the current one, so February 29 is accepted only in a leap year.
            var currentYear = DateTime.Now.Year;
            var dateString = string.Format(dateFormat, currentYear, month ,day);

            DateTime result;
            // Example: month 2 and day 30 give the string current-year/2/30, which does not parse,
            // so the day picker scrolls to its first item (day 1). A day value of 0 also fails
            // here. Parsing uses the current culture's date rules.
            if (DateTime.TryParse(dateString, out result) == false)
            {
                //パースに失敗した場合存在しない日付を選択していのでスクロールを戻す
                _dayScrollRect.ScrollTo(_dayScrollRect.GetComponentsInChildren<PickerItem>().First());
            }
        }

        private void Initialize(IBillingCurrencyContactViewModel viewModel)
        {
            //--- データ設定 ---
            _accountIdNode.text = viewModel.AccountID.ToString();
            // Start positions come from the view model rather than the scene, so they are set only
            // once it arrives.
            _monthScrollRect.initialPositionItemIndex  = viewModel.InitialPositionItemIndexMonth;
            _dayScrollRect.initialPositionItemIndex    = viewModel.InitialPositionItemIndexDay;
            _hourScrollRect.initialPositionItemIndex   = viewModel.InitialPositionItemIndexHour;
            _minuteScrollRect.initialPositionItemIndex = viewModel.InitialPositionItemIndexMinute;
            
            //--- OnClick処理 ---
            
            _closeButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickCloseButton();
            }).AddTo(this);

            _questionOrderNumberButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickQuestionOrderNumberButton();
            }).AddTo(this);
            
            // The view model decides the platform and pushes it here; each push opens the help
            // popup.
            viewModel.ShowQuestionOrderNumberPopup.Subscribe(this.ShowQuestionOrderNumberPopup).AddTo(this);

            // Warning raised from the view model: it shows the required notice and disables
            // sending until CheckAndProofOrderNumber re-enables it on the next valid edit.
            viewModel.RequestWarningEmptyOrderNumber.Subscribe(_ =>
            {
                _warningRequiredItemGroupNode.SetActive(true);
                _sendingButton.interactable = false;
            }).AddTo(this);

            _sendingButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                var orderNumberInputted = _orderNumberInputField.text;
                // Empty or whitespace-only text counts as missing, and the warning's visibility
                // follows the result on every press.
                var isWarning = CheckUserInput.Instance.DetectWhitespaceAndEmptyInput(orderNumberInputted);
                _warningRequiredItemGroupNode.SetActive(isWarning);

                if (isWarning)
                {
                    return;
                }
                // The picker components themselves are passed, so the view model reads the chosen
                // date and time from them before the popups close.
                viewModel.OnClickSendingButton(orderNumberInputted, _monthScrollRect, _dayScrollRect, _hourScrollRect, _minuteScrollRect);

                // Runs after the view model call: all popups close and the page moves to the
                // configured transition target.
                PopupController.Instance.CloseAllStartAsCoroutine();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(_transition);
            }).AddTo(this);
        }

        private void CheckAndProofOrderNumber(string orderNumber)
        {
            // The send button follows this check on every edit, so invalid characters block
            // sending until they are removed.
            var isAvailableString = CheckUserInput.Instance.DetectIsAdobeJapanString(orderNumber);
            _warningUnusableCharacterGroupNode.SetActive(!isAvailableString);
            _sendingButton.interactable = isAvailableString;
            
            // 入力文字が2行以上にならないように空行の場合は行が追加されない
            _orderNumberInputField.text = CheckUserInput.Instance.LimitLineCount(orderNumber, 1);

            // Typing valid text clears a required-field warning left from an earlier empty send;
            // an invalid edit leaves it showing alongside the character warning.
            if (_warningRequiredItemGroupNode.activeSelf  && isAvailableString)
            {
                _warningRequiredItemGroupNode.SetActive(false);   
            }
        }

        /// <summary>
        /// 「注文番号とは」ボタンを押下した時に呼ばれる処理。UIにプラットフォームの判別をさせるのではなくここで判別する。
        /// </summary>
        /// <param name="platformType"></param>
        private void ShowQuestionOrderNumberPopup(PlatformType platformType)
        {
            // Fetches the shared config for this popup ID and overwrites its body text before
            // opening; other platforms keep whatever body text the config already has.
            var config = PopupController.Instance.GetCommonPopupTransition(QUESTION_ORDER_NUMBER_POPUP_ID);
            switch (platformType)
            {
                case PlatformType.Android:
                    config.Config.BodyText = ANSWER_ORDER_NUMBER_ANDROID;
                    break;
                case PlatformType.IOS:
                    config.Config.BodyText = ANSWER_ORDER_NUMBER_IOS;
                    break;
                default:
                    break;
            }
            // The popup opens only when this subscription is made, and any selected button closes
            // the top popup. Each help request adds a new subscription.
            SubscribePopUpSelectButton(QUESTION_ORDER_NUMBER_POPUP_ID)
                .Subscribe(selectType =>
                {
                    StartCoroutine(PopupController.Instance.Close());
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// タップされた選択肢にどのように反応するかを登録する処理。
        /// </summary>
        /// <param name="popupID"></param>
        /// <returns></returns>
        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // FromCoroutineValue runs the open coroutine on subscription and takes the observable
            // it yields; SelectMany flattens that, so callers receive the chosen button types
            // directly.
            return Observable
                .FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() =>
                    PopupController.Instance.OpenCommonPopup(popupID) )
                .SelectMany(x => x);
        }

        public override IEnumerator Open()
        {
            // Activated before the animation so the opening animation is visible.
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // Deactivated only after the closing animation finishes, so the animation plays on a
            // live object.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);

        }
        
        //***********************************
        
        /// <summary>
        /// 初期値処理
        /// </summary>
        private void Start()
        {
            // Picker and input subscriptions are made once, independent of the view model. The
            // filtered subscription then skips the initial null and runs Initialize for each new
            // non-null view model.
            DefaultInitialize();
            _viewModel.Where(x => x != null).Subscribe(this.Initialize).AddTo(this);
        }
    }
}
