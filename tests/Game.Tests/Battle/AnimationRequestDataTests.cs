using System.Collections.Generic;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using Xunit;

namespace Game.Tests.Battle
{
    [Collection("engine loop")]
    public class AnimationRequestDataTests
    {
        private static AnimationRequestData Request(SkillSlotIndex slot, PhaseTask.PhaseTaskType phase)
        {
            var skillData = new AnimationSkillActionData(null, slot, new List<SkillEffectResultData>(), 0, phase);
            return new AnimationRequestData(AvatarMotionType.ShortRangeAttack, null, null, skillData, null);
        }

        [Fact]
        public void AttackVoiceFollowsPhaseThenSlot()
        {
            // A counter attack speaks as a counter even with a skill slot; a skill speaks as its slot;
            // a basic attack with no critical hit speaks as a normal attack.
            Assert.Equal(AvatarVoiceEventType.CounterAttack,
                Request(SkillSlotIndex.Skill1, PhaseTask.PhaseTaskType.COUNTERATTACK).GetAttackVoiceEventType());
            Assert.Equal(AvatarVoiceEventType.Skill2,
                Request(SkillSlotIndex.Skill2, PhaseTask.PhaseTaskType.SKILL).GetAttackVoiceEventType());
            Assert.Equal(AvatarVoiceEventType.NormalAttack,
                Request(SkillSlotIndex.Basic, PhaseTask.PhaseTaskType.SKILL).GetAttackVoiceEventType());
        }
    }
}
