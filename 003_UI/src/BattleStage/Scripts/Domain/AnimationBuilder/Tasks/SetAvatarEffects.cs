/*
 * Prepares view effects before an attack animation plays. Every target of each skill result
 * receives an attack effect and a receive effect built from the operator's avatar, slot and
 * element. When the operator's attack effect is an all-target one for this slot, one combined
 * effect is also attached to the operator. It then marks the operator as Operator and other
 * targets as Target, moves the operator onto the ActionAvatar sorting layer, and clears the stored
 * request. All of this runs on subscription and emits once.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Effect;
using System;
using System.Linq;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;

    /// <summary>
    /// 対象ユニットにエフェクトを設定するタスク
    /// </summary>
    public class SetAvatarEffects : ITemporalTask
    {

        /// <summary>
        /// Reads RequestData, so it is only valid between Create and the end of the subscribed
        /// work.
        /// </summary>
        private BattleUnit OperatorUnit => RequestData.EffectTarget.OperatorUnit;
        private AnimationRequestData RequestData;
        /// <summary>
        /// Ensures the all-target effect is added once per run, even though SetEffectTargetList is
        /// called for each skill result. Example: two results both flagged as all-target add it
        /// only for the first.
        /// </summary>
        private bool AllAttackEffectAdded;

        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            RequestData = requestData;
            return Observable.Create<Unit>(
                (IObserver<Unit> observer) =>
                {
                   AllAttackEffectAdded = false;
                   RequestData.SkillData.SkillResultDataList.ForEach(SetEffectTargetList);
                    // The operator is marked before the targets, so the loop below keeps Operator
                    // on a unit that also appears as its own target.
                    OperatorUnit.BattleActionTargetType = BattleActionTargetType.Operator;

                    RequestData.SkillData.SkillResultDataList.ForEach(x =>
                    {
                        x.TargetUnits.ForEach(y =>
                        {
                            if (y.BattleActionTargetType != BattleActionTargetType.Operator)
                            {
                                y.BattleActionTargetType = BattleActionTargetType.Target;
                            }
                        });
                    });
                    OperatorUnit.SortingLayer = "ActionAvatar";

                    // The request is cleared after use; OperatorUnit and the helper methods read
                    // it, so every step above must run first.
                    RequestData = default(AnimationRequestData);

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    return Disposable.Create(() => { });
                });
        }

        void SetEffectTargetList(SkillEffectResultData resultData)
        {
            foreach (var targetUnit in resultData.TargetUnits)
            {
                SetEffectTarget(targetUnit);
            }

            if (resultData.OperatorUnit.Avater.BattleUnitAttackEffect == null)
                return;

            if (!resultData.OperatorUnit.Avater.BattleUnitAttackEffect.IsAllEffect(RequestData.SkillData.SlotIndex))
                return;

            if (AllAttackEffectAdded)
                return;

            AllAttackEffectAdded = true;
            SetAllAtackEffect();
        }

        void SetEffectTarget(BattleUnit targetUnit)
        {
            if (OperatorUnit.Avater.BattleUnitAttackEffect == null) return;

            var attackEffect = new BattleViewAttackEffect(
                OperatorUnit.Avater,
                RequestData.SkillData.SlotIndex,
                OperatorUnit.Character.MasterData.Element
             );

            var receiveEffect = new BattleViewReceiveEffect(OperatorUnit.Avater, RequestData.SkillData.SlotIndex);
            targetUnit.Avater.AddViewBattleViewEffect(attackEffect, receiveEffect);
        }

        void SetAllAtackEffect()
        {
            var avatar = OperatorUnit.Avater;
            var slotIndex = RequestData.SkillData.SlotIndex;
            var resultData = RequestData.SkillData.SkillResultDataList.First();
            // The combined effect is added only when some target in the first skill result takes
            // damage; if none does, nothing is attached.
            var targetUnit = RequestData.EffectTarget.TargetList.FirstOrDefault(x => resultData.GetHitType(x.UnitID).CauseDamage());
            if (targetUnit == null)
            {
                return;
            }

            OperatorUnit.Avater.AddViewBattleViewEffect
            (new BattleViewAttackEffect(avatar, slotIndex, OperatorUnit.Character.MasterData.Element), new BattleViewReceiveEffect(avatar, slotIndex));
        }
    }
}
