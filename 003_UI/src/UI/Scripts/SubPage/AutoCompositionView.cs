/*
 * Hosts the auto composition popup: three selector subviews, a confirm button, a close button and
 * five mana icons. Bind only stores the view model in a ReactiveProperty. Start subscribes to that
 * property with a null filter, so Initialize runs once both have happened, in either order.
 * Initialize sets up the subviews, connects the buttons to the view model and starts the icon
 * loads. Open shows the object before the open animation, and Close hides it after the close
 * animation.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage
{
    public class AutoCompositionView : Parts.Popup
    {
        [SerializeField] AutoCompositionCharacterTypeView _autoCompositionCharacterTypeView;
        [SerializeField] AutoCompositionAttributeView _autoCompositionAttributeView;
        [SerializeField] AutoCompositionStatusParameterView _autoCompositionStatusParameterView;
        [SerializeField] Button _determinationButton;
        [SerializeField] Animator _popupAnimation;
        [SerializeField] Button _closeButton;
        
        [SerializeField, Header("赤属性アイコンImage")]
        Image _redManaIconImage;
        [SerializeField, Header("青属性アイコンImage")]
        Image _blueManaIconImage;
        [SerializeField, Header("緑属性アイコンImage")]
        Image _greenManaIconImage;
        [SerializeField, Header("黒属性アイコンImage")]
        Image _blackManaIconImage;
        [SerializeField, Header("白属性アイコンImage")]
        Image _whiteManaIconImage;

        const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        /// <summary>
        /// ReactiveProperty notifies only when its value changes. Binding the same view model again
        /// does not repeat Initialize, but binding a different one runs it again and adds another
        /// handler per button.
        /// </summary>
        readonly ReactiveProperty<IAutoCompositionViewModel> _viewModel = new ReactiveProperty<IAutoCompositionViewModel>();
        
        public void Bind(IAutoCompositionViewModel autoComposition)
        {
            _viewModel.Value = autoComposition;
        }
        
        void Initialize(IAutoCompositionViewModel autoComposition)
        {
            _autoCompositionCharacterTypeView.InitializeView();
            _autoCompositionAttributeView.InitializeView();
            _autoCompositionStatusParameterView.InitializeView();
            
            _closeButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    autoComposition.OnClickCloseButton();
                    CloseSelf();
                })
                .AddTo(this);
            
            _determinationButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Reads the three selections at click time; each subview returns its enum's
                    // default when nothing is toggled on.
                    autoComposition.OnClickDeterminationButton(
                        _autoCompositionCharacterTypeView.SelectedCharacterType(),
                        _autoCompositionAttributeView.SelectedAttributeType(),
                        _autoCompositionStatusParameterView.SelectedStatusParameterType()
                    );
                })
                .AddTo(this);

            LoadAllManaIconImage();
        }
        
        void CloseSelf()
        {
            // FromCoroutine starts PopupController's Close only when subscribed; AddTo(this) stops
            // it if this component is destroyed first.
            var close = Observable.FromCoroutine(PopupController.Instance.Close);
            close.Subscribe().AddTo(this);
        }
        
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            // Activate before animating, since an inactive Animator does not play.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }
        
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }
        
        void Start()
        {
            // This handler is registered in Start, independent of any view model. A click reaches
            // it as well as the one Initialize adds, and both ask PopupController to close.
            _closeButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);

            // Skips the initial null that ReactiveProperty emits on subscription when Bind has not
            // run yet.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
        
        void LoadAllManaIconImage()
        {
            // The five loads run independently. Each icon gets its sprite and is then activated
            // when its own load emits, in whatever order the loads finish.
            CommonIconLoader
                .LoadManaIconImage(ManaType.Red)
                .Subscribe(sprite =>
                {
                    _redManaIconImage.sprite = sprite;
                    _redManaIconImage.gameObject.SetActive(true);
                });
            
            CommonIconLoader
                .LoadManaIconImage(ManaType.Blue)
                .Subscribe(sprite =>
                {
                    _blueManaIconImage.sprite = sprite;
                    _blueManaIconImage.gameObject.SetActive(true);
                });
            
            CommonIconLoader
                .LoadManaIconImage(ManaType.Green)
                .Subscribe(sprite =>
                {
                    _greenManaIconImage.sprite = sprite;
                    _greenManaIconImage.gameObject.SetActive(true);
                });
            
            CommonIconLoader
                .LoadManaIconImage(ManaType.Black)
                .Subscribe(sprite =>
                {
                    _blackManaIconImage.sprite = sprite;
                    _blackManaIconImage.gameObject.SetActive(true);
                });
            
            CommonIconLoader
                .LoadManaIconImage(ManaType.White)
                .Subscribe(sprite =>
                {
                    _whiteManaIconImage.sprite = sprite;
                    _whiteManaIconImage.gameObject.SetActive(true);
                });
        }
    }
}
