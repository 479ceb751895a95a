/*
 * Shows or hides the tooltip of the held skill from a stream of view models: Bind hides it first,
 * then each value either fills its four fields or, when null, hides it again.
 */
using UI.Scripts.Interfaces.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// The tooltip of the active skill being held: its icon, name, recast turns and description.
    /// A null skill hides it.
    /// </summary>
    public class ActiveSkillTooltipView : MonoBehaviour
    {
        [SerializeField] private Image _skillIcon;
        [SerializeField] private Text _skillName;
        [SerializeField] private Text _recastTurn;
        [SerializeField] private Text _skillDescription;

        public void Bind(IObservable<IActiveSkillTooltipViewModel> onUpdateSkillAsObservable)
        {
            // Hidden before subscribing, so the tooltip stays off until the stream emits a skill.
            gameObject.SetActive(false);
            onUpdateSkillAsObservable.Subscribe(Show).AddTo(this);
        }

        private void Show(IActiveSkillTooltipViewModel skill)
        {
            // A null skill hides the tooltip and returns before the fields are touched, so they
            // keep the last skill's values while hidden.
            gameObject.SetActive(skill != null);
            if (skill == null)
            {
                return;
            }
            _skillIcon.sprite = skill.SkillIcon;
            _skillName.text = skill.SkillName;
            _recastTurn.text = skill.MaxRecastTurn.ToString();
            _skillDescription.text = skill.SkillDescription;
        }
    }
}
