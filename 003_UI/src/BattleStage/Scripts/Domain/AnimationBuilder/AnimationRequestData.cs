using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// Everything the animation builder needs for one action: the motion to play, who acts on whom,
    /// the skill results and the model snapshots to apply at each timing.
    /// </summary>
    public class AnimationRequestData
    {
        /// <summary>
        /// The request built last, read by camera targeting while its animation plays.
        /// </summary>
        public static AnimationRequestData Current { get; private set; }

        /// <summary>
        /// A motion that carries no skill results (a sub unit joining the party).
        /// </summary>
        public AnimationRequestData(AvatarMotionType avatarMotionType, AnimationEffectTargetData effectTarget,
            AnimationActionData actionData, Dictionary<AttackAnimationTiming, ModelsSnapshot> snapshotDictionary)
            : this(avatarMotionType, effectTarget, actionData,
                new AnimationSkillActionData(null, 0, PhaseTask.PhaseTaskType.SUB_UNIT), snapshotDictionary)
        {
        }

        public AnimationRequestData(AvatarMotionType avatarMotionType, AnimationEffectTargetData effectTarget,
            AnimationActionData actionData, AnimationSkillActionData skillData,
            Dictionary<AttackAnimationTiming, ModelsSnapshot> snapshotDictionary)
        {
            AvatarMotionType = avatarMotionType;
            EffectTarget = effectTarget;
            ActionData = actionData;
            SkillData = skillData;
            SnapshotDictionary = snapshotDictionary ?? new Dictionary<AttackAnimationTiming, ModelsSnapshot>();
            Current = this;
        }

        /// <summary>
        /// A skill attack: the motion follows from the phase and the operator's setting for the slot.
        /// </summary>
        public AnimationRequestData(AnimationEffectTargetData effectTarget, AnimationActionData actionData,
            AnimationCutinData cutinData, AnimationSkillActionData skillData,
            Dictionary<AttackAnimationTiming, ModelsSnapshot> snapshotDictionary)
            : this(MotionTypeOf(effectTarget, skillData), effectTarget, actionData, skillData, snapshotDictionary)
        {
            CutinData = cutinData;
        }

        public AvatarMotionType AvatarMotionType { get; private set; }

        public AnimationEffectTargetData EffectTarget { get; private set; }

        public AnimationActionData ActionData { get; private set; }

        public AnimationCutinData CutinData { get; private set; }

        public AnimationSkillActionData SkillData { get; private set; }

        public Dictionary<AttackAnimationTiming, ModelsSnapshot> SnapshotDictionary { get; private set; }

        /// <summary>
        /// The voice of the attack: the phase's own voice for counter, additional and sudden
        /// attacks, the slot's voice for skills, and for the basic attack the critical voice when
        /// any target took a critical hit.
        /// </summary>
        public AvatarVoiceEventType GetAttackVoiceEventType()
        {
            switch (SkillData.PhaseTaskType)
            {
                case PhaseTask.PhaseTaskType.COUNTERATTACK:
                    return AvatarVoiceEventType.CounterAttack;
                case PhaseTask.PhaseTaskType.ADDITIONALATTACK:
                    return AvatarVoiceEventType.AdditionalAttack;
                case PhaseTask.PhaseTaskType.SUDDEN_ATTACK:
                    return AvatarVoiceEventType.SuddenAttack;
            }

            switch (SkillData.SlotIndex)
            {
                case SkillSlotIndex.Skill1:
                    return AvatarVoiceEventType.Skill1;
                case SkillSlotIndex.Skill2:
                    return AvatarVoiceEventType.Skill2;
            }

            var isCritical = SkillData.SkillResultDataList
                .Any(result => result.TargetUnits.Any(unit => result.GetHitType(unit.UnitID) == HitType.Critical));
            return isCritical ? AvatarVoiceEventType.CriticalAttack : AvatarVoiceEventType.NormalAttack;
        }

        private static AvatarMotionType MotionTypeOf(AnimationEffectTargetData effectTarget, AnimationSkillActionData skillData)
        {
            if (skillData.PhaseTaskType == PhaseTask.PhaseTaskType.BURST)
            {
                return AvatarMotionType.Burst;
            }
            return MotionTypeOf(effectTarget.OperatorUnit.Avater, skillData.SlotIndex);
        }

        /// <summary>
        /// The avatar's animation setting for the slot decides melee, ranged or special; an action
        /// without a slot plays as melee.
        /// </summary>
        internal static AvatarMotionType MotionTypeOf(Avatar.Avatar avatar, SkillSlotIndex slotIndex)
        {
            if (slotIndex == SkillSlotIndex.None)
            {
                return AvatarMotionType.ShortRangeAttack;
            }
            switch (avatar.GetActiveSkillByIndex((int) slotIndex).AnimationType)
            {
                case SkillAimationType.Long:
                    return AvatarMotionType.LongRangeAttack;
                case SkillAimationType.Special:
                    return AvatarMotionType.SpecialSkill;
                default:
                    return AvatarMotionType.ShortRangeAttack;
            }
        }
    }
}
