/*
 * Reads one activation-effect JSON object into an ActivateEffectSetting, filling in defaults for
 * absent fields and returning null for a JSON null node.
 */
using System;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.View;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public class ActivateEffectSettingParser
	{
		public ActivateEffectSetting Parse(JSONNode node)
		{
			if (node.IsNull)
			{
				return null;
			}

			// A missing or empty effectViewType becomes Add and a missing timing becomes
			// SameDamageKey; any other text must exactly match an enum name or Enum.Parse throws.
			var viewTypeText = JSONNodeExtensions.Value(node["effectViewType"], EffectViewType.Add.ToString());
			var viewType = (EffectViewType) Enum.Parse(typeof(EffectViewType), viewTypeText);
			var timingText = JSONNodeExtensions.Value(node["timing"], AttackAnimationTiming.SameDamageKey.ToString());
			var timing = (AttackAnimationTiming) Enum.Parse(typeof(AttackAnimationTiming), timingText);
			var onOperator = JSONNodeExtensions.AsBool(node["onOperator"], false);
			var effectResource = node["effectResource"].Value;
			return new ActivateEffectSetting
			{
				EffectViewType = viewType,
				EffectResource = effectResource,
				ActivateTiming = timing,
				ShowOnOperator = onOperator
			};
		}
	}
}
