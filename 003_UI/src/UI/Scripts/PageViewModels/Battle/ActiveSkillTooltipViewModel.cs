/*
 * Holds the fixed data a tooltip shows for an active skill: icon sprite, name, element, maximum
 * recast turn count and description. The constructor sets each value once, and the properties
 * expose them through private setters.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.Interfaces.Battle;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Battle
{
    public class ActiveSkillTooltipViewModel : IActiveSkillTooltipViewModel
    {
        public ActiveSkillTooltipViewModel(Sprite skillIcon, string skillName, Element element, int maxRecastTurn, string skillDescription)
        {
            SkillIcon = skillIcon;
            SkillName = skillName;
            Element = element;
            MaxRecastTurn = maxRecastTurn;
            SkillDescription = skillDescription;
        }

        public Sprite SkillIcon { get; private set; }

        public string SkillName { get; private set; }

        public Element Element { get; private set; }

        public int MaxRecastTurn { get; private set; }

        public string SkillDescription { get; private set; }
    }
}
