/*
 * Builds a SkillBehaviour from JSON by creating its parts, trigger handler factory and trigger
 * filters by type name through ParseUtil, each resolved in its interface's namespace.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public class SkillBehaviourParser
	{
		public SkillBehaviour Parse(SkillMaster skillMaster, JSONNode node)
		{
			// No id is read from JSON; the behaviour is always built with a null id.
			var id = (string) null;
			var behaviours = ParseBehaviourParts(node);
			var eventHandlerFactory = ParseEventHandler(node);
			var filters = ParseTriggerFilters(node);
			var ret = new SkillBehaviour(behaviours, eventHandlerFactory, filters, id);
			return ret;
		}

		private ISkillTriggerHandlerFactory ParseEventHandler(JSONNode node)
		{
			return ParseUtil.ParseWithType<ISkillTriggerHandlerFactory>(node["trigger"]);
		}

		private ISkillBehaviourPart[] ParseBehaviourParts(JSONNode node)
		{
			// Missing parts or filters yield null arrays, not empty ones.
			return ParseUtil.ParseWithTypeArray<ISkillBehaviourPart>(node["parts"]);
		}

		private ISkillBehaveTriggerFilter[] ParseTriggerFilters(JSONNode node)
		{
			return ParseUtil.ParseWithTypeArray<ISkillBehaveTriggerFilter>(node["filters"]);
		}
	}
}
