/*
 * Assembles a MasterPersistentState from JSON: typed expirators, a duplicate condition,
 * duplication tags and four flags, plus the static info the caller has already parsed.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.View;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public class PersitentStateParser
	{
		public MasterPersistentState Parse(SkillMaster skillMaster, JSONNode node, ExtraStateStaticInfo info)
		{
			// expirators and duplicateCondition are null when absent.
			var expirators = ParseUtil.ParseWithTypeArray<IPersistentStateExpirator>(node["expirators"]);
			var partyState = node["partyState"].AsBool;
			var syncOwnerExist = node["syncOwnerExist"].AsBool;
			var imortal = node["immortal"].AsBool;
			var isHidden = node["hidden"].AsBool;
			// duplicationTags is one string split on newlines with empty pieces dropped, so
			// "a\n\nb" gives a and b; a missing field passes null.
			var categories = new StringTagCollection(ParseCategoryTags(skillMaster, node["duplicationTags"]));
			var condition = ParseUtil.ParseWithType<IDuplicateCondition>(node["duplicateCondition"]);
			var ret = new MasterPersistentState(info, expirators, categories, condition, partyState, syncOwnerExist,
				imortal, isHidden);
			return ret;
		}

		private IEnumerable<string> ParseCategoryTags(SkillMaster skillMaster, JSONNode node)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			var value = node.Value;
			var ret = value.Split(new string[] {SkillEffectSetParser.TAG_SEPARATOR},
				System.StringSplitOptions.RemoveEmptyEntries);
			return ret;
		}
	}
}
