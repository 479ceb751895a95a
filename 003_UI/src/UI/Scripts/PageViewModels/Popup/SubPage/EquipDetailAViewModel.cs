/*
 * Fills an equipment detail popup from the one view model passed to Bind. It shows effect names
 * and values, level and experience figures, master data such as name, flavor text and type,
 * sprites loaded asynchronously, and a lock toggle. The lock toggle works both ways: the view
 * model's lock stream sets the toggle, and user changes call
 * HavingEquipmentComponent.UpdateLockStatement behind a short loading overlay, then write the new
 * state back to the thumbnail view model on success. Subscriptions are tied to this component with
 * AddTo(this). Open and Close play animator states, and Close also deactivates the popup object.
 */
using System;
using System.Collections;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class EquipDetailAViewModel : global::UI.Scripts.Parts.Popup
    {
        /// <summary>
        /// Applied to sub and random effect values; for example, a value of "5" shows as "5%". The
        /// main value is shown unchanged.
        /// </summary>
        private const string EFFECT_TEXT_FORMAT = "{0}%";
        
        [SerializeField]
        private Text _equipName;
        [SerializeField]
        private Image _equipGrade;
        [SerializeField]
        private Image _equipType;
        [SerializeField]
        private Text _equipTypeName_hp;
        [SerializeField]
        private Text _equipTypeName_attack;
        [SerializeField]
        private Text _equipTypeName_defense;
        [SerializeField]
        private Text _equipTypeName_speed;
        [SerializeField]
        private Text _mainEffect;
        [SerializeField]
        private Text _mainEffectValue;
        [SerializeField]
        private Text _subEffect;
        [SerializeField]
        private Text _subEffectValue;
        [SerializeField]
        private Text _randomEffect;
        [SerializeField]
        private Text _randomEffectValue;
        [SerializeField]
        private Image _expGauge;
        [SerializeField]
        private Text _expText;
        [SerializeField]
        private Text _nextLevelExp;
        [SerializeField]
        private Text _currentLevel;
        [SerializeField]
        private Text _maxLevel;
        [SerializeField]
        private Image _equipImage;
        [SerializeField]
        private Text _flavorText;
        [SerializeField]
        private Toggle _lockToggle;

        [SerializeField]
        private Animator _equipDetailAOpenCloseAnimation;

        [SerializeField] 
        private Button _closeButton = default;
        
        /// <summary>
        /// Fully transparent colour that Start passes to PopupController as the filter colour.
        /// </summary>
        private readonly Color _popupColor = new Color(0,0,0,0);
        
        /// <summary>
        /// Kept so that SetLock can reach the thumbnail view model and the user equipment ID after
        /// Bind returns.
        /// </summary>
        private IEquipmentDetailAViewModel _equipDetailA;

        public void Bind(IEquipmentDetailAViewModel equipDetailA)
        {
            // Must be set before the toggle is hooked up, because SetLock reads it.
            _equipDetailA = equipDetailA;
            // The same object is passed in turn as each of the narrower interfaces it implements.
            SetEquipEffectInformationView(equipDetailA);
            SetUserEquipInformationView(equipDetailA);
            SetEquipFixedParameters(equipDetailA);
            SetCommonEquipThumbnailParameters(equipDetailA.EquipmentThumbnailViewModel);
        }

        private void SetEquipEffectInformationView(IEquipEffectInformation equipEffectInformation)
        {
            SetMainEffect(equipEffectInformation.Main);
            SetSubEffect(equipEffectInformation.Sub);
            SetRandomEffect(equipEffectInformation.Random);
        }

        private void SetMainEffect(Effect effect)
        {
            _mainEffect.text = effect.Name;
            // Unlike the sub and random values, the main value gets no percent suffix.
            _mainEffectValue.text = effect.Value;
        }

        private void SetSubEffect(Effect effect)
        {
            _subEffect.text = effect.Name;
            _subEffectValue.text = string.Format(EFFECT_TEXT_FORMAT, effect.Value);
        }

        private void SetRandomEffect(Effect effect)
        {
            _randomEffect.text = effect.Name;
            _randomEffectValue.text = string.Format(EFFECT_TEXT_FORMAT, effect.Value);
        }

        private void SetUserEquipInformationView(IUserEquipmentInformationViewModel userEquipInformation)
        {
            _currentLevel.text = userEquipInformation.CurrentLevel.ToString();
            _maxLevel.text = userEquipInformation.MaxLevel.ToString();
            // Fill amount is in the range 0 to 1 for non-negative inputs; see
            // CalculationExperiencePointGauge.
            _expGauge.fillAmount =
                CalculationExperiencePointGauge(userEquipInformation.CurrentLevelExperiencePoint, userEquipInformation.NextLevelExperiencePoint);
            // Integer percent of the same ratio, capped at 100.
            _expText.text = CalculationExperiencePointRatio(userEquipInformation.CurrentLevelExperiencePoint, userEquipInformation.NextLevelExperiencePoint) + "%";
            _nextLevelExp.text = userEquipInformation.NextLevelExperiencePoint.ToString();
        }

        private void SetEquipFixedParameters(IEquipMasterParameters equipMasterParameters)
        {
            SetImages(equipMasterParameters);
            _equipName.text = equipMasterParameters.Name;
            _flavorText.text = equipMasterParameters.FlavorText;
            SetEquipTypeName(equipMasterParameters.TypeId);
        }
        
        private void SetCommonEquipThumbnailParameters(IDetailEquipmentThumbnailViewModel commonEquipThumbnailParam)
        {
            // Setting isOn here fires the value-changed stream subscribed below once that
            // subscription exists, so view-model-driven changes also reach SetLock.
            commonEquipThumbnailParam.IsLockObservable.Subscribe(isOn =>
            {
                _lockToggle.isOn = isOn;
            }).AddTo(this);
            // User toggles go to SetLock, which may send an update request.
            _lockToggle.OnValueChangedAsObservable().Subscribe(SetLock).AddTo(this);
        }

        private void SetLock(bool isLock)
        {
            // If CompareLock returns true for the requested state, no request is sent and no
            // loading overlay is shown.
            if (_equipDetailA.EquipmentThumbnailViewModel.CompareLock(isLock))
            {
                return;
            }
            
            // The overlay is ended in both the success and the error branch, so it does not stay
            // up after the request finishes.
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            HavingEquipmentComponent.Instance.UpdateLockStatement(_equipDetailA.UserEquipID, isLock)
                .Subscribe(result =>
                {
                    // The thumbnail view model's lock state changes only after the request
                    // succeeds.
                    _equipDetailA.EquipmentThumbnailViewModel.SetLock(isLock);
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                },ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    Debug.LogError($"UpdateLockStatement:{ex.Message}");
                }).AddTo(this);
        }

        private float CalculationExperiencePointGauge(int currentSaveExoeriencePoint, int exoeriencePointTotalAmountNextLevel) 
        {
            // When both values are zero the gauge shows full (1) instead of dividing by zero.
            if (currentSaveExoeriencePoint + exoeriencePointTotalAmountNextLevel == 0)
            {
                return 1f;
            }
            
            // The ratio is current / (current + next); for example, 30 and 70 give 0.3.
            return (float)currentSaveExoeriencePoint / (currentSaveExoeriencePoint + exoeriencePointTotalAmountNextLevel);
        }
        
        private int CalculationExperiencePointRatio(int currentSaveExoeriencePoint, int exoeriencePointTotalAmountNextLevel)
        {
            // The gauge is clamped to 1 and multiplied by 100, then truncated; for example, 1 and
            // 2 give 0.333, which shows as 33.
            return (int)(Mathf.Min(CalculationExperiencePointGauge(currentSaveExoeriencePoint, exoeriencePointTotalAmountNextLevel),1) * 100);
        }

        
        private void SetImages(IEquipMasterParameters equipMasterParameters)
        {
            // Each of the three images has its GameObject activated only when its sprite arrives.
            var getSpriteObservable = PageInnerEquipmentImageLoader.Load(equipMasterParameters.EquipmentResourceID);
            getSpriteObservable.Subscribe(sprite =>
            {
                _equipImage.gameObject.SetActive(true);
                _equipImage.sprite = sprite;
            }).AddTo(this);
            
            var getEquipShadeFrameObservable = CommonGradeImageLoader.LoadGradeIconWithoutBG(equipMasterParameters.Grade);
            getEquipShadeFrameObservable.Subscribe(sprite =>
            {
                _equipGrade.gameObject.SetActive(true);
                _equipGrade.sprite = sprite;
            }).AddTo(this);

            CommonIconLoader.LoadEquipmentTypeIconImage(equipMasterParameters.TypeId).Subscribe(sprite =>
            {
                _equipType.gameObject.SetActive(true);
                _equipType.sprite = sprite;
            }).AddTo(this);
        }
        
        private void SetEquipTypeName(EquipType equipType)
        {
            // Only the label for the given type is activated, and nothing is deactivated here; a
            // type outside these four cases activates no label.
            switch (equipType)
            {
                case EquipType.Attack:
                    _equipTypeName_attack.gameObject.SetActive(true);
                    break;
                case EquipType.Defense:
                    _equipTypeName_defense.gameObject.SetActive(true);
                    break;
                case EquipType.Hp:
                    _equipTypeName_hp.gameObject.SetActive(true);
                    break;
                case EquipType.Speed:
                    _equipTypeName_speed.gameObject.SetActive(true);
                    break;
            }
        }

        private void Start()
        {
            // Starts the popup close coroutine through PopupController when the close button is
            // clicked.
            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
            
            PopupController.Instance.ChangeFilterColor(_popupColor);
        }
        
        public override IEnumerator Open()
        {
            // The open animation is yielded, so the caller's coroutine waits on PlayAsync.
            yield return _equipDetailAOpenCloseAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _equipDetailAOpenCloseAnimation.PlayAsync("SubPageIndexAnimation_Close");
            // The object is deactivated only after the close animation yield completes.
            gameObject.SetActive(false);
        }
    }
}
