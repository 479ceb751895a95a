/*
 * Starts a special-skill motion on the skill user after clearing the stage. Persistent effects on
 * every player and enemy unit are turned off, and focus, unit statuses and fly text are hidden
 * before the motion is played. The returned observable completes right after the motion starts; it
 * does not wait for the motion to finish.
 */
using System;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// スペシャルスキル攻撃
    /// </summary>
    public class SpecialSkillAttack : ITemporalTask
    {
        /// <summary>
        /// Indexed by slot value. Slot 0 maps to none, which Create rejects, so only slots 1 and 2
        /// have a special motion.
        /// </summary>
        private static readonly BattleStage.Scripts.Avatar.AvatarAnimationType[] _convertTable = new BattleStage.Scripts.Avatar.AvatarAnimationType[]
        {
            BattleStage.Scripts.Avatar.AvatarAnimationType.none,
            BattleStage.Scripts.Avatar.AvatarAnimationType.skill1_special,
            BattleStage.Scripts.Avatar.AvatarAnimationType.skill2_special
        };

        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            var voiceEventType = requestData.GetAttackVoiceEventType();
            var animationType = _convertTable[(int)requestData.SkillData.SlotIndex];
            // The slot check runs in Create itself, before any observable exists. An invalid slot
            // therefore throws straight to the caller, not through OnError.
            if (animationType == BattleStage.Scripts.Avatar.AvatarAnimationType.none)
            {
                throw new InvalidOperationException("SpecialSkillはSlot1か2のみ");
            }

            return Observable.Create<Unit>(observer =>
            {
                //常駐エフェクトは終了する
                SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.AllBattleUnits.Foreach(x => x.Avater.WaitingMotion.DeactivatePersistentEffect());
                SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.AllBattleUnits.Foreach(x => x.Avater.WaitingMotion.DeactivatePersistentEffect());

                //フォーカスやステータス表示を消す
                SingletonMonoBehaviour<BattleController>.Instance.InputController.TurnOffFocus();
                SingletonMonoBehaviour<BattleController>.Instance.InputController.HideBattleUnitStatuses();
                SingletonMonoBehaviour<BattleController>.Instance.UIView.HideBattleFlyText();

                //アニメーション再生
                requestData.EffectTarget.OperatorUnit.Avater.Play(animationType, false, voiceEventType);

                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                return Disposable.Create(() =>
                {
                    UnityEngine.Debug.Log("スペシャルスキル再生");
                });

            });
        }

    }
}
