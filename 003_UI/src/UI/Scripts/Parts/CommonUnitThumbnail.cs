/*
 * Shows one character as a thumbnail card and keeps it in step with a view model. Bind resets the
 * card, stores the page flags and pushes the view model into _viewModel. The subscription made in
 * Start hands each non-null value to Initialize. Initialize starts the image loads, shows level,
 * break-limit and sort stats, and subscribes to gray-out, selection, lock, new and organization
 * streams. Most subscriptions go into _disposables, which Unbind disposes, so rebinding drops the
 * previous view model's updates. Gray-out shows per-element blank images in library mode and
 * otherwise goes through GrayOuter.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class CommonUnitThumbnail : MonoBehaviour
    {
        /// <summary>
        /// Produces text such as "Lv 12" for a level of 12.
        /// </summary>
        private const string LV_FORMAT = "Lv {0}";
        [SerializeField] private Image _thumbnail;
        [SerializeField] private Text _characterLevel;
        [SerializeField] private Image _gradeIcon;
        [SerializeField] private Image _characterTypeIcon;
        [SerializeField] private Image _friendIcon;
        [SerializeField] private Image _lockIcon;
        [SerializeField] private Image _newIcon;
        [SerializeField] private GameObject _selectedFrame;
        [SerializeField] private GameObject _selectedNumberBase;
        [SerializeField] private Text _selectedNumberText;

        [SerializeField] private Image _sortHpIcon;
        [SerializeField] private Text _sortHpNumberText;
        [SerializeField] private Image _sortAttackIcon;
        [SerializeField] private Text _sortAttackNumberText;
        [SerializeField] private Image _sortDefenseIcon;
        [SerializeField] private Text _sortDefenseNumberText;
        [SerializeField] private Image _sortAgilityIcon;
        [SerializeField] private Text _sortAgilityNumberText;

        [SerializeField] private GameObject _breakLimitNode;
        [SerializeField] private Text _breakLimitText;
        
        [SerializeField] private Image _inOrganizationIcon;

        [SerializeField] private InputActionEventTrigger _inputActionEventTrigger;

        [SerializeField] private GrayOuter _grayOuter;

        /// <summary>
        /// Blank placeholders, one per element; in library mode SetGrayout shows at most one of
        /// them at a time.
        /// </summary>
        [SerializeField] private GameObject _libraryBlankImageRed;
        [SerializeField] private GameObject _libraryBlankImageBlue;
        [SerializeField] private GameObject _libraryBlankImageGreen;
        [SerializeField] private GameObject _libraryBlankImageBlack;
        [SerializeField] private GameObject _libraryBlankImageWhite;
        [SerializeField] private GameObject _libraryBlankImageNormal;
        
        /// <summary>
        /// Holds the bound view model; Bind writes it, and the Start subscription reacts by calling
        /// Initialize for each non-null value.
        /// </summary>
        public ReactiveProperty<ICommonCharacterThumbnailViewModel> _viewModel = new ReactiveProperty<ICommonCharacterThumbnailViewModel>();

        /// <summary>
        /// Starts as Bind's confirmPage argument and is then overwritten by each gray-out value;
        /// Initialize reads it to decide whether to apply gray-out straight away.
        /// </summary>
        private bool _isGrayOutedPage = false;
        /// <summary>
        /// When true, gray-out swaps in element blank images, and a grayed card skips loading its
        /// portrait.
        /// </summary>
        private bool _isLibrary = false;
        /// <summary>
        /// Gates both the tap-number subscription and any change to the selection frame.
        /// </summary>
        private bool _isSelectable;

        /// <summary>
        /// Owns the subscriptions of the current binding; it is null after Unbind until the next
        /// Bind.
        /// </summary>
        private CompositeDisposable _disposables = new CompositeDisposable();
        
        /// <summary>
        /// Disposing the container ends every subscription added to it, so callbacks from pending
        /// loads no longer reach this card. The null check lets Unbind run twice, as it does with
        /// Bind followed by OnDestroy.
        /// </summary>
        public void Unbind()
        {
            if(_disposables != null)
            {
                _disposables.Dispose();
                _disposables = null;
            }
        }

        public void Bind(ICommonCharacterThumbnailViewModel viewModel, bool confirmPage = false, bool isSelectable = true, bool isLibrary = false)
        {
            // A fresh container is needed because Unbind leaves _disposables null, and a disposed
            // CompositeDisposable would dispose anything added to it later.
            Unbind();
            
            _disposables = new CompositeDisposable();
            
            // Portrait and type icon stay hidden until their sprites finish loading in
            // SubscribeLoadImages.
            _thumbnail.gameObject.SetActive(false);
            _characterTypeIcon.gameObject.SetActive(false);

            // These flags are set before the view model is assigned, so an Initialize running
            // from that assignment reads this bind's values.
            _isGrayOutedPage = confirmPage;
            _isSelectable = isSelectable;
            _isLibrary = isLibrary;
            
            // ReactiveProperty only notifies when its value changes, so clearing to null first
            // means rebinding the same view model still reaches Initialize; the Where filter in
            // Start drops the null.
            _viewModel.Value = null;
            _viewModel.Value = viewModel;
        }


        /// <summary>
        /// Normally reached through Bind and the Start subscription, which set _disposables and the
        /// page flags read here. With IgnoreClick the trigger is still enabled, but no click or
        /// long-press handler is attached. A view model that is not touchable disables the trigger
        /// and skips both handlers.
        /// </summary>
        public void Initialize(ICommonCharacterThumbnailViewModel viewModel, bool IgnoreClick = false)
        {
            SubscribeLoadImages(viewModel);

            _characterLevel.text = String.Format(LV_FORMAT, viewModel.CharacterLevel);
            // A level of 0 still writes "Lv 0" into the label but keeps it hidden.
            _characterLevel.gameObject.SetActive(viewModel.CharacterLevel > 0);
            _friendIcon.gameObject.SetActive(viewModel.IsFriend);

            //IsGrayOuted監視
            viewModel.IsGrayOuted.Subscribe(isGrayout =>
            {
                SetGrayout(isGrayout);
                _isGrayOutedPage = isGrayout;
            }).AddTo(_disposables);
                
            //既にグレーアウトしてるキャラクターがいればこのタイミングでグレーにしておく
            if(_isGrayOutedPage)
            {
                SetGrayout(viewModel.IsGrayOuted.Value);
                viewModel.IsGrayOuted.Subscribe(ChangeMaterialCharacterGrayOuted).AddTo(_disposables);
            }
            
            // Tap numbers are ignored on non-selectable cards, so neither the frame nor the number
            // badge appears.
            if (viewModel.TapNumber != null && _isSelectable)
            {
                viewModel.TapNumber.Subscribe(UpdateSelectedMaterialNumber).AddTo(_disposables);
            }
            
            if (viewModel.IsSelected != null)
            {
                viewModel.IsSelected.Subscribe(UpdateSelected).AddTo(_disposables);
            }

            
            // The count text is always written, but node visibility changes only when the view
            // model asks for break-limit display. Otherwise both keep their earlier state; a count
            // of 0 hides them only in the displayed case.
            _breakLimitText.text = viewModel.CurrentBreakLimitCount.ToString();

            if (viewModel.DoesDisplayBreakLimt)
            {
                _breakLimitNode.SetActive(viewModel.CurrentBreakLimitCount > 0);
            
                _breakLimitText.gameObject.SetActive(viewModel.CurrentBreakLimitCount > 0);
            }
            

            // Stat numbers are filled only when parameters exist, while stat icons are always
            // reloaded.
            if (viewModel.CharacterParameters != null)  InitSortText(viewModel.CharacterParameters);
            InitSortIcon();
            
            // Without a SortOrder stream, the stat texts and icons keep whatever visibility they
            // already had.
            if (viewModel.SortOrder != null)
            {
                SetUpSortActionChangeEvent(viewModel);
            }

            if (!viewModel.IsTouchable)
            {
                _inputActionEventTrigger.DisableTrigger();
                return;
            }

            _inputActionEventTrigger.EnableTrigger();

            if (IgnoreClick) return;
            
            SetUpInputActionLongPressEvent(viewModel);
            SetUpInputActionClickEvent(viewModel);
        }

        

        private void InitSortText(ICharacterParametersViewModel characterParameters)
        {
            _sortHpNumberText.text = characterParameters.Hp.ToString();
            _sortAttackNumberText.text = characterParameters.Attack.ToString();
            _sortDefenseNumberText.text = characterParameters.Defense.ToString();
            _sortAgilityNumberText.text = characterParameters.Agility.ToString();
        }

        /// <summary>
        /// Sprites are cleared first so a reused card does not show the previous binding's icons
        /// while the four loads are pending.
        /// </summary>
        private void InitSortIcon()
        {
            _sortHpIcon.sprite = null;
            _sortAttackIcon.sprite = null;
            _sortDefenseIcon.sprite = null;
            _sortAgilityIcon.sprite = null;

            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Hp)
                .Subscribe(sprite => { _sortHpIcon.sprite = sprite; })
                .AddTo(_disposables);

            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Attack)
                .Subscribe(sprite => { _sortAttackIcon.sprite = sprite; })
                .AddTo(_disposables);


            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Defense)
                .Subscribe(sprite => { _sortDefenseIcon.sprite = sprite; })
                .AddTo(_disposables);


            CommonIconLoader.LoadParameterIconImage(CharacterStatusParameterType.Agility)
                .Subscribe(sprite => { _sortAgilityIcon.sprite = sprite; })
                .AddTo(_disposables);
        }

        /// <summary>
        /// A tap number above 0 marks the card selected and shows the number; for example, 2 shows
        /// the frame and the badge "2", while 0 hides both.
        /// </summary>
        private void UpdateSelectedMaterialNumber(int number)
        {
            UpdateSelected(number > 0);
            SetSelectedNumberText(number);
        }

        /// <summary>
        /// Public entry so gray-out can be driven from outside as well as from the subscription in
        /// Initialize.
        /// </summary>
        public void ChangeMaterialCharacterGrayOuted(bool grayOut)
        {
            SetGrayout(grayOut);
        }
        
        /// <summary>
        /// Every image is reset before loading so a reused card never shows the prior character.
        /// Portrait, grade and type icons turn on only in their success callbacks. Their failures
        /// are logged under the AssetBundle tag and leave the image hidden.
        /// </summary>
        private void SubscribeLoadImages(ICommonCharacterThumbnailViewModel viewModel)
        {
            _thumbnail.sprite = null;
            _thumbnail.gameObject.SetActive(false);
            
            _gradeIcon.sprite = null;
            _gradeIcon.gameObject.SetActive(false);
            _characterTypeIcon.sprite = null;
            _characterTypeIcon.gameObject.SetActive(false);
            _lockIcon.sprite = null;
            _newIcon.gameObject.SetActive(false);
            _newIcon.sprite = null;
            _inOrganizationIcon.sprite = null;
            
            //ライブラリのグレーアウトの際は空白画像を利用する
            if(!(_isLibrary && viewModel.IsGrayOuted.Value))
            {
                CommonCharacterThumbnailLoader.Load(viewModel.ResourceID)
                    .Subscribe(sprite =>
                    {
                        _thumbnail.sprite = sprite;
                        _thumbnail.gameObject.SetActive(true);
                    }, ex => Debug.unityLogger.LogError("AssetBundle", "[_thumbnail]" + ex.Message))
                    .AddTo(_disposables);
            }


            // The grade icon stays hidden when IsGradeDisplay is false.
            if (viewModel.IsGradeDisplay)
            {
                CommonGradeImageLoader.LoadGradeIconWithBG(viewModel.Grade)
                    .Subscribe(sprite =>
                    {
                        _gradeIcon.sprite = sprite;
                        _gradeIcon.gameObject.SetActive(true);
                    }, ex => Debug.unityLogger.LogError("AssetBundle", "[GradeSmall]" +  ex.Message))
                    .AddTo(_disposables);
            }
            
            CommonIconLoader.LoadUnitTypeIconImage(viewModel.CharacterType)
                .Subscribe(sprite =>
                {
                    _characterTypeIcon.sprite = sprite;
                    _characterTypeIcon.gameObject.SetActive(true);
                }, ex => Debug.unityLogger.LogError("AssetBundle", "[UnitType]" +  ex.Message))
                .AddTo(_disposables);

            CommonIconLoader.LoadFriendIcon()
                .Subscribe(sprite =>
                {
                    _friendIcon.gameObject.SetActive(viewModel.IsFriend);
                    _friendIcon.sprite = sprite;
                })
                .AddTo(this);

            //ロックアイコンだけ、Lockステータスが更新されるたびに
            //画像まで更新する必要があるため、外だし
            viewModel.IsLockProperty.Subscribe(isLock =>
            {
                _lockIcon.gameObject.SetActive(isLock);
                if (isLock)
                {
                    CommonIconLoader.LoadLockIcon().SubscribeToImage(_lockIcon).AddTo(_disposables);
                }
            }).AddTo(_disposables);

            // Like the lock icon, the new and in-organization icons reload their sprite each time
            // the flag turns true and simply hide when it turns false.
            viewModel.IsNew.Subscribe(isNew =>
            {
                _newIcon.gameObject.SetActive(isNew);
                if (isNew)
                {
                    CommonIconLoader.LoadNewIconForCommonThumbnailImage().SubscribeToImage(_newIcon).AddTo(_disposables);
                }
            }).AddTo(_disposables);
            
            viewModel.InOrganization.Subscribe(inOrganized =>
            {
                _inOrganizationIcon.gameObject.SetActive(inOrganized);
                if (inOrganized)
                {
                    CommonIconLoader.LoadInOrganizationIcon().SubscribeToImage(_inOrganizationIcon).AddTo(_disposables);
                }
            }).AddTo(_disposables);
        }

        /// <summary>
        /// Only the stat that matches the current sort type is shown, and the level label is hidden
        /// whenever a stat is shown. For example, Attack shows the attack icon and number and hides
        /// the level, while any other sort type hides all four stats and shows the level if it is
        /// above 0.
        /// </summary>
        private void SetUpSortActionChangeEvent(ICommonCharacterThumbnailViewModel viewModel)
        {
            viewModel.SortOrder.Subscribe(type =>
            {
                _sortHpNumberText.gameObject.SetActive(CharacterSortType.Hp == type);
                _sortHpIcon.gameObject.SetActive(CharacterSortType.Hp == type);
                _sortAttackNumberText.gameObject.SetActive(CharacterSortType.Attack == type);
                _sortAttackIcon.gameObject.SetActive(CharacterSortType.Attack == type);
                _sortDefenseNumberText.gameObject.SetActive(CharacterSortType.Defense == type);
                _sortDefenseIcon.gameObject.SetActive(CharacterSortType.Defense == type);
                _sortAgilityNumberText.gameObject.SetActive(CharacterSortType.Agility == type);
                _sortAgilityIcon.gameObject.SetActive(CharacterSortType.Agility == type);
                _characterLevel.gameObject.SetActive(viewModel.CharacterLevel > 0 &&
                                                     type != CharacterSortType.Hp &&
                                                     type != CharacterSortType.Attack &&
                                                     type != CharacterSortType.Defense &&
                                                     type != CharacterSortType.Agility);
            }).AddTo(_disposables);
        }

        /// <summary>
        /// The Where filter re-checks the action type the trigger emits, so only clicks call
        /// OnClickEvent.
        /// </summary>
        private void SetUpInputActionClickEvent(ICommonCharacterThumbnailViewModel viewModel)
        {
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ =>
                {
                    viewModel.OnClickEvent();
                })
                .AddTo(_disposables);
        }

        /// <summary>
        /// Same pattern as the click handler, so only long presses call OnLongPressEvent.
        /// </summary>
        private void SetUpInputActionLongPressEvent(ICommonCharacterThumbnailViewModel viewModel)
        {
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.LongPress)
                .Where(inputActionType => inputActionType == InputActionType.LongPress)
                .Subscribe(_ =>
                {
                    viewModel.OnLongPressEvent();
                })
                .AddTo(_disposables);
        }

        /// <summary>
        /// Any nonzero number shows the badge with that number; 0 hides the badge and leaves the
        /// old text in place.
        /// </summary>
        private void SetSelectedNumberText(int number)
        {
            if (number != 0)
            {
                _selectedNumberBase.SetActive(true);
                _selectedNumberText.text = number.ToString();
            }
            else
            {
                _selectedNumberBase.SetActive(false);
            }
        }

        /// <summary>
        /// On non-selectable cards the frame is never changed, so it keeps its earlier state.
        /// </summary>
        private void UpdateSelected(bool selected)
        {
            if (!_isSelectable) return;
            _selectedFrame.SetActive(selected);
        }

        /// <summary>
        /// Only toggles visibility and loads no sprite, unlike the IsLockProperty subscription.
        /// </summary>
        public void UpdateLockState(bool isLock)
        {
            _lockIcon.gameObject.SetActive(isLock);
        }
        
        /// <summary>
        /// Reads the element from _viewModel.Value, so it relies on Bind having stored the view
        /// model. Library mode hides all blank images, then shows the one for that element when
        /// grayed out; an element with no matching case leaves none visible. Outside library mode,
        /// gray-out is handed to GrayOuter.
        /// </summary>
        private void SetGrayout(bool grayOut)
        {
            if (_isLibrary)
            {
                InitBlankImage();

                if (grayOut)
                {
                    switch(_viewModel.Value.Element)
                    {
                        case Element.RED:
                            _libraryBlankImageRed.SetActive(true);
                            break;
                        case Element.BLUE:
                            _libraryBlankImageBlue.SetActive(true);
                            break;
                        case Element.GREEN:
                            _libraryBlankImageGreen.SetActive(true);
                            break;
                        case Element.BLACK:
                            _libraryBlankImageBlack.SetActive(true);
                            break;
                        case Element.WHITE:
                            _libraryBlankImageWhite.SetActive(true);
                            break;
                        case Element.NORMAL:
                            _libraryBlankImageNormal.SetActive(true);
                            break;
                    }
                }
                    
            }
            else
            {
                _grayOuter.SetGrayOutMode(grayOut);
            }
        }

        private void InitBlankImage()
        {
            _libraryBlankImageRed.SetActive(false);
            _libraryBlankImageBlue.SetActive(false);
            _libraryBlankImageGreen.SetActive(false);
            _libraryBlankImageBlack.SetActive(false);
            _libraryBlankImageWhite.SetActive(false);
            _libraryBlankImageNormal.SetActive(false);
        }

        private void Start()
        {
            // ReactiveProperty replays its current value on subscribe, so a Bind made before Start
            // still reaches Initialize here.
            _viewModel.Where(x => x != null).Subscribe(x => Initialize(x)).AddTo(this);
        }

        private void OnDestroy()
        {
            // Ends the current binding's subscriptions together with the component.
            Unbind();
        }
    }
}
