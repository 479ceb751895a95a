/*
 * Starts the ranged attack animation for the skill slot on the operator avatar and completes at
 * the avatar's first ShockStart animation event, so later tasks can begin from that moment.
 */
using System;
using Program.Scripts.Extensions;
using UniRx;
using BattleStage.Scripts.Avatar;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class LongRangeAttack : ITemporalTask
    {
        /// <summary>
        /// スキルごとの遠距離アニメーションを出すための変換テーブル
        /// </summary>
        static readonly AvatarAnimationType[] _convertTable = 
        { 
            AvatarAnimationType.attack_shot, AvatarAnimationType.skill1_shot, AvatarAnimationType.skill2_shot
        };

        public IObservable<Unit> Create(AnimationRequestData RequestData)
        {
            var operationAvatar = RequestData.EffectTarget.OperatorUnit.Avater;
            var voiceEventType = RequestData.GetAttackVoiceEventType();
            // SlotIndex is used as an array index: 0 gives attack_shot, 1 gives skill1_shot, 2
            // gives skill2_shot; any other value throws IndexOutOfRangeException.
            var animationType = _convertTable[(int)RequestData.SkillData.SlotIndex];

            return PlayShockStartAsObservable(operationAvatar, animationType, voiceEventType);
        }

        IObservable<Unit> PlayShockStartAsObservable(Avatar.Avatar operationAvatar,
            AvatarAnimationType avatarAnimationType,
            AvatarVoiceEventType voiceEventType)
        {
            // Defer delays Play until subscription, so building the task does not start the
            // animation; Take(1) ends the stream at the first ShockStart.
            return Observable.Defer(() =>
            {
                operationAvatar.Play(avatarAnimationType, false, voiceEventType);
                return operationAvatar
                    .OnNotifyAnimationEventAsObservable()
                    .Where(x => x == AvatarAnimationKeyType.ShockStart.ToStringValue())
                    .AsUnitObservable()
                    .Take(1);   
            });
        }
    }
}
