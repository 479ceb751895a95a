/*
 * Fills a character's parameters tab once from its view model: the level as current over maximum,
 * experience left to the next level with a gauge for progress within the current level, and each
 * stat as one total.
 */
using UI.Scripts.Interfaces.Character;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// A character's parameters tab: level, experience to the next level, and each stat as the
    /// character's own value plus what its equipment adds.
    /// </summary>
    public class ParametersListView : MonoBehaviour
    {
        [SerializeField, Header("レベルテキスト")]
        private Text _levelText;

        [SerializeField, Header("次のレベルまでの経験値テキスト")]
        private Text _nextExperienceText;

        [SerializeField, Header("経験値ゲージ")]
        private Image _experienceGauge;

        [SerializeField, Header("HPテキスト")]
        private Text _hpText;

        [SerializeField, Header("攻撃力テキスト")]
        private Text _attackText;

        [SerializeField, Header("防御力テキスト")]
        private Text _defenseText;

        [SerializeField, Header("素早さテキスト")]
        private Text _agilityText;

        public void Bind(IParametersListViewModel viewModel)
        {
            var level = viewModel.CharacterLevelViewModel;
            // For example a character at level 15 of 80 shows "15/80".
            _levelText.text = string.Format("{0}/{1}", level.CurrentLevel, level.MaxLevel);

            var experience = viewModel.CharacterExperienceViewModel;
            // The experience needed for the whole current level; a span of zero or less means
            // there is no next level.
            var levelSpan = experience.NextLevelExperience - experience.CurrentLevelExperience;
            // At the maximum level there is no next level, so the gauge stays full.
            var gained = experience.Experience - experience.CurrentLevelExperience;
            // Worked example: with the current level starting at 100, the next at 250 and
            // experience 160, the span is 150 and gained is 60, so the text shows 90.
            _nextExperienceText.text = levelSpan > 0 ? (levelSpan - gained).ToString() : "0";
            // In the same example the gauge fills to 60/150 = 0.4; Clamp01 keeps it within 0 to 1.
            _experienceGauge.fillAmount = levelSpan > 0 ? Mathf.Clamp01((float)gained / levelSpan) : 1f;

            var total = viewModel.CharacterTotalParameterViewModel;
            // Each stat shows only the sum of the character's own value and its equipment's, for
            // example HP 500 plus 120 shows 620.
            _hpText.text = (total.CharacterParameters.Hp + total.EquipmentParameters.Hp).ToString();
            _attackText.text = (total.CharacterParameters.Attack + total.EquipmentParameters.Attack).ToString();
            _defenseText.text = (total.CharacterParameters.Defense + total.EquipmentParameters.Defense).ToString();
            _agilityText.text = (total.CharacterParameters.Agility + total.EquipmentParameters.Agility).ToString();
        }
    }
}
