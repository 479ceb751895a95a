/*
 * Shows a popup with one equipment item's details. Bind fills every text from the view model at
 * once and starts three sprite loads; each load activates its image only when its sprite arrives.
 * No model is stored, so each Bind call simply overwrites the displayed values. Start,
 * independently of Bind, routes the close button to the shared popup controller and sets the
 * controller's filter colour. Open and Close play the same index animations as the character
 * popup.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Library;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Library
{
    public class LibraryEquipmentDetailView : Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        
        /// <summary>
        /// Appends a percent sign, so a sub-effect value of 5 is shown as 5%.
        /// </summary>
        private const string SUB_EFFECT_TEXT_FORMAT = "{0}%";
        /// <summary>
        /// The type's display name goes in front of a fixed suffix, so a display name X yields
        /// Xアップ装備品.
        /// </summary>
        private const string EQUIPMENT_TYPE_TEXT_FORMAT = "{0}アップ装備品";

        [SerializeField, Header("アニメーション")] private Animator _popupAnimation;
        [SerializeField, Header("閉じるボタン")] private Button _closeButton;
        [SerializeField, Header("装備品画像")] private Image _equipmentImage;
        [SerializeField, Header("レアリティ画像")] private Image _gradeImage;
        [SerializeField, Header("装備品名テキスト")] private Text _equipmentNameText;
        [SerializeField, Header("装備品タイプアイコン")] private Image _typeIconImage;
        [SerializeField, Header("装備品タイプ名テキスト")] private Text _typeNameText;
        [SerializeField, Header("メイン効果名テキスト")] private Text _mainEffectNameText;
        [SerializeField, Header("メイン効果最小値テキスト")] private Text _mainEffectMinText;
        [SerializeField, Header("メイン効果最大値テキスト")] private Text _mainEffectMaxText;
        [SerializeField, Header("サブ効果名テキスト")] private Text _subEffectNameText;
        [SerializeField, Header("サブ効果最小値テキスト")] private Text _subEffectMinText;
        [SerializeField, Header("装備品フレーバーテキスト")] private Text _descriptionText;

        /// <summary>
        /// Fully transparent black (alpha 0), passed to the popup controller's filter in Start.
        /// </summary>
        private readonly Color _popupColor = new Color(0f, 0f, 0f, 0f);

        public void Bind(ILibraryEquipmentDetailViewModel viewModel)
        {
            LoadEquipmentImage(viewModel.EquipmentImageID);
            LoadGradeIcon(viewModel.GradeIconID);
            _equipmentNameText.text = viewModel.EquipmentName;
            LoadEquipTypeIcon(viewModel.EquipType);
            _typeNameText.text = string.Format(EQUIPMENT_TYPE_TEXT_FORMAT, viewModel.EquipType.ToDisplayName());
            SetEffectText(viewModel);
            _descriptionText.text = viewModel.DescriptionText;
        }

        /// <summary>
        /// The main effect is shown as plain numbers in a min field and a max field. The sub effect
        /// gets a single value in the min field, formatted with a percent sign.
        /// </summary>
        private void SetEffectText(ILibraryEquipmentDetailViewModel viewModel)
        {
            _mainEffectNameText.text = viewModel.MainEffectText;
            _subEffectNameText.text = viewModel.SubEffectText;
            _mainEffectMaxText.text = viewModel.MainEffectMax.ToString();
            _mainEffectMinText.text = viewModel.MainEffectMin.ToString();
            _subEffectMinText.text = string.Format(SUB_EFFECT_TEXT_FORMAT, viewModel.SubEffectValue);
        }

        private void LoadEquipmentImage(string iconID)
        {
            PageInnerEquipmentImageLoader.Load(iconID).Subscribe(sprite =>
            {
                _equipmentImage.sprite = sprite;
                _equipmentImage.gameObject.SetActive(true);
            });
        }

        private void LoadEquipTypeIcon(EquipType type)
        {
            CommonIconLoader.LoadEquipmentTypeIconImage(type).Subscribe(sprite =>
            {
                _typeIconImage.sprite = sprite;
                _typeIconImage.gameObject.SetActive(true);
            });
        }

        private void LoadGradeIcon(int iconID)
        {
            CommonGradeImageLoader.LoadGradeIconWithoutBG(iconID).Subscribe(sprite =>
            {
                _gradeImage.sprite = sprite;
                _gradeImage.gameObject.SetActive(true);
            });
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// The object is deactivated only after the yielded close animation completes.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Exposes the close button's clicks as a stream; Start is its only subscriber.
        /// </summary>
        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        private void Start()
        {
            // AddTo ties this subscription to this component's lifetime.
            OnClickCloseButton().Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); }).AddTo(this);
            PopupController.Instance.ChangeFilterColor(_popupColor);
        }
    }
}
