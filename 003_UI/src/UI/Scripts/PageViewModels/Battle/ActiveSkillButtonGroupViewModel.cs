/*
 * Groups a unit's two active skill buttons with a resource ID and an align value for the group.
 * All four values are set by the constructor and are read-only outside the class.
 */
using UI.Scripts.Interfaces.Battle;

namespace UI.Scripts.PageViewModels.Battle
{
    public class ActiveSkillButtonGroupViewModel : IActiveSkillButtonGroupViewModel
    {
        public ActiveSkillButtonGroupViewModel(string resourceId, int align, IActiveSkillButtonViewModel firstActiveSkill, IActiveSkillButtonViewModel secondActiveSkill)
        {
            ResourceID = resourceId;
            Align = align;
            FirstActiveSkill = firstActiveSkill;
            SecondActiveSkill = secondActiveSkill;
        }

        public string ResourceID { get; private set; }

        public int Align { get; private set; }

        public IActiveSkillButtonViewModel FirstActiveSkill { get; private set; }

        public IActiveSkillButtonViewModel SecondActiveSkill { get; private set; }
    }
}
