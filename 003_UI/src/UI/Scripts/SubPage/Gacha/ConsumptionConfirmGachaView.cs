/*
 * Confirmation popup shown before a gacha draw that spends currency. Bind builds the title and
 * message from the currency type's display name and shows the amount held now and the amount left
 * after paying. It then subscribes the yes and no buttons, while the close button is subscribed
 * separately in Start. Yes only forwards to the view model, and no and close both ask
 * PopupController to close the popup.
 */
using System.Collections;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Gacha {
    public class ConsumptionConfirmGachaView : Parts.Popup {
        [SerializeField, Header ("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField, Header ("閉じるボタン")]
        private Button _closeButton;

        [SerializeField, Header ("タイトルテキスト")]
        private Text _titleText;

        [SerializeField, Header ("対価物テキスト")]
        private Text _considerationText;

        [SerializeField, Header ("現在の所持数テキスト")]
        private Text _beforeNumberText;

        [SerializeField, Header ("消費後の所持数テキスト")]
        private Text _afterNumberText;

        [SerializeField, Header ("はいボタン")]
        private Button _okButton;

        [SerializeField, Header ("いいえボタン")]
        private Button _cancelButton;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        private const string TITLE_TEXT_FORMAT = "{0}消費確認";

        /// <summary>
        /// Rich-text string: the Text component draws the currency name in yellow through the color
        /// tag.
        /// </summary>
        private const string CONSIDERATION_TEXT_FORMAT = "<color=#ffff00>{0}</color>が消費されます。";

        public void Bind(IConsumptionConfirmGachaViewModel viewModel){
            var currencyType = viewModel.GachaCurrencyType.ToDisplayName ();
            _titleText.text = string.Format (TITLE_TEXT_FORMAT, currencyType);
            _considerationText.text = string.Format (CONSIDERATION_TEXT_FORMAT, currencyType);
            _beforeNumberText.text = viewModel.HaveCurrency.ToString ();
            // Plain subtraction with no clamping: holding 300 and needing 100 shows 200, and
            // needing more than is held shows a negative number.
            _afterNumberText.text = (viewModel.HaveCurrency - viewModel.NeedCurrency).ToString ();
            OnClickOkButton ()
                .Subscribe (_ => {
                    // This handler does not close the popup itself; what follows the confirmation
                    // is left to the view model.
                    viewModel.OnNextOkButton ();
                })
                .AddTo (this);
            OnClickCancelButton ()
                .Subscribe (_ => {
                    PopupController.Instance.CloseStartAsCoroutine ();
                })
                .AddTo (this);
        }

        public override IEnumerator Open (){
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close (){
            // Close plays the animation only and leaves the GameObject active.
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_CLOSE);
        }

        private IObservable<Unit> OnClickCloseButton (){
            return _closeButton.OnClickAsObservable ();
        }

        private IObservable<Unit> OnClickOkButton (){
            return _okButton.OnClickAsObservable ();
        }

        private IObservable<Unit> OnClickCancelButton (){
            return _cancelButton.OnClickAsObservable ();
        }

        void Start (){
            OnClickCloseButton ()
                .Subscribe (_ => PopupController.Instance.CloseStartAsCoroutine ())
                .AddTo (this);
        }
    }
}
