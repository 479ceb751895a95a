/*
 * Fills the parameter panel of the equipment enhance result screen: level, main effect, sub and
 * random effects, type and grade icons, and the experience gauge. Bind stores the view model,
 * writes the fixed texts, and sets up the before-enhancement state with both double arrows hidden.
 * It also starts icon loads whose callbacks assign sprites when they arrive. The level-up and
 * main-effect-up flags captured during binding are kept in fields, so SetActiveDoubleArrowImage
 * can later reveal the arrows and swap which main-effect value text is shown. OnSkip jumps
 * straight to the after state, while EquipmentEnhanceResultView forwards its level, max and arrow
 * calls here during the stepwise presentation.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Equipment
{
    /// <summary>
    /// 装備品強化結果のパラメータのView。左上の装備品レベルなどの表示
    /// </summary>
    public class EquipmentEnhanceResultParametersView : MonoBehaviour
    {
        /// <summary>
        /// Sub and random effect values are shown as percentages; for example, a value of 12
        /// becomes "12%".
        /// </summary>
        private const string PARAMETER_FORMAT = "{0}%";

        [SerializeField, Header("装備品のタイプ")]
        private Image _equipmentType = null;
        [SerializeField, Header("装備品のグレード")]
        private Image _equipmentGrade = null;
        [SerializeField, Header("強化前のレベル（レベルが上ったとき）")]
        Text _beforeEquipmentLevelText = null;
        [SerializeField, Header("強化後のレベル(レベルが上ったとき)")]
        Text _afterEquipmentLevelUpText = null;
        [SerializeField, Header("強化後のレベル表示用の二重矢印")]
        GameObject _levelUpDoubleArrowImage = null;
        [SerializeField, Header("レベルが最大の時に表示する画像")]
        Image _maxImage = null;
        [SerializeField, Header("レベルマックス表示テキスト画像")]
        Image _levelMaxTextImage = null;
        [SerializeField, Header("メイン効果名")]
        Text _beforeMainEffectName = null;
        [SerializeField, Header("強化前のメイン効果値（メイン効果値が上がらなかったとき）")]
        Text _beforeMainEffectNotUpText = null;
        [SerializeField, Header("強化前、メイン効果値")]
        Text _beforeMainEffectValue = null;
        [SerializeField, Header("強化後、メイン効果上昇値(値、上昇)")]
        Text _afterMainEffectValueUp = null;
        [SerializeField, Header("強化後のメイン効果値表示用の二重矢印")]
        GameObject _mainEffectUpDoubleArrowImage = null;
        [SerializeField, Header("サブ効果名")]
        Text _subEffectName = null;
        [SerializeField, Header("サブ効果上昇値")]
        Text _subEffectValue = null;
        [SerializeField, Header("ランダム効果名")]
        Text _randomEffectName = null;
        [SerializeField, Header("ランダム効果上昇値")]
        Text _randomEffectValue = null;
        [SerializeField, Header("経験値ゲージのView")]
        EquipmentEnhanceResultExperienceGaugeView _experienceGaugeView = null;
        /// <summary>
        /// Set in BindToEquipmentParameters and read only by SetActiveDoubleArrowImage. If Bind has
        /// not run, they stay false and no arrows appear.
        /// </summary>
        bool _isLevelUp = false;
        bool _isMainEffectUp = false;
        /// <summary>
        /// Kept after Bind because OnSkip reads the after-status and max level from it later.
        /// </summary>
        IEquipmentEnhanceResultParametersViewModel _viewModel;

        /// <summary>
        /// 装備品強化結果のパラメータのviewのビインド
        /// </summary>
        /// <param name="viewModel">IEquipmentEnhanceResultParametersViewModelのVIewModel</param>
        public void Bind(IEquipmentEnhanceResultParametersViewModel viewModel)
        {
            _viewModel = viewModel;

            // BindToText reads the _viewModel field rather than a parameter, so the field must be
            // assigned before this call.
            BindToText();
            BindToEquipmentParameters(_viewModel);

            CommonIconLoader.LoadMaxIconImage()
                .Subscribe(sprite =>
                {
                    _maxImage.sprite = sprite;
                    // At bind time the max icon shows only if the equipment was already at max
                    // level before enhancing. Reaching max during the enhancement is shown later
                    // through ShowLevelMax.
                    _maxImage.gameObject.SetActive(_viewModel.BeforeEquipmentLevel == _viewModel.MaxLevel);
                })
                .AddTo(this);

            CommonIconLoader.LoadEquipmentTypeIconImage(_viewModel.EquipmentType)
                .Subscribe(sprite =>
                {
                    _equipmentType.sprite = sprite;
                    _equipmentType.gameObject.SetActive(true);
                })
                .AddTo(this);

            CommonGradeImageLoader.LoadGradeIconWithoutBG(_viewModel.EquipmentGrade)
                .Subscribe(sprite =>
                {
                    _equipmentGrade.sprite = sprite;
                    _equipmentGrade.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        public void ShowLevelMax()
        {
            // レベルマックスの表示
            _maxImage.gameObject.SetActive(true);
            // Besides showing the max icon, this hides the gauge's experience text.
            _experienceGaugeView.SetExperienceTextVisibility(false);
        }

        /// <summary>
        /// 装備品強化結果のパラメータのビインド
        /// </summary>
        /// <param name="viewModel">IEquipmentEnhanceResultParametersViewModelのVIewModel</param>
        private void BindToEquipmentParameters(IEquipmentEnhanceResultParametersViewModel viewModel)
        {
            // Both arrows start hidden; only SetActiveDoubleArrowImage turns them on.
            _levelUpDoubleArrowImage.SetActive(false);
            _mainEffectUpDoubleArrowImage.SetActive(false);
            _beforeEquipmentLevelText.text = viewModel.BeforeEquipmentLevel.ToString() ;
            // _beforeMainEffectValue receives the same value as the not-up text but stays hidden
            // for now. SetActiveDoubleArrowImage later decides which of the two is visible.
            _beforeMainEffectValue.text = viewModel.BeforeEquipmentMainEffectUpdateValue.ToString();
            _beforeMainEffectValue.gameObject.SetActive(false);
            _beforeMainEffectNotUpText.text = viewModel.BeforeEquipmentMainEffectUpdateValue.ToString();
            _isMainEffectUp = viewModel.IsAfterEquipmentMainEffectUpdateValueLargerThanBefore;
            // The after main-effect text is active only when the value grew. Its text can be
            // overwritten later by OnSkip.
            _afterMainEffectValueUp.gameObject.SetActive(viewModel.IsAfterEquipmentMainEffectUpdateValueLargerThanBefore);
            _afterMainEffectValueUp.text = viewModel.AfterEquipmentMainEffectUpdateValue.ToString();
            _isLevelUp = viewModel.IsAfterEquipmentLevelLargerThanBefore;
            // The after level text is visible only on a level-up.
            _afterEquipmentLevelUpText.gameObject.SetActive(viewModel.IsAfterEquipmentLevelLargerThanBefore);
            // The after level text starts at the before level. SetAfterLevelText calls, from
            // OnSkip or from the result view's SetLevelText, replace it later.
            SetAfterLevelText(viewModel.BeforeEquipmentLevel);
        }

        /// <summary>
        /// テキストのビインド
        /// </summary>
        private void BindToText()
        {
            _beforeMainEffectName.text = _viewModel.MainEffectName;
            _subEffectName.text = _viewModel.SubEffectName;
            // The format inserts the value before a percent sign and adds nothing else, so any
            // rounding depends on how the value's ToString renders it.
            _subEffectValue.text = string.Format(PARAMETER_FORMAT , _viewModel.SubEffectValue);
            _randomEffectName.text = _viewModel.RandomEffectName;
            _randomEffectValue.text = string.Format(PARAMETER_FORMAT , _viewModel.RandomEffectValue);
        }

        /// <summary>
        /// 経験値ゲージのViewを返す
        /// </summary>
        /// <returns>EquipmentEnhanceResultExperienceGaugeView</returns>
        public EquipmentEnhanceResultExperienceGaugeView GetExperienceGaugeView()
        {
            return _experienceGaugeView;
        }

        /// <summary>
        /// レベルアップ、ステータスアップの演出をスキップする
        /// </summary>
        public void OnSkip()
        {
            // OnSkip reads the final status directly instead of stepping through levels, so the
            // panel lands on the after state in one pass.
            IEquipmentEnhanceStatusViewModel afterEquipmentStatusViewModel = _viewModel.AfterEquipmentStatusViewModel;

            // 後のレベル
            SetAfterLevelText(afterEquipmentStatusViewModel.Level);

            // メイン効果値
            _afterMainEffectValueUp.text = afterEquipmentStatusViewModel.MainEffectUpwardValue.ToString();

            // The max check uses the after level. For example, an after level of 30 with a
            // MaxLevel of 30 shows the max icon and hides the gauge text.
            if (_viewModel.AfterEquipmentStatusViewModel.Level == _viewModel.MaxLevel)
            {
                ShowLevelMax();
            }

            // 経験値バー
            _experienceGaugeView.OnSkip();

            //二重矢印表示
            SetActiveDoubleArrowImage();
        }

        /// <summary>
        /// 装備品強化後のレベルテキスト表示
        /// </summary>
        /// <param name="level">レベル</param>
        public void SetAfterLevelText(int level)
        {
            // Public so the result view can update the level step by step; it only writes text and
            // does not change visibility.
            _afterEquipmentLevelUpText.text = level.ToString();
        }

        /// <summary>
        /// 二重矢印を表示する
        /// </summary>
        public void SetActiveDoubleArrowImage()
        {
            // Uses the flags captured at bind time, not the current texts. This means calling it
            // before Bind shows no arrows.
            _levelUpDoubleArrowImage.SetActive(_isLevelUp);
            _mainEffectUpDoubleArrowImage.SetActive(_isMainEffectUp);
            // Exactly one of the two before main-effect texts ends up active: the plain one when
            // the value did not grow, and the paired one when it did.
            _beforeMainEffectNotUpText.gameObject.SetActive(!_isMainEffectUp);
            _beforeMainEffectValue.gameObject.SetActive(_isMainEffectUp);
        }
    }
}
