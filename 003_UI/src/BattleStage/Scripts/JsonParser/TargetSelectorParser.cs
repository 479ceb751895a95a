/*
 * Builds a TargetSelector from one typed "source" object and a typed "filters" array. The skill
 * class argument is always passed as null.
 */
using BattleStage.Scripts.Domain.Models.Selector;
using BattleStage.Scripts.Domain.Models.Skill;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
    public class TargetSelectorParser
    {
        public TargetSelector Parse(SkillMaster skillMaster, JSONNode node)
        {
            string skillClass = null;

            var targetSource = ParseUtil.ParseWithType<ITargetSource>(node["source"]);
            var filters = ParseUtil.ParseWithTypeArray<ITargetFilter>(node["filters"]);

            var targetSelector = new TargetSelector(targetSource, filters, skillClass);
            return targetSelector;
        }
    }
}
