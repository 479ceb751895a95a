/*
 * Popup for entering a new user name. It starts hidden, and Open and Close play the popup
 * animations around toggling its active state. Every edit to the input field runs a check that
 * strips a line break, shows a warning for characters outside Adobe-Japan1, and enables OK only
 * for a valid, non-blank name. Callers read the name through GetInputName and react to the OK and
 * close streams.
 */
using System.Collections;
using UI.Scripts.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class NewUserRegistration : Popup
    {
        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _okButton;
        [SerializeField] private Button _closeButton;
        [SerializeField] private WebGLNativeInputField _nameInputField;
        [SerializeField] private Image _warningUserNameGroup;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        private void Awake()
        {
            gameObject.SetActive(false);
            _warningUserNameGroup.gameObject.SetActive(false);
            _nameInputField.OnValueChangedAsObservable().Subscribe(value =>
            {
                //不正な名前入力文字列をはじく処理（改行＋Adoben-Japan-1-6に含まないすべて）（いまは改行なし）
                UsageProhibitedNameString(value);
            });
        }

        public void SetOkButtonActive(bool active)
        {
            _okButton.gameObject.SetActive(active);
        }

        public string GetInputName()
        {
            return _nameInputField.text;
        }

        public UniRx.IObservable<Unit> OnClickOkAsObservable()
        {
            return _okButton.OnClickAsObservable();
        }

        public UniRx.IObservable<Unit> OnClickCloseAsObservable()
        {
            return _closeButton.OnClickAsObservable();
        }

        public override IEnumerator Open()
        {
            // The object must be active before the animator can play the open animation.
            gameObject.SetActive(true);
            yield return _openCloseAnimator.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _openCloseAnimator.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Deactivation waits until the close animation has finished playing.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// OK is disabled first so that it stays off unless every check below passes.
        /// </summary>
        private void UsageProhibitedNameString(string name)
        {
            _okButton.interactable = false;
            string inputText = name;
            //改行コードが入った場合の対応（現在は不正文字として処理される）
            if (CheckUserInput.Instance.CountNewLineIn(inputText) > 0)
            {
                //改行コード吸出し
                inputText = CheckUserInput.Instance.LimitLineCount(inputText, 1);

                //フォーカス外し強制
                _nameInputField.DeactivateInputField();
            }

            //名前に不正な文字が含まれているか判定する
            bool isAdobeJapanString = CheckUserInput.Instance.DetectIsAdobeJapanString(inputText);
            // The warning shows whenever the text contains characters that fail the Adobe-Japan
            // check.
            _warningUserNameGroup.gameObject.SetActive(!isAdobeJapanString);

            //改行コードを含んだ文字列を入力文字列に反映させる
            _nameInputField.text = inputText;
            //決定ボタンの制御
            _okButton.interactable = isAdobeJapanString && _nameInputField.text.Trim().Length > 0;
        }
    }
}
