/*
 * Attaches Oracle assist view effects to the targets of the first damage result when an attacker's
 * burst fires. Each target gets an attack effect built from the hit effect info registered for the
 * operator's character type, plus a receive effect for the skill slot. Runs on subscription and
 * emits once.
 */
using System;
using System.Linq;
using UniRx;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug.Skill.OracleAssist;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.Effect;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;

    /// <summary>
    /// アタッカーのオラクル発動時に、対象ユニットにオラクル発動用のviewエフェクトを設定するタスク
    /// </summary>
    public class SetAvatarEffectsForBurst : ITemporalTask
    {
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            return Observable.Create<Unit>(( IObserver<Unit> observer) =>
            {
                var operatorUnit = requestData.EffectTarget.OperatorUnit;

                // First throws InvalidOperationException when the skill has no Damage result, so
                // the request must contain one.
                var skillResultData = requestData.SkillData.SkillResultDataList.First(x => x.Category == Category.Damage);

                foreach (var resultData in skillResultData.TargetUnits)
                {
                    SetEffectTarget(operatorUnit, resultData, requestData.SkillData.SlotIndex);
                }

                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                return Disposable.Create(() => { });
            });
        }
        
        private void SetEffectTarget(BattleUnit operatorUnit, BattleUnit targetUnit, SkillSlotIndex slotIndex)
        {
            // The operator still needs a BattleUnitAttackEffect, even though the attack effect is
            // built from the Oracle assist hit info; without it, or without hit info for the
            // character type, the target gets nothing.
            if (operatorUnit.Avater.BattleUnitAttackEffect == null) return;

            var effInfo = SingletonMonoBehaviour<OracleAssistDataHolder>.Instance.GetHitEffectInfo(operatorUnit.Character.MasterData.CharacterType);
            if(effInfo==null) return;

            var attackEffect = new BattleViewAttackEffect(
                effInfo,
                operatorUnit.Avater,
                operatorUnit.Character.MasterData.Element
             );
            
            var receiveEffect = new BattleViewReceiveEffect(operatorUnit.Avater, slotIndex);
            targetUnit.Avater.AddViewBattleViewEffect(attackEffect, receiveEffect);
        }
    }
}
