/*
 * Drives the user name change popup: once a view model is bound, it shows the current name,
 * forwards the decision click with _inputNameDataText's text, and cleans each edit of the input
 * field before deciding whether the decision button is usable. Input that contains a newline is
 * cut to one line. The result of DetectIsAdobeJapanString switches both a fixed text and the
 * button. The view model's success and failure streams open common popups: success closes through
 * UserNameChangeTransition, while failure just closes. Open and Close play the popup animator.
 */
namespace UI.Scripts.SubPage.UserProfile
{
    using System;
    using System.Collections;
    using DG.Tweening;
    using UI.Scripts.Interfaces.UserProfile;
    using UI.Scripts.Parts;
    using UI.Scripts.Route;
    using UI.Scripts.PageTransitions.Profile;
    using UI.Scripts.Common;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;

    /// <summary>
    /// ホーム画面ユーザー名変更ページのUI管理
    /// </summary>
    public class UserNameChangeView : Parts.Popup
    {
        /// <summary> ポップアップ表示のアニメーション名 </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        /// <summary> ポップアップ非表示のアニメーション名 </summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        /// <summary> 変更成功ポップアップの共通ID </summary>
        private const int SUCCESS_POPUP_ID = 281;
        /// <summary> 変更失敗ポップアップの共通ID </summary>
        private const int FAILURE_POPUP_ID = 282;
        /// <summary> ポップアップ表示/非表示アニメーション </summary>
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary> 閉じるボタン </summary>
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _cancelButton;

        /// <summary> 決定ボタン </summary>
        [SerializeField]
        [Header("決定ボタン")]
        private Button _decisionButton;

        /// <summary> ユーザー名変更ページのビューモデル</summary>
        private ReactiveProperty<IUserNameChangeViewModel> _viewModel = new ReactiveProperty<IUserNameChangeViewModel>();

        /// <summary> 設定するユーザー名入力用のインプットフィールドテキスト </summary>
        [SerializeField]
        [Header("ユーザー名の入力フィールド")]
        private WebGLNativeInputField _nameInputField;

        /// <summary> 現在設定中のユーザー名テキスト </summary>
        [SerializeField]
        [Header("現在設定中のユーザー名")]
        private Text _settingNameDataText;

        /// <summary> 変更するユーザー名テキスト </summary>
        [SerializeField]
        [Header("変更するユーザー名")]
        private Text _inputNameDataText;

        /// <summary> 入力テキストの下にある固定テキストのゲームオブジェクト </summary>
        [SerializeField]
        [Header("固定テキスト")]
        private GameObject _fixedTextObject;
        /// <summary>
        /// ビューモデルのセット
        /// </summary>
        /// <param name="viewModel">ユーザー名変更ページのビューモデル</param>
        public void Bind(IUserNameChangeViewModel viewModel)
        {
            // The model is kept in a ReactiveProperty so Start runs Initialize whether Bind comes
            // before or after Start.
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="viewModel">ユーザー名変更ページのビューモデル</param>
        private void Initialize(IUserNameChangeViewModel viewModel)
        {
            _settingNameDataText.text = viewModel.UserName;

            _cancelButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // Cancel only closes the popup; unlike the icon view, the view model is not
                    // told.
                    PopupController.Instance.CloseStartAsCoroutine();
                })
            .AddTo(this);

            // The button stays disabled until an edit passes the checks in the input subscription
            // below.
            _decisionButton.interactable = false;

            // 「決定」ボタン
            _decisionButton.OnClickAsObservable(30)
            .Subscribe(_ =>
            {
                // The name sent is read from _inputNameDataText, not from _nameInputField.
                viewModel.OnClickDecisionButton(_inputNameDataText.text);
            })
            .AddTo(this);

            // DistinctUntilChanged drops an emission equal to the previous one, such as the same
            // string if reassigning text below raises the stream again.
            _nameInputField
                .OnValueChangedAsObservable()
                .DistinctUntilChanged()
                .Subscribe(nameData =>
                {
                    // The button is disabled first, so every edit ends with the button state
                    // recomputed from scratch.
                    _decisionButton.interactable = false;
                    var newData = nameData;

                    // 入力テキストに改行がある場合は改行を除外と同時に入力フィールドのフォーカスも外す
                    if (CheckUserInput.Instance.CountNewLineIn(newData) > 0)
                    {
                        // Any newline sends the text through LimitLineCount with 1 and removes
                        // focus from the field.
                        newData = CheckUserInput.Instance.LimitLineCount(newData, 1);
                        _nameInputField.DeactivateInputField();
                    }

                    var isAdobe = CheckUserInput.Instance.DetectIsAdobeJapanString(newData);
                    // The fixed text shows exactly when the check fails.
                    _fixedTextObject.SetActive(!isAdobe);
                    // The cleaned text is written back into the field, so what the user sees
                    // matches what was checked.
                    _nameInputField.text = newData;
                    // For example, input of only spaces trims to length 0, so the button stays
                    // disabled even when the check passes.
                    _decisionButton.interactable = isAdobe && _nameInputField.text.Trim().Length > 0;
                })
                .AddTo(this);

            SetPopup(viewModel);
        }


        /// <summary>
        /// ポップアップの出力
        /// </summary>
        /// <param name="viewModel">ユーザー名変更ページのビューモデル</param>
        private void SetPopup(IUserNameChangeViewModel viewModel)
        {
            // ユーザー名更新処理完了のポップアップの出力
            viewModel.SuccessPopup
                .Subscribe(_ =>
                {
                    // The selectType is ignored; any answer closes this popup through
                    // UserNameChangeTransition.
                    PopupController.Instance.ObservableCommonPopupSelectButton(SUCCESS_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        var transition = PopupController.Instance.GetTransition<UserNameChangeTransition>();
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition,true);
                    })
                    .AddTo(this);
                })
                .AddTo(this);

            // ユーザー名更新処理失敗のポップアップの出力
            viewModel.FailurePopup
                .Subscribe(_ =>
                {
                    PopupController.Instance.ObservableCommonPopupSelectButton(FAILURE_POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        // After a failure, the popup closes without the transition.
                        PopupController.Instance.CloseStartAsCoroutine();
                    })
                    .AddTo(this);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 開く
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The object is deactivated only after the close animation has finished playing.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Start is called just before the first frame update.
        /// </summary>
        private void Start()
        {
            // ReactiveProperty passes its current value to this subscriber, so a model bound
            // before Start still triggers Initialize.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
