/*
 * Collects at construction what a skill cut-in needs: the resource ID and enemy flag come from the
 * unit using the skill, and the skill name, element and unit ID come from the cut-in data. Every
 * property has only a private setter that is assigned once in the constructor, so the object stays
 * fixed after it is built.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models;
using UI.Scripts.Interfaces.Battle;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// 戦闘中スキル発動時カットイン、UII画像
    /// </summary>
    public class BattleUiAnimationSkillCutInViewModel : IBattleUiAnimationSkillCutInViewModel
    {
        public BattleUiAnimationSkillCutInViewModel(BattleUnit skillOperator,
            AnimationCutinData cutinData)
        {
            this.ResourceID = skillOperator.ResourceID;
            this.SkillName = cutinData.SkillName;
            this.IsEnemy = skillOperator.IsEnemy;
            this.Element = cutinData.CutInElement;
            this.UnitID = cutinData.UnitID;
        }

        public string ResourceID { get; private set; }
        public string SkillName { get; private set; }
        public bool IsEnemy { get; private set; }
        public Element Element { get; private set; }
        public UnitID UnitID { get; private set; }
    }
}
