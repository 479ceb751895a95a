/*
 * Drives the character detail popup. Bind takes a view model, fills the portrait, world icon,
 * grade icon, names and status slide lists, and wires the buttons back to view model calls. Open
 * activates the object, waits for the open animation and then plays the character's detail voice;
 * Close waits for the close animation before deactivating. Bind must run before Open because
 * PlayOpenVoice reads the stored view model. Subscriptions and image loads are tied to this
 * component with AddTo, so they end when it is destroyed.
 */
using System;
using System.Collections;
using AssetBundles;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UI.Scripts.Voice;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class CharacterDetailAView : Popup
    {
        private const string ANIMATION_STATE_OPEN = "SubPageIndexAnimation_Open";
        private const string ANIMATION_STATE_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// Bundle name and asset name prefix used by OnLoadWorldIconSprite; the world ID is
        /// appended to the prefix, so world 3 loads WorldIcon_3.
        /// </summary>
        private const string WOELD_ICON_ASSET_BUNDLE_NAME = "unit/world_icon";
        private const string WOELD_ICON_ASSET_NAME = "WorldIcon_";

        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _closeButton;

        [SerializeField] private Button _lockToggle;
        [SerializeField] private Image _lockToggleImage;
        [SerializeField] private Sprite _lockSprite;
        [SerializeField] private Sprite _unLockSprite;

        [SerializeField] private NodeFactory _statusDetailSlideListANode;
        [SerializeField] private NodeFactory _statusDetailSlideListBNode;
        [SerializeField] private NodeFactory _statusDetailSlideListCNode;

        private StatusDetailSlideListAView _statusDetailSlideListA;
        private StatusDetailSlideListBView _statusDetailSlideListB;
        private StatusDetailSlideListCView _statusDetailSlideListC;
        
        [SerializeField] private Image _characterImage;
        [SerializeField] private Image _worldIcon;
        [SerializeField] private Image _characterGrade;
        [SerializeField] private Text _crownNameText;
        [SerializeField] private Text _charaNameText;
        
        [SerializeField] private Button _transitionBattleVerButton;
        [SerializeField] private Button _transitionFullVerButton;
        
        [SerializeField] private Toggle _voiceToggle;
        [SerializeField] private GameObject _voiceToggleOffText;
        
        /// <summary>
        /// Fully transparent; Start hands it to PopupController as the filter color.
        /// </summary>
        private readonly Color _popupColor = new Color(0f, 0f, 0f, 0f);
        /// <summary>
        /// Gray applied to the voice toggle's off label when the character is not acquired.
        /// </summary>
        private readonly Color _ToggleDisabledTextColor = new Color(0.6f, 0.6f, 0.6f, 1f);
        private ICharacterDetailAViewModel _viewModel;

        public override IEnumerator Open()
        {
            gameObject.SetActive(true);

            yield return _openCloseAnimator.PlayAsync(ANIMATION_STATE_OPEN);

            yield return PlayOpenVoice();
        }

        public override IEnumerator Close()
        {
            yield return _openCloseAnimator.PlayAsync(ANIMATION_STATE_CLOSE);

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Loads a sprite from the world icon bundle by its concatenated name; the result arrives
        /// asynchronously through the returned observable.
        /// </summary>
        private IObservable<Sprite> OnLoadWorldIconSprite(int worldID)
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(WOELD_ICON_ASSET_BUNDLE_NAME, WOELD_ICON_ASSET_NAME + worldID);
        }

        /// <summary>
        /// Slide list A is hidden at the start and shown one frame later. The view model is stored
        /// before BindToButton and BindToText because both read _viewModel. The lock button is
        /// shown only for owned characters.
        /// </summary>
        public void Bind(ICharacterDetailAViewModel characterDetailAViewModel)
        {
            _statusDetailSlideListANode.gameObject.SetActive(false);
            
            _viewModel = characterDetailAViewModel;
            
            BindToButton();
            
            BindCharacterImage(characterDetailAViewModel.CharacterResourceID);

            BindWorldIconImage(characterDetailAViewModel.WorldID);
            
            BindCharacterGradeImage(characterDetailAViewModel.Grade);
            
            BindToSlideList(characterDetailAViewModel);
            
            BindToText();

            _lockToggle.gameObject.SetActive(characterDetailAViewModel.IsOwn);

            // ほんのわずかにずらすことで余分な負荷を掛けないようにする
            Observable
                .NextFrame()
                .Subscribe(_ => _statusDetailSlideListANode.gameObject.SetActive(true))
                .AddTo(this);
        }

        private void BindToText()
        {
            _crownNameText.text = _viewModel.CrownName;
            _charaNameText.text = _viewModel.CharacterName;
        }

        /// <summary>
        /// Each button press is forwarded to the matching view model method. The lock icon instead
        /// follows LockStateChanged, so it changes when the view model reports a new state, not
        /// directly on the click.
        /// </summary>
        private void BindToButton()
        {
            _transitionBattleVerButton
                .OnClickAsObservable(30)
                .Subscribe(_ => _viewModel.OnClickBattleVersionButton())
                .AddTo(this);
            
            _transitionFullVerButton
                .OnClickAsObservable(30)
                .Subscribe(_ => _viewModel.OnClickFullVersionButton())
                .AddTo(this);

            _viewModel.LockStateChanged
                .Subscribe(OnLockStateChanged)
                .AddTo(this);

            _lockToggle
                .OnClickAsObservable(30)
                .Subscribe(_ => _viewModel.OnClickLockButton())
                .AddTo(this);
            
            _closeButton
                .OnClickAsObservable(30)
                .Subscribe(CloseSelf)
                .AddTo(this);
        }

        /// <summary>
        /// true shows the locked sprite, false the unlocked one.
        /// </summary>
        private void OnLockStateChanged(bool value)
        {
            if (value)
            {
                _lockToggleImage.sprite = _lockSprite;
            }
            else
            {
                _lockToggleImage.sprite = _unLockSprite;
            }
        }

        /// <summary>
        /// Lists A and B are always bound. List C is bound only for acquired characters. Otherwise
        /// the voice toggle is made non-interactive, the outline on its off label is turned off and
        /// the label is grayed, and list C is left unbound.
        /// </summary>
        private void BindToSlideList(ICharacterDetailAViewModel slideListParam)
        {
            _statusDetailSlideListA = _statusDetailSlideListANode.Instance.GetComponent<StatusDetailSlideListAView>();
            _statusDetailSlideListA.Bind(slideListParam.StatusDetailSlideListAViewModel);
            
            _statusDetailSlideListB = _statusDetailSlideListBNode.Instance.GetComponent<StatusDetailSlideListBView>();
            _statusDetailSlideListB.Bind(slideListParam.StatusDetailSlideListBViewModel);

            if (!slideListParam.IsAcquired)
            {
                _voiceToggle.interactable = false;
                _voiceToggleOffText.GetComponent<CircleOutline>().enabled = false;
                _voiceToggleOffText.GetComponent<Text>().color = _ToggleDisabledTextColor;
            }
            else
            {
                _statusDetailSlideListC = _statusDetailSlideListCNode.Instance.GetComponent<StatusDetailSlideListCView>();
                _statusDetailSlideListC.Bind(slideListParam.StatusDetailSlideListCViewModel);
            }            
        }

        /// <summary>
        /// On success the sprite is set and the image shown; on failure the error is logged under
        /// the AssetBundle tag and the image is left unchanged.
        /// </summary>
        private void BindCharacterImage(string resourceID)
        {
            MyPageCharacterImageLoader.LoadWholeCharacter(resourceID)
                .Subscribe(
                    sprite =>
                    {
                        _characterImage.sprite = sprite;
                        _characterImage.gameObject.SetActive(true);
                    },
                    ex => Debug.unityLogger.LogError("AssetBundle", "[CharacterImage]" + ex.Message)
                ).AddTo(this);
        }
        
        private void BindWorldIconImage(int worldID)
        {
            // Enum.ToObject does not check the value, so an ID with no matching WorldType still
            // becomes a WorldType holding that number and is passed to the loader.
            WorldType worldType = (WorldType)Enum.ToObject(typeof(WorldType), worldID);
            CommonIconLoader.LoadWorldIconImage(worldType)
                .Subscribe(
                    sprite =>
                    {
                        _worldIcon.sprite = sprite;
                        _worldIcon.gameObject.SetActive(true);
                    },
                    ex => Debug.unityLogger.LogError("AssetBundle", "[WorldIcon]" + ex.Message)
                ).AddTo(this);
        }
        
        private void BindCharacterGradeImage(int grade)
        {
            CommonGradeImageLoader.LoadGradeIconWithoutBG(grade)
                .Subscribe(
                    sprite =>
                    {
                        _characterGrade.gameObject.SetActive(true);
                        _characterGrade.sprite = sprite;
                    },
                    ex => Debug.unityLogger.LogError("AssetBundle", "[CommonGradeSmallImage]" + ex.Message)
                ).AddTo(this);
        }
        
        /// <summary>
        /// Wraps PopupController's Close coroutine in an observable; subscribing starts it, and
        /// AddTo stops it if this view is destroyed first.
        /// </summary>
        private void CloseSelf(Unit unit)
        {
            Observable
                .FromCoroutine(PopupController.Instance.Close)
                .Subscribe()
                .AddTo(this);
        }
        
        /// <summary>
        /// Runs after the open animation in Open; the voice is chosen by the UnitDetail type and
        /// the character resource ID.
        /// </summary>
        private IEnumerator PlayOpenVoice()
        {
            yield return _viewModel;
            CharaVoicePlayer.PlayVoice(CharaVoiceType.UnitDetail, _viewModel.CharacterResourceID);
        }

        /// <summary>
        /// Start runs once, when the component is first enabled, so the transparent filter is
        /// applied from the first frame the popup is active.
        /// </summary>
        private void Start()
        {
            PopupController.Instance.ChangeFilterColor(_popupColor);
        }
    }
}
