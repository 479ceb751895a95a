/*
 * Builds the task sequence for a close-range attack. The operator's avatar first plays a connect
 * motion, then moves to a target position. It then attacks while an effect plays alongside. It
 * waits for its animation, with a timeout, and steps back to its own unit's position. Last come
 * the extra-effect and wait-motion tasks. Each movement picks its animation type and frame value
 * from the skill's SlotIndex. The move destination comes from the request's explicit point, or
 * else from the avatar's per-slot RelativeFieldPosition.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder.Tasks;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.VisualTask;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public class ShortRangeAttackAnimation : AttackAnimationBase
    {


        public ShortRangeAttackAnimation(AnimationRequestData req) : base(req) { }

        //ショートレンジ用の前進指定します
        protected override AnimationScenario BuildAttakingSteps(AnimationScenario scenario)
        {
            scenario +=  GetConnectAnimation().ToTask("Connect");
            scenario +=  GetMoveAnimation().ToTask("Move");
            // The attack task and the PlayEffect observable are joined as one parallel step, so
            // the effect plays while the attack motion runs rather than after it.
            scenario +=  CreateTask<ShortRangeAttack>().AddPararell(PlayEffectAsObservable().ToTask("PlayEffect"));
                
            var avater = RequestData.EffectTarget.OperatorUnit.Avater;
            // Waits for the operator's current animation to finish before stepping back; the wait
            // is bounded by a 25-second timeout that hands control to OnTimeouted.
            scenario += avater.WaitForPlayAnimation().ToTask("WaitForHit").SetTimeout(25.0f, OnTimeouted);
            
            // The step-back observable is built now, so the return position it uses is read here,
            // during scenario building, before the avatar has moved.
            scenario +=  GetStepAnimation().ToTask("StepBack");
            
            #region エキストラエフェクト

            scenario += CreateTask<SkillOnUseExtraEffect>();

            #endregion

            #region オペレーターの自動待機アニメーションの再生処理

            scenario += CreateTask<OperatorSetWaitMotion>();

            #endregion
            
            return scenario;
        }

        /// <summary>
        /// Entry i is used for the slot whose integer value is i, so the order must follow
        /// SkillSlotIndex's numeric values; a slot whose value is not 0, 1 or 2 throws
        /// IndexOutOfRangeException in GetConnectAnimation.
        /// </summary>
        private static readonly AvatarAnimationType[] _convertConnectTable = {AvatarAnimationType.attack_connect, AvatarAnimationType.skill1_connect, AvatarAnimationType.skill2_connect};

        /// <summary>
        /// 突進モーションを取得
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> GetConnectAnimation()
        {
            var avatar = RequestData.EffectTarget.OperatorUnit.Avater;
            // The attack voice event is passed to both the connect and the move motions.
            var attackConnectType = RequestData.GetAttackVoiceEventType();

            var connectType= _convertConnectTable[(int) RequestData.SkillData.SlotIndex];

            return avatar.PlayAsObservable(connectType, false, attackConnectType);
        }

        /// <summary>
        /// 突進モーションを取得
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> GetMoveAnimation()
        {
            var avatar = RequestData.EffectTarget.OperatorUnit.Avater;
            var skillIndex = RequestData.SkillData.SlotIndex;
            // The destination is resolved before the switch, so GetTargetPosition also runs for
            // slots that fall through to the empty result.
            var pos = GetTargetPosition(skillIndex, avatar);
            var voiceEvent = RequestData.GetAttackVoiceEventType();

            //指定した方向へ動くという意思の下前進を統一します

            switch (skillIndex)
            {
                case SkillSlotIndex.Basic:
                    return avatar.PlayMoveAsObservable(AvatarAnimationType.attack_move, pos,
                        avatar.AnimationActionData.AttackFrameStart, voiceEvent);

                case SkillSlotIndex.Skill1:
                    return avatar.PlayMoveAsObservable(AvatarAnimationType.skill1_move, pos,
                        avatar.AnimationActionData.SkillFrameStart, voiceEvent);


                case SkillSlotIndex.Skill2:
                    return avatar.PlayMoveAsObservable(AvatarAnimationType.skill2_move, pos,
                        avatar.AnimationActionData.SpecialSkillFlameStart, voiceEvent);
            }
            
            // Slots other than Basic, Skill1 and Skill2 yield an observable that completes at
            // once, so the Move step adds no motion.
            return Observable.Empty<Unit>();
        }


        /// <summary>
        /// Destination priority: a non-zero TargetPoint wins, since Vector3.zero counts as "not
        /// set". Next, slot None gives zero. Otherwise the slot picks a RelativeFieldPosition from
        /// the avatar's action data: shared field markers are looked up for the avatar's side,
        /// Target means the first target's Move_Stopper point, and anything else gives zero.
        /// </summary>
        Vector3 GetTargetPosition(SkillSlotIndex skillIndex, Avatar.Avatar operationAvatar)
        {
            //ターゲット位置が指定されている場合はそこに移動する
            if (RequestData.EffectTarget.TargetPoint != Vector3.zero)
            {
                return RequestData.EffectTarget.TargetPoint;
            }

            // ターゲットが存在しない場合、移動位置に ZERO を指定する
            if (skillIndex == SkillSlotIndex.None)
            {
                return Vector3.zero;
            }

            RelativeFieldPosition targetLocations;
            switch (skillIndex)
            {
                case SkillSlotIndex.Basic:
                    targetLocations = operationAvatar.AnimationActionData.BasicAttackPosition;
                    break;
                case SkillSlotIndex.Skill1:
                    targetLocations = operationAvatar.AnimationActionData.Skill1AttackPosition;
                    break;
                case SkillSlotIndex.Skill2:
                    targetLocations = operationAvatar.AnimationActionData.Skill2AttackPosition;
                    break;
                default:
                    targetLocations = RelativeFieldPosition.Target;
                    break;
            }
        
            switch (targetLocations)
            {
                // 共通から位置を返す
                case RelativeFieldPosition.Ally_Front:
                case RelativeFieldPosition.Enemy_Front:
                case RelativeFieldPosition.Field_Center:
                case RelativeFieldPosition.Ally_Center:
                case RelativeFieldPosition.Enemy_Center:
                    // The avatar's IsEnemy flag is passed along, so each side gets its own front
                    // or center marker.
                    return BackGroundViewModel.Instance.GetFieldTarget(targetLocations, operationAvatar.IsEnemy)
                        .transform.position;

                //　敵に移動する場合
                case RelativeFieldPosition.Target:
                    // First() throws InvalidOperationException when TargetList is empty; only the
                    // first target is used even for multi-target skills.
                    return RequestData.EffectTarget.TargetList.First().Avater.GetEffectViewTypePosition(PositionType.Move_Stopper).position;
               
                default:
                    return Vector3.zero;

            }
        }

        /// <summary>
        /// Moves back to the operator unit's transform position and always uses the Default voice
        /// event, so no attack voice plays on the way back.
        /// </summary>
        IObservable<Unit> GetStepAnimation()
        {
            var avatar = RequestData.EffectTarget.OperatorUnit.Avater;
            var avatarPosition = RequestData.EffectTarget.OperatorUnit.transform.position;

            switch (RequestData.SkillData.SlotIndex)
            {
                case SkillSlotIndex.Basic:
                    return avatar.PlayMoveAsObservable(AvatarAnimationType.attack_step, avatarPosition,
                        avatar.AnimationActionData.AttackFrameEnd, AvatarVoiceEventType.Default);
                
                case SkillSlotIndex.Skill1:
                    return avatar.PlayMoveAsObservable(AvatarAnimationType.skill1_step, avatarPosition,
                        avatar.AnimationActionData.SkillFrameEnd, AvatarVoiceEventType.Default);
                
                case SkillSlotIndex.Skill2:
                    return avatar.PlayMoveAsObservable(AvatarAnimationType.skill2_step, avatarPosition,
                        avatar.AnimationActionData.SpecialSkillFrameEnd, AvatarVoiceEventType.Default);
            }

            // Slots without a step animation complete immediately and leave the avatar where the
            // move put it.
            return Observable.Empty<Unit>();
        }

        
        
    }
}
