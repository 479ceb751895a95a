using BattleStage.Scripts;
using BattleStage.Scripts.Domain.BattleUnit.Skill;

namespace UI.Scripts.Parts.BattleStatusFlyText
{
    /// <summary>
    /// A status applied to a unit, shown as a fly text over it.
    /// </summary>
    public class StatusFlyTextParam
    {
        public StatusFlyTextParam(Category category, string name)
        {
            Category = category;
            Name = name;
        }

        public Category Category { get; private set; }

        public string Name { get; private set; }
    }
}
