using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// What the skill cut-in shows: whether to play it, the skill's name and element, and the unit.
    /// </summary>
    public class AnimationCutinData
    {
        public AnimationCutinData(bool useCutIn, string skillName, Element cutInElement, UnitID unitID)
        {
            UseCutIn = useCutIn;
            SkillName = skillName;
            CutInElement = cutInElement;
            UnitID = unitID;
        }

        public bool UseCutIn { get; private set; }

        public string SkillName { get; private set; }

        public Element CutInElement { get; private set; }

        public UnitID UnitID { get; private set; }
    }
}
