using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// The skill side of an animation request: which skill and slot acted, in which phase, and the
    /// results that the reactions consume.
    /// </summary>
    public class AnimationSkillActionData
    {
        public AnimationSkillActionData(SkillMasterID skillID, SkillSlotIndex slotIndex,
            List<SkillEffectResultData> skillResultDataList, int limitFrame, PhaseTask.PhaseTaskType phaseTaskType)
        {
            SkillID = skillID;
            SlotIndex = slotIndex;
            SkillResultDataList = skillResultDataList ?? new List<SkillEffectResultData>();
            LimitFrame = limitFrame;
            PhaseTaskType = phaseTaskType;
        }

        /// <summary>
        /// Results that no skill slot produced (revival, interval phase effects).
        /// </summary>
        public AnimationSkillActionData(List<SkillEffectResultData> skillResultDataList, int limitFrame,
            PhaseTask.PhaseTaskType phaseTaskType)
            : this(null, SkillSlotIndex.None, skillResultDataList, limitFrame, phaseTaskType)
        {
        }

        public SkillMasterID SkillID { get; private set; }

        public SkillSlotIndex SlotIndex { get; private set; }

        public List<SkillEffectResultData> SkillResultDataList { get; private set; }

        /// <summary>
        /// Frame count that the running animations spread their movement over.
        /// </summary>
        public int LimitFrame { get; private set; }

        public PhaseTask.PhaseTaskType PhaseTaskType { get; private set; }

        /// <summary>
        /// The skill of the current skill situation when it is the one this data was built for;
        /// null outside a skill or for another skill.
        /// </summary>
        public ISkillMaster UseSkill
        {
            get
            {
                ActiveSkillSituation situation;
                if (!TurnSituation.TryGetCurrentSkillSituation(out situation) || situation.ActiveSkill == null)
                {
                    return null;
                }
                var skill = situation.ActiveSkill.Skill;
                return SkillID == null || Equals(skill.ID, SkillID) ? skill : null;
            }
        }
    }
}
