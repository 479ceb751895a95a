/*
 * Shows the result of a character's limit break as a popup. Once a view model is bound, it loads
 * the character art, the material character's thumbnail and the material icons, fills in the max
 * level before and after, and starts the page-in state. Bind only stores the view model in a
 * reactive property, and Start subscribes to it, so Initialize runs on the first non-null value
 * whether Bind came before or after Start. Two animators are used: _popupAnimation plays the outer
 * open and close clips from Open and Close, while the Animator on this GameObject drives the
 * result sequence that the Skip and OK buttons jump through.
 */
#pragma warning disable CS0108
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Vexe.Runtime.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    public class CharacterBreakLimitResultView : Parts.Popup
    {
        /// <summary>
        /// Clip names played on _popupAnimation by Open and Close, not on the GameObject's own
        /// Animator.
        /// </summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// State names on the GameObject's own Animator; reaching the Waiting state is also what
        /// hides the Skip button.
        /// </summary>
        private const string ANIMATION_STATUS_PAGEIN = "UnitBreakLimitResult_PageIn";
        private const string ANIMATION_STATUS_WAITING = "UnitBreakLimitResult_Waiting";
        private const string ANIMATION_STATUS_CLOSE = "UnitBreakLimitResult_Close";

        /// <summary>
        /// Only layer 0 is checked when testing for the Waiting state.
        /// </summary>
        private const int BASE_LAYER_NUMBER = 0;
        private const int BASE_CHARACTER_DIFF = 0;

        [SerializeField]
        [Header("キャラクター立ち絵")]
        private Image _characterImage0;

        [SerializeField]
        [Header("キャラクター立ち絵(Bulr用)")]
        private Image _characterImage1;

        [SerializeField]
        [Header("限界突破前レベルテキスト")]
        private Text _beforeCharacterLevelText;

        [SerializeField]
        [Header("限界突破後レベルテキスト")]
        private Text _afterCharacterLevelText;

        [SerializeField]
        [Header("限界突破後レベルテキストエフェクト用")]
        private Text _afterCharacterLevelEffectText;

        [SerializeField]
        [Header("限界突破キャラサムネイル画像")]
        private Image _characterThumbnailImage;

        [SerializeField]
        [Header("限界突破必要マテリアル画像リスト")]
        private List<Image> _materialThumbnailImageList;

        [SerializeField]
        [Header("OKボタン")]
        private Button _okButton;

        [SerializeField]
        [Header("SKIPボタン")]
        private Button _skipButton;

        [SerializeField]
        [Header("ページ開閉Animator")]
        private Animator _popupAnimation;
        
        /// <summary>
        /// Start filters out null, so Initialize runs only for a real view model; assigning the
        /// same instance again does not re-emit.
        /// </summary>
        private ReactiveProperty<ICharacterBreakLimitResultViewModel> _viewModel =
            new ReactiveProperty<ICharacterBreakLimitResultViewModel>();

        /// <summary>
        /// Assigned to _characterImage0 in Start; _characterImage1 keeps whatever material it
        /// already has.
        /// </summary>
        [SerializeField] private Material _CustomBloomOutline;
        
        /// <summary>
        /// Taken from this GameObject in Start before the view model subscription is made, so it is
        /// already set whenever Initialize uses it.
        /// </summary>
        private Animator _animator;

        /// <summary>
        /// Can be called before or after Start: the ReactiveProperty replays its current value to
        /// the subscription made in Start, so a value bound early still reaches Initialize.
        /// </summary>
        public void Bind(ICharacterBreakLimitResultViewModel characterBreakLimitResultViewModel)
        {
            _viewModel.Value = characterBreakLimitResultViewModel;
        }

        /// <summary>
        /// Runs for each new non-null view model; binding another one adds a further set of button
        /// and animator subscriptions beside the earlier ones, all released when this GameObject is
        /// destroyed.
        /// </summary>
        private void Initialize(ICharacterBreakLimitResultViewModel characterBreakLimitResultViewModel)
        {
            // Image loads start here but finish asynchronously, so the pictures may appear after
            // this method has returned and the page-in state is already playing.
            InitializeBreakLimitResultView(characterBreakLimitResultViewModel);

            _beforeCharacterLevelText.text = characterBreakLimitResultViewModel.MaxLevelBeforeBreakLimit.ToString();
            _afterCharacterLevelText.text = characterBreakLimitResultViewModel.MaxLevelAfterBreakLimit.ToString();
            // The effect text repeats the after-limit value so both text layers show the same
            // number.
            _afterCharacterLevelEffectText.text = characterBreakLimitResultViewModel.MaxLevelAfterBreakLimit.ToString();

            // Skip jumps the Animator straight to the Waiting state, passing over the rest of the
            // page-in sequence.
            _skipButton
                .OnClickAsObservable(30)
                .Subscribe(_ => _animator.Play(ANIMATION_STATUS_WAITING))
                .AddTo(this);

            _okButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The close state is played, the view model is told about the OK press, and
                    // only then do all popups start closing.
                    _animator.Play(ANIMATION_STATUS_CLOSE);
                    characterBreakLimitResultViewModel.OnClickOkButton();
                    PopupController.Instance.CloseAllStartAsCoroutine();
                })
                .AddTo(this);

            // Checked on every animator move callback; as soon as the base layer is in Waiting,
            // however it got there, the Skip button is hidden.
            _animator
                .OnAnimatorMoveAsObservable()
                .Where(_ => _animator.GetCurrentAnimatorStateInfo(BASE_LAYER_NUMBER).IsName(ANIMATION_STATUS_WAITING))
                .Subscribe(_ => _skipButton.gameObject.SetActive(false))
                .AddTo(this);
        }

        private void InitializeBreakLimitResultView(
            ICharacterBreakLimitResultViewModel characterBreakLimitResultViewModel)
        {
            LoadImages(characterBreakLimitResultViewModel);

            _animator.Play(ANIMATION_STATUS_PAGEIN);
        }

        private void LoadImages(ICharacterBreakLimitResultViewModel resultViewModel)
        {
            // A failed load is only logged under the AssetBundle tag, and the image GameObjects
            // stay in their earlier active state.
            MyPageCharacterImageLoader.LoadCharacter(resultViewModel.BaseCharacterResourceID, BASE_CHARACTER_DIFF)
                .Subscribe(
                    SetCharacterInnerImages, 
                    ex => Debug.unityLogger.LogError("AssetBundle", ex.Message));
            
            LoadCharacterThumbnailImage(resultViewModel.MaterialCharacterResourceID);

            // Duplicate IDs are dropped and the rest are capped at the slot count, then placed in
            // order: IDs A, A, B with four slots put A in slot 0 and B in slot 1, leaving slots 2
            // and 3 untouched.
            resultViewModel.MaterialItemResourceIDList
                .Distinct()
                .Take(_materialThumbnailImageList.Count)
                .Foreach((resourceID, index) => { LoadMaterialImage(resourceID, _materialThumbnailImageList[index]); });
        }

        private void SetCharacterInnerImages(Sprite sprite)
        {
            // The first image gets the sprite returned by SetMeshType with FullRect; the second
            // gets the sprite as received. Both are resized to the sprite's native pixel size.
            _characterImage0.sprite = sprite.SetMeshType(SpriteMeshType.FullRect);
            _characterImage0.SetNativeSize();
            _characterImage0.gameObject.SetActive(true);

            _characterImage1.sprite = sprite;
            _characterImage1.SetNativeSize();
            _characterImage1.gameObject.SetActive(true);
        }

        private void LoadCharacterThumbnailImage(string resourceID)
        {
            CommonCharacterThumbnailLoader.Load(resourceID)
                .Subscribe(
                    sprite =>
                    {
                        _characterThumbnailImage.sprite = sprite;
                        _characterThumbnailImage.gameObject.SetActive(true);
                    },
                    ex => Debug.unityLogger.LogError("AssetBundle", ex.Message));
        }

        private void LoadMaterialImage(string resourceID, Image materialImage)
        {
            CommonItemThumnailLoader.Load(resourceID)
                .Subscribe(
                    sprite =>
                    {
                        materialImage.sprite = sprite;
                        materialImage.gameObject.SetActive(true);

                        // Only slots whose icon finished loading have their parent activated here.
                        materialImage.transform.parent.gameObject.SetActive(true);
                    },
                    ex => Debug.unityLogger.LogError("AssetBundle", ex.Message));
        }
        
        public void PlayBeforeBreakLimitJingle()
        {
            SoundPlayer.Instance.PlayJingle(JingleType.CharaBreakLimitBefore);
        }
        
        public void PlayMaxLevelUpJingle()
        {
            SoundPlayer.Instance.PlayJingle(JingleType.CharaBreakLimitAfter);
        }

        /// <summary>
        /// The GameObject is activated first because an Animator on an inactive object does not
        /// play; the method then waits for the open clip to finish.
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// Deactivation waits until the close clip has finished, so the clip stays visible while it
        /// plays.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private void Start()
        {
            _animator = GetComponent<Animator>();
            
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize);
            
            // Sets the PopupController filter colour to black with alpha 0, which makes it fully
            // transparent.
            PopupController.Instance.ChangeFilterColor(new Color(0, 0, 0, 0));
            
             _characterImage0.material = _CustomBloomOutline;
        }
    }
}
