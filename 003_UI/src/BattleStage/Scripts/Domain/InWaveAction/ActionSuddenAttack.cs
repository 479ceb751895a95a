/*
 * A sudden attack; it only supplies the action name and phase task type, and takes all its
 * behavior from AttackActionBase.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models;
using UnityEngine;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;
using UniRx;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    /// <summary>
    /// 突発攻撃.
    /// </summary>
    public class ActionSuddenAttack : AttackActionBase
    {
        protected override string ActionName { get { return "突発攻撃"; } }

        protected override PhaseTask.PhaseTaskType PhaseTaskType { get { return PhaseTask.PhaseTaskType.SUDDEN_ATTACK; } }

        public ActionSuddenAttack(CharacterUnit operatorUnit)
            : base(operatorUnit) { }

        protected virtual void AbortBuildAnimation()
        {
            // Passes straight to the AttackActionBase version.
            base.AbortBuildAnimation();
        }
    }
}
