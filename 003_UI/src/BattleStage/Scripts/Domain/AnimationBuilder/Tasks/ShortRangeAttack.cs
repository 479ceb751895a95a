/*
 * Builds the close-range strike animation for the unit using a skill. It picks a strike motion
 * from the skill's slot and returns the operator avatar's playback, with the attack voice event,
 * as an observable.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain.BackGround;
using UniRx;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.View;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using Program.Scripts.Extensions;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.Parts.BattleStatusFlyText;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Assets.BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    /// <summary>
    /// 近距離攻撃アニメーションを作成
    /// </summary>
    public class ShortRangeAttack : ITemporalTask
    {
        /// <summary>
        /// Indexed by the integer value of the skill's SlotIndex: 0 selects the plain attack strike
        /// and 1 and 2 the two skill strikes. Any slot value outside 0–2 throws
        /// IndexOutOfRangeException in Create.
        /// </summary>
        private static readonly BattleStage.Scripts.Avatar.AvatarAnimationType[] _convertTable = new BattleStage.Scripts.Avatar.AvatarAnimationType[]
        {
            BattleStage.Scripts.Avatar.AvatarAnimationType.attack_strike,
            BattleStage.Scripts.Avatar.AvatarAnimationType.skill1_strike,
            BattleStage.Scripts.Avatar.AvatarAnimationType.skill2_strike
        };

        public IObservable<Unit> Create(AnimationRequestData RequestData)
        {
            var operatorAvatar = RequestData.EffectTarget.OperatorUnit.Avater;
            var voiceEvent = RequestData.GetAttackVoiceEventType();
            var motionType = _convertTable[(int)RequestData.SkillData.SlotIndex];

            return operatorAvatar.PlayAsObservable(motionType, false, voiceEvent);
        }
    }
}
