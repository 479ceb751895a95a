/*
 * Shows a popup with one body text supplied by a view model and an animated close. Bind copies the
 * text, and Open and Close play animator states as coroutines. Start subscribes the close button
 * so that a click runs Close on this component itself, which deactivates the GameObject after the
 * animation.
 */
using System.Collections;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Shop
{
    public class ActOnSettlementView : Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField, Header("内容テキスト")]
        private Text _actOnSettlementText = null;
        [SerializeField, Header("アニメーション")]
        private Animator _popupAnimation = null;
        [SerializeField, Header("閉じるボタン")]
        private Button _closeButton = null;

        /// <summary>
        /// 紐づけ
        /// </summary>
        public void Bind(IActOnSettlementViewModel viewModel)
        {
            // The text is copied once, so later changes in the view model do not reach the label.
            _actOnSettlementText.text = viewModel.ActOnSettlementText;
        }

        /// <summary>
        /// ポップアップを表示
        /// </summary>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// ポップアップを閉じる
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Deactivation comes after the animation so the close state can play through.
            gameObject.SetActive(false);
        } 

        /// <summary>
        /// 閉じるボタン押したとき
        /// </summary>
        private IObservable<Unit> OnClickCloseButton()
        {
           return _closeButton.OnClickAsObservable();
        }

        /// <summary>
        /// A close click starts the Close coroutine on this MonoBehaviour directly, not through
        /// PopupController. The subscription is disposed together with this component.
        /// </summary>
        private void Start()
        {
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    StartCoroutine(Close());
                })
                .AddTo(this);
        }
    } 
}
