/*
 * A popup that shows a character's full-body image, loaded by resource id in Bind. The close
 * button is wired once in Awake and asks PopupController to close. Open activates the object
 * before its animation, and Close hides it after its animation.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class SubPageUnitDetailWholeBodyVerView : Parts.Popup
    {
        [SerializeField]
        Button _closeButton;

        [SerializeField]
        Animator _openCloseAnimator;

        [SerializeField]
        Image _characterView;

        const string OPEN_POPUP_ANIMATION = "SubPageIndexAnimation_Open";
        const string CLOSE_POPUP_ANIMATION = "SubPageIndexAnimation_Close";

        public void Bind(Program.Scripts.Domains.Character.ResourceID resourceId)
        {
            // The image stays hidden until the sprite arrives. The subscription is disposed along
            // with this object.
            MyPageCharacterImageLoader.LoadFullCharacter(resourceId.Value).Subscribe(
                sprite =>
                {
                    _characterView.sprite = sprite;
                    _characterView.gameObject.SetActive(true);
                }
            ).AddTo(this);

        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        public override System.Collections.IEnumerator Open()
        {
            this.gameObject.SetActive(true);
            yield return _openCloseAnimator.PlayAsync(OPEN_POPUP_ANIMATION);
        }

        public override System.Collections.IEnumerator Close()
        {
            yield return _openCloseAnimator.PlayAsync(CLOSE_POPUP_ANIMATION);
            // Deactivation waits for the close animation to finish.
            this.gameObject.SetActive(false);
        }

        void Awake()
        {
            // Wiring the button in Awake means the subscription is made once per object, however
            // many times Bind is called.
            OnClickCloseButton().Subscribe(_ =>
            {

                 PopupController.Instance.Close().ToObservable().Subscribe();
            }).AddTo(this);
        }
    }

}
