/*
 * Builds an automatic skill master from JSON: name and element first, then its target selector,
 * then each entry of effectSet, parsed with the new master as parent and appended to
 * AllEffectSets.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Selector;
using BattleStage.Scripts.Domain.Models.Skill;

using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public class AutoSkillParser
	{
		/// <summary>
		/// マスターデータを作る解析
		/// </summary>
		public ISkillMaster Parse(SkillMasterID id, JSONNode node)
		{
			var ret = new SkillMaster_Auto(id, node["name"].Value, (Element) node["element"].AsInt);
			var selector = new TargetSelectorParser().Parse(ret, node["targetSelector"]);
			ret.TargetSelector = selector;

			// A missing effectSet yields an empty array, so AddRange adds nothing.
			var effetSet = ParseUtil.ParseWithTypeArray(ret, node["effectSet"], ParseEffectSet);
			ret.AllEffectSets.AddRange(effetSet);
			return ret;
		}

		private SkillEffectSet ParseEffectSet(SkillMaster master, JSONNode node)
		{
			return new SkillEffectSetParser().Parse(master, node);
		}
	}
}
