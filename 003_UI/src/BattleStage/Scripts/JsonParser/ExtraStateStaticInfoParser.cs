/*
 * Turns a status-info JSON object into an ExtraStateStaticInfo, including the list of activation
 * effects shown for the state; a null or empty node gives null.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.View;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public class ExtraStateStaticInfoParser
	{
		public ExtraStateStaticInfo Parse(SkillMaster skillMaster, JSONNode node)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			// iconSuffix falls back to "0" when it is missing or empty.
			var iconSuffix = JSONNodeExtensions.Value(node["iconSuffix"], "0");
			var name = node["name"].Value;
			var explanation = node["explanation"].Value;
			// sortGroup has no default, so a missing or unknown name makes Enum.Parse throw.
			var sortGroup = (StateSortGroup) System.Enum.Parse(typeof(StateSortGroup), node["sortGroup"].Value);
			var priority = node["priority"].AsInt;
			var effectSetting = ParseExtraStateEffect(node["extraStateEffect"]);
			return new ExtraStateStaticInfo(iconSuffix, name, explanation, sortGroup, priority, effectSetting);
		}

		private List<ActivateEffectSetting> ParseExtraStateEffect(JSONNode node)
		{
			var list = node["activateEffectList"];
			// A missing activateEffectList yields an empty list, never null.
			if (list.IsNullOrEmpty())
			{
				return new List<ActivateEffectSetting>();
			}

			// Unlike ActivateEffectSettingParser, effectViewType and timing are required here;
			// ToList forces the parsing now, so a bad entry throws during Parse.
			var effect = list.Children.Select(x =>
			{
				var viewType = (EffectViewType) System.Enum.Parse(typeof(EffectViewType), x["effectViewType"].Value);
				var effectResource = x["effectResource"].Value;
				var timing = (AttackAnimationTiming) System.Enum.Parse(typeof(AttackAnimationTiming),
					x["timing"].Value);
				var onOperator = JSONNodeExtensions.AsBool(x["onOperator"], false);
				return new ActivateEffectSetting()
				{
					EffectViewType = viewType,
					EffectResource = effectResource,
					ActivateTiming = timing,
					ShowOnOperator = onOperator
				};
			});
			return effect.ToList();
		}
	}
}
