/*
 * A counterattack against one unit that was fixed when the action was created. The base attack
 * flow runs unchanged, except that target selection forces that unit into the skill invoker's
 * targets.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.View;
using UnityEngine;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    /// <summary>
    /// 反撃の予約情報
    /// </summary>
    public class ActionCounterattack : AttackActionBase
    {
        protected override string ActionName { get { return "反撃"; } }

        protected override PhaseTask.PhaseTaskType PhaseTaskType { get { return PhaseTask.PhaseTaskType.COUNTERATTACK; } }

        public CharacterUnit TargetUnit { get; private set; }

        public ActionCounterattack(CharacterUnit operatorUnit, CharacterUnit targetUnit)
            : base(operatorUnit)
        {
            TargetUnit = targetUnit;
        }

        /// <summary>
        /// Returns false when the action was built without a target; otherwise the stored target is
        /// always included, and the result is true.
        /// </summary>
        protected override bool SelectTarget()
        {
            if (TargetUnit == null)
            {
                return false;
            }

            _skillInvoker.ForceIncludeTarget(TargetUnit);
            return true;
        }
    }
}
