/*
 * Fills a before/after panel for level, HP, attack, defense and agility from a view model, loads
 * the grade and max-level icons, and hands experience-gauge work to a separate gauge view. Bind
 * must run first, because most methods here read the stored view model. Bind writes every before
 * and after value but hides every double arrow. An after-value text is shown only when its stat's
 * flag says it rose. The arrows appear only through SetActiveDoubleArrowImage, which OnSkip calls
 * last, after it has rewritten the values, shown the max-level state if needed, and skipped the
 * gauge.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character.Enhance;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Enhance
{
    public class CharacterEnhanceResultParametersView : MonoBehaviour
    {
        /// <summary>
        /// Shared by the before and after level labels; for example, level 12 is shown as "Lv12".
        /// </summary>
        private const string LEVEL_TEXT_FORMAT = "Lv{0}";

        [SerializeField, Header("ユニットのグレード")]
        private Image _gradeImage;

        [SerializeField, Header("強化前のレベル")]
        private Text _characterBeforeLevelText;

        [SerializeField, Header("強化後のレベルアップ時のテキスト")]
        private Text _characterAfterLevelUpText;

        [SerializeField, Header("強化後のレベル表示用の二重矢印")]
        private GameObject _levelUpDoubleArrowImage;

        [SerializeField, Header("キャラクターが最大レベルのときに表示するアイコン画像")]
        private Image _characterLevelMaxIconImage;

        [SerializeField, Header("キャラクターのHP（強化前）")]
        private Text _characterHpBeforeText;

        [SerializeField, Header("キャラクターのHP上昇（強化後）")]
        private Text _characterHpUpAfterText;

        [SerializeField, Header("強化後のHP表示用の二重矢印")]
        private GameObject _hpUpDoubleArrowImage;

        [SerializeField, Header("キャラクターの攻撃力（強化前）")]
        private Text _characterAttackBeforeText;

        [SerializeField, Header("キャラクターの攻撃力上昇（強化後）")]
        private Text _characterAttackUpAfterText;

        [SerializeField, Header("強化後の攻撃力表示用の二重矢印")]
        private GameObject _attackUpDoubleArrowImage;

        [SerializeField, Header("キャラクターの防御力（強化前）")]
        private Text _characterDefenseBeforeText;

        [SerializeField, Header("キャラクターの防御力上昇（強化後）")]
        private Text _characterDefenseUpAfterText;

        [SerializeField, Header("強化後の防御力表示用の二重矢印")]
        private GameObject _defenseUpDoubleArrowImage;

        [SerializeField, Header("キャラクターの素早さ（強化前）")]
        private Text _characterAgilityBeforeText;

        [SerializeField, Header("キャラクターの素早さ（強化後）")]
        private Text _characterAgilityUpAfterText;

        [SerializeField, Header("強化後の素早さ表示用の二重矢印")]
        private GameObject _agilityUpDoubleArrowImage;

        [SerializeField, Header("経験値ゲージのView")]
        private CharacterEnhanceResultExperienceGaugeView _experienceGaugeView;

        /// <summary>
        /// Stays null until Bind runs, so any method that reads it before then throws a
        /// NullReferenceException.
        /// </summary>
        private ICharacterEnhanceResultParametersViewModel _viewModel;

        public void Bind(ICharacterEnhanceResultParametersViewModel viewModel)
        {
            // This is stored before the rows are filled because every Set*Text helper reads the
            // view model.
            _viewModel = viewModel;
            BindToCharacterParameters();
            _characterBeforeLevelText.text = string.Format(LEVEL_TEXT_FORMAT, _viewModel.BeforeLevel);
            
            var beforeRarity = _viewModel.Grade;
            // The grade icon loads asynchronously, and AddTo(this) ties the subscription to this
            // component's lifetime.
            CommonGradeImageLoader.LoadGradeIconWithoutBG(beforeRarity)
                .SubscribeToImage(_gradeImage)
                .AddTo(this);

            // Only the sprite is assigned here; the icon's visibility is left unchanged until
            // ShowLevelMax activates it.
            CommonIconLoader.LoadMaxIconImage().Subscribe(sprite =>
            {
                _characterLevelMaxIconImage.sprite = sprite;
            }).AddTo(this);
        }

        /// <summary>
        /// Hides the gauge's experience text and reveals the max-level icon. OnSkip calls this when
        /// IsAfterLevelMax is set, and the popup view can also call it.
        /// </summary>
        public void ShowLevelMax()
        {
            _experienceGaugeView.HideExperienceText();
            _characterLevelMaxIconImage.gameObject.SetActive(true);
        }

        /// <summary>
        /// Bind and OnSkip both call this, so a skip redraws every row with the final values. Each
        /// helper also hides its arrow again.
        /// </summary>
        private void BindToCharacterParameters()
        {
            SetHPText();
            SetAttackText();
            SetDefenceText();
            SetAgilityText();
            SetAfterLevelText();
        }

        private void SetHPText()
        {
            // The arrow is reset to hidden every time the row is written;
            // SetActiveDoubleArrowImage turns it back on later.
            _hpUpDoubleArrowImage.SetActive(false);
            _characterHpBeforeText.text = _viewModel.BeforeHp.ToString();
            _characterHpUpAfterText.text = _viewModel.AfterHp.ToString();
            // The after text is always written but shown only when IsHpUp is true; for example,
            // with BeforeHp 100, AfterHp 100 and IsHpUp false, only "100" is visible.
            _characterHpUpAfterText.gameObject.SetActive(_viewModel.IsHpUp);
        }

        private void SetAttackText()
        {
            _attackUpDoubleArrowImage.SetActive(false);
            _characterAttackBeforeText.text = _viewModel.BeforeAttack.ToString();
            _characterAttackUpAfterText.text = _viewModel.AfterAttack.ToString();
            _characterAttackUpAfterText.gameObject.SetActive(_viewModel.IsAttackUp);
        }

        private void SetDefenceText()
        {
            _defenseUpDoubleArrowImage.SetActive(false);
            _characterDefenseBeforeText.text = _viewModel.BeforeDefense.ToString();
            _characterDefenseUpAfterText.text = _viewModel.AfterDefense.ToString();
            _characterDefenseUpAfterText.gameObject.SetActive(_viewModel.IsDefenseUp);
        }

        private void SetAgilityText()
        {
            _agilityUpDoubleArrowImage.SetActive(false);
            _characterAgilityBeforeText.text = _viewModel.BeforeAgility.ToString();
            _characterAgilityUpAfterText.text = _viewModel.AfterAgility.ToString();
            _characterAgilityUpAfterText.gameObject.SetActive(_viewModel.IsAgilityUp);
        }

        /// <summary>
        /// This is public so the popup can reveal the after level partway through its sequence
        /// through SetLevelText. Like the stat rows, it hides its arrow.
        /// </summary>
        public void SetAfterLevelText()
        {
            _levelUpDoubleArrowImage.SetActive(false);
            _characterAfterLevelUpText.gameObject.SetActive(_viewModel.IsLevelUp);
            _characterAfterLevelUpText.text = string.Format(LEVEL_TEXT_FORMAT, _viewModel.AfterLevel);
        }

        /// <summary>
        /// The gauge view's observable is returned unchanged, so the gauge view decides when it
        /// emits and completes.
        /// </summary>
        public IObservable<Unit> PlayExperienceGaugeAnimation(
            CharacterEnhanceResultGaugePresentation gaugeUpParameters)
        {
            return _experienceGaugeView.PlayExperienceGaugeAnimation(gaugeUpParameters);
        }

        public void UpdateExperienceGauge(float currentRate, long maxExperience)
        {
            _experienceGaugeView.UpdateExperienceGaugeSmoothTween(currentRate, maxExperience);
        }

        /// <summary>
        /// hasNext is passed straight through to the gauge view.
        /// </summary>
        public IObservable<Unit> PlayLevelUpAnimation(bool hasNext)
        {
            return _experienceGaugeView.PlayLevelUpAnimation(hasNext);
        }

        /// <summary>
        /// Order matters here. BindToCharacterParameters hides every arrow, so
        /// SetActiveDoubleArrowImage has to run after it, or the arrows would end up hidden.
        /// </summary>
        public void OnSkip()
        {
            BindToCharacterParameters();
            
            //最大レベル画面表示
            if (_viewModel.IsAfterLevelMax)
            {
                ShowLevelMax();
            }

            _experienceGaugeView.OnSkip();
            SetActiveDoubleArrowImage();
        }
        
        /// <summary>
        /// Each arrow's visibility simply mirrors its matching up flag from the view model.
        /// </summary>
        public void SetActiveDoubleArrowImage()
        {
            _levelUpDoubleArrowImage.SetActive(_viewModel.IsLevelUp);
            _hpUpDoubleArrowImage.SetActive(_viewModel.IsHpUp);
            _attackUpDoubleArrowImage.SetActive(_viewModel.IsAttackUp);
            _defenseUpDoubleArrowImage.SetActive(_viewModel.IsDefenseUp);
            _agilityUpDoubleArrowImage.SetActive(_viewModel.IsAgilityUp);
        }
    }
}
