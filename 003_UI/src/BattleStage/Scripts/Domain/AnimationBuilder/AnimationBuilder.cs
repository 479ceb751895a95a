using System.Collections.Generic;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// Picks the animation class that plays a request's motion.
    /// </summary>
    public class AnimationBuilder
    {
        public IAnimation Build(AnimationRequestData request)
        {
            switch (request.AvatarMotionType)
            {
                case AvatarMotionType.JoinSubUnit:
                    return new JoinSubUnitAnimation(request);
                case AvatarMotionType.Continue:
                    return new ContinueResultAnimation(request);
                case AvatarMotionType.Inactive:
                    return new InactivePhaseAnimation(request);
                case AvatarMotionType.Burst:
                    // A burst plays the operator's own attack motion for the slot, without waiting
                    // for hit events (the reaction tasks check for Burst).
                    return BuildAttack(request, AnimationRequestData.MotionTypeOf(
                        request.EffectTarget.OperatorUnit.Avater, request.SkillData.SlotIndex));
                default:
                    return BuildAttack(request, request.AvatarMotionType);
            }
        }

        /// <summary>
        /// A phase in which nobody acts: only snapshots, state effects and deaths are played.
        /// </summary>
        public IAnimation BuildInactive(AnimationSkillActionData skillData,
            Dictionary<AttackAnimationTiming, ModelsSnapshot> snapshotDictionary)
        {
            var request = new AnimationRequestData(AvatarMotionType.Inactive, null, null, skillData, snapshotDictionary);
            return new InactivePhaseAnimation(request);
        }

        private static IAnimation BuildAttack(AnimationRequestData request, AvatarMotionType motionType)
        {
            switch (motionType)
            {
                case AvatarMotionType.LongRangeAttack:
                    return new LongRangeAttackAnimation(request);
                case AvatarMotionType.SpecialSkill:
                    return new SpecialSkillAnimation(request);
                default:
                    return new ShortRangeAttackAnimation(request);
            }
        }
    }
}
