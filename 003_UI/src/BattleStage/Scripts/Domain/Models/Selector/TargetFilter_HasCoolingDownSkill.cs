/*
 * Keeps units that have at least one skill slot whose RecastTurnNum is above zero. Initialize
 * reads no arguments, so the filter has no settings.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 累積ターン数が 0 ではないアクティブスキルを持つキャラクターを選出します。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_HasCoolingDownSkill : ITargetFilter
    {
        public void Initialize(JSONNode node)
        {
        }

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // Any stops at the first slot with a positive turn count, and a unit with no slots is
            // dropped.
            return input.Where(x => x.CharacterSkills.GetSkillSlotToArray().Any(s => s.RecastTurnNum > 0));
        }

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
