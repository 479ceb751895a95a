/*
 * Fills one equipment card: its name, main, sub and random effect texts, a child equipment
 * thumbnail, a selection count and the icon of the character holding the item. It reads all of
 * this from one view model that implements both the parameter and the thumbnail interfaces. Bind
 * first calls Unbind, then creates a fresh CompositeDisposable that the init steps fill with their
 * subscriptions. BindInputAction adds to that same collection, so it needs a Bind before it and
 * must run again after each rebind. The equipped-icon and remove-icon loads are tied to the
 * component itself, so they outlive Unbind.
 */
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class CommonThumbnailEquipmentStatusView : MonoBehaviour
    {
        /// <summary>"50%"のようにテキストだけで%を表示しているのはUI次第で変更する必要性があるため</summary>
        private const string EFFECT_TEXT_FORMAT = "{0}%";
        /// <summary>
        /// Passed to Instantiate with a parent, so the copy keeps its prefab's local position,
        /// rotation and scale under the parent node.
        /// </summary>
        private const bool WORLD_POSITION_STAYS = false;

        [SerializeField] private GameObject _commonEquipThumbnailPartsNode;
        [SerializeField] private Text _equipmentNameText;
        [SerializeField] private Text _mainEffectNameText;
        [SerializeField] private Text _mainEffectValueText;
        [SerializeField] private Text _subEffectNameText;
        [SerializeField] private Text _subEffectValueText;
        [SerializeField] private Text _randomEffectNameText;
        [SerializeField] private Text _randomEffectValueText;
        [SerializeField] private Image _equipedCharacterImage;
        [SerializeField] private Image _equipedIconImage;//CommonEquipmentThumbnailのIconがisActive = falseであるためここで装備状態用のCharacterIconを管理している
        
        [SerializeField] private Image _isSelectNode;
        [SerializeField] private Text _selectedNumberText;
        [SerializeField] private Image _selectedFrameImage;
        [SerializeField] private CommonEquipmentThumbnail _commonEquipThumbnailParts;
        [SerializeField] private InputActionEventTrigger _eventTrigger;
        [SerializeField] private Image _removedIconImage; // 除去アイコン

        public IUserEquipmentThumbnailViewModel ViewModel { get; private set; }
        public UniRx.CompositeDisposable Disposables { get { return _disposables; } }
        /// <summary>
        /// Null before the first Bind and after Unbind; each Bind replaces it with a new
        /// collection.
        /// </summary>
        private CompositeDisposable _disposables;
        /// <summary>
        /// Kept from the latest Bind and passed to the child thumbnail's Bind.
        /// </summary>
        private bool _isNew;

        public void Unbind()
        {
            // Setting the field to null after disposing makes a repeated Unbind, such as the one
            // in OnDestroy, do nothing.
            if (_disposables != null)
            {
                _disposables.Dispose();
                _disposables = null;
            }
        }

        private void CreateEquipThumbnail(IUserEquipmentThumbnailViewModel userEquipInformation)
        {
            // Reuses a thumbnail already under the node, so rebinding the card does not stack
            // copies. Only the first Bind instantiates one, turns off the copy's own
            // InputActionEventTrigger and loads the equipped icon.
            var equipmentThumbnailParts = _commonEquipThumbnailPartsNode.transform.GetComponentInChildren<CommonEquipmentThumbnail>();
            if (equipmentThumbnailParts == null)
            {
                equipmentThumbnailParts = Instantiate(_commonEquipThumbnailParts, _commonEquipThumbnailPartsNode.transform, WORLD_POSITION_STAYS);
                equipmentThumbnailParts.GetComponent<InputActionEventTrigger>().DisableTrigger();
                // Tied to this component rather than _disposables, so the sprite loads once and
                // survives later Unbind calls.
                CommonIconLoader.LoadEquippedIcon().Subscribe(sprite => _equipedIconImage.sprite = sprite).AddTo(this);
            }
            // Runs on every Bind, so a reused thumbnail shows the new view model and the current
            // _isNew value.
            equipmentThumbnailParts.Bind(userEquipInformation.DetailEquipmentThumbnailViewModel, false, _isNew);
        }

        private void InitMainEffectView(IEquipmentParametersViewModel equipStatusParameters)
        {
            _mainEffectNameText.text = equipStatusParameters.MainEffect;
            // Only the main value is live and is shown without a percent sign. The sub and random
            // values are set once per Bind through EFFECT_TEXT_FORMAT, so a value of 50 shows as
            // "50%".
            equipStatusParameters.ChangeMainEffectValue()
                .Subscribe(
                    mainEffectValue =>
                    {
                        _mainEffectValueText.text = mainEffectValue.ToString();
                    }
                )
                .AddTo(_disposables);
        }
        private void InitSubEffectView(IEquipmentParametersViewModel equipStatusParameters)
        {
            _subEffectNameText.text = equipStatusParameters.SubEffect;
            _subEffectValueText.text = string.Format(EFFECT_TEXT_FORMAT, equipStatusParameters.SubEffectValue);
        }
        private void InitRandomEffectView(IEquipmentParametersViewModel equipStatusParameters)
        {
            _randomEffectNameText.text = equipStatusParameters.RandomEffect;
            _randomEffectValueText.text = string.Format(EFFECT_TEXT_FORMAT, equipStatusParameters.RandomEffectValue);
        }
        /// <summary>
        /// Equipmentの選択状態に反応を返す
        /// EquipmentCategory Fragmentなどでほかの装備に変更した際に選択数の表記を変更する際に使用される
        /// </summary>

        private void SubscribeEquipmentSelect(IUserEquipmentThumbnailViewModel userEquipInformation)
        {
            userEquipInformation.ChangeSelectNumber()
                .Subscribe(SettingSelectedNumber)
                .AddTo(_disposables);
        }
        private void SettingSelectedNumber(int selectedNumber)
        {
            // Zero or a negative count hides the frame, node and number. The number text is not
            // cleared, so it still holds the old count while hidden. For example, 3 shows "3".
            var isSelected = selectedNumber > 0;
            SelectedObjectSetActive(isSelected);
            if (isSelected)
            {
                _selectedNumberText.text = selectedNumber.ToString();
            }
        }
        private void SelectedObjectSetActive(bool isSelected)
        {
            _selectedFrameImage.enabled = isSelected;
            _isSelectNode.enabled = isSelected;
            _selectedNumberText.enabled = isSelected;
        }
        private void InitEquipedCharacterInformation(IUserEquipmentThumbnailViewModel userEquipInformation)
        {
            userEquipInformation.ChangeEquipedCharacter()
                .Subscribe(uniqueID =>
                {
                    // Matches the emitted unique ID against HavingCharacterList. With no match,
                    // resourceId stays empty and both images remain hidden.
                    var character = userEquipInformation.HavingCharacterList
                        .FirstOrDefault(c => c.UniqueID.Value == uniqueID);
                    var resourceId = string.Empty;
                    if (character != null)
                    {
                        resourceId = character.ResourceID.Value;
                    }

                    // Hides both images before every update, so a previous holder's icon does not
                    // linger when the new value has no character.
                    _equipedCharacterImage.gameObject.SetActive(false);
                    _equipedIconImage.gameObject.SetActive(false);

                    // Both flags are checked with !Equals(false), so the icons are shown unless
                    // the flag equals false.
                    if (!string.IsNullOrEmpty(resourceId)
                        && !userEquipInformation.IsActiveCharacterThumbnail.Equals(false))
                    {
                        // Added to _disposables, so a load still pending at Unbind no longer sets
                        // the image of a card that has since been rebound.
                        BattleResourceImageUnitLoader.LoadCharacterIcon(resourceId)
                            .Subscribe(sprite =>
                            {
                                // The character image turns on only once its sprite arrives, while
                                // the equipped icon below turns on immediately.
                                _equipedCharacterImage.gameObject.SetActive(true);
                                _equipedCharacterImage.sprite = sprite;
                            })
                            .AddTo(_disposables);

                        if (!userEquipInformation.IsActiveEquipmentIcon.Equals(false))
                        {
                            _equipedIconImage.gameObject.SetActive(true);
                        }
                    }
                })
                .AddTo(_disposables);
        }

        public IObservable<InputActionType> OnTouchEvent()
        {
            // The stream is filtered to Click, so only that action type reaches subscribers.
            return _eventTrigger.OnInputActionAsObservable(InputActionType.Click)
                                .Where(inputActionType => inputActionType == InputActionType.Click);
        }

        public IObservable<InputActionType> OnLongPressEvent()
        {
            return _eventTrigger.OnInputActionAsObservable(InputActionType.LongPress)
                                .Where(inputActionType => inputActionType == InputActionType.LongPress);
        }

        /// <summary>
        /// Hands the card's taps and long presses to its view model, until the next Unbind.
        /// </summary>
        public void BindInputAction(ICommonThumbnailEquipmentStatusViewModel viewModel)
        {
            // Both subscriptions go into the collection that the next Unbind or Bind disposes.
            OnTouchEvent().Subscribe(_ => viewModel.OnNextClickObservable()).AddTo(_disposables);
            OnLongPressEvent().Subscribe(_ => viewModel.OnNextLongPressObservable()).AddTo(_disposables);
        }

        /// <summary>
        /// 装備画面と強化画面でBindが異なるため十分にテストができていない
        /// </summary>
        public void Bind<T>(T equipmentStatusViewModel, bool isNew = false) where T : IEquipmentParametersViewModel, IUserEquipmentThumbnailViewModel
        {
            // Stops the previous view model's streams before any text is overwritten, so old
            // values cannot overwrite the new card.
            Unbind();
            {
                _disposables = new CompositeDisposable();
                _isNew = isNew;

                ViewModel = equipmentStatusViewModel;

                //IEquipmentParametersViewModelへのキャス ト
                var equipmentParameter = (IEquipmentParametersViewModel)equipmentStatusViewModel;
                var userEquipmentThumbnailInformation = (IUserEquipmentThumbnailViewModel)equipmentStatusViewModel;

                _equipmentNameText.text = equipmentParameter.EquipmentName;

                CreateEquipThumbnail(userEquipmentThumbnailInformation);
                InitMainEffectView(equipmentParameter);
                InitSubEffectView(equipmentParameter);
                InitRandomEffectView(equipmentParameter);
                SubscribeEquipmentSelect(userEquipmentThumbnailInformation);
                InitEquipedCharacterInformation(userEquipmentThumbnailInformation);

            }

            // This overload always hides the remove icon. The other overload shows it through
            // LoadImage.
            _removedIconImage.gameObject.SetActive(false);
        }
        public void Bind<T>(T equipmentStatusViewModel, BoolReactiveProperty isRemoveIconEnabled, bool isNew = false) where T : IEquipmentParametersViewModel, IUserEquipmentThumbnailViewModel
        {
            Unbind();
            {
                _disposables = new CompositeDisposable();
                _isNew = isNew;

                ViewModel = equipmentStatusViewModel;

                //IEquipmentParametersViewModelへのキャス ト
                var equipmentParameter = (IEquipmentParametersViewModel)equipmentStatusViewModel;
                var userEquipmentThumbnailInformation = (IUserEquipmentThumbnailViewModel)equipmentStatusViewModel;

                _equipmentNameText.text = equipmentParameter.EquipmentName;
                // The name's parent is only ever switched on here. A later Bind with the flag off
                // leaves it as it was.
                if (userEquipmentThumbnailInformation.IsActiveEquipmentName.Equals(true))
                {

                    _equipmentNameText.transform.parent.gameObject.SetActive(true);
                }
                CreateEquipThumbnail(userEquipmentThumbnailInformation);
                InitMainEffectView(equipmentParameter);
                InitSubEffectView(equipmentParameter);
                InitRandomEffectView(equipmentParameter);
                SubscribeEquipmentSelect(userEquipmentThumbnailInformation);
                InitEquipedCharacterInformation(userEquipmentThumbnailInformation);

                // Shows the remove icon's GameObject when its sprite arrives. The subscription is
                // tied to this component, so it is not cancelled by Unbind.
                LoadImage();

                // The remove flag drives both the remove icon and the selected frame. The
                // selection count also drives that frame, so whichever of the two streams emits
                // last decides whether the frame shows.
                isRemoveIconEnabled.AsObservable().Subscribe(
                    selected =>
                    {
                        _removedIconImage.enabled = selected;
                        _selectedFrameImage.enabled = selected;
                    }).AddTo(this._disposables);
            }
        }
        private void LoadImage()
        {
            CommonIconLoader.LoadRemoveIconImage().Subscribe(
                sprite =>
                {
                    _removedIconImage.sprite = sprite;
                    _removedIconImage.gameObject.SetActive(true);

                }).AddTo(this);
        }
        /// <summary>
        /// Disposes whatever Bind left subscribed. Subscriptions tied to this component end with it
        /// anyway.
        /// </summary>
        private void OnDestroy()
        {
            Unbind();
        }
    }
}
