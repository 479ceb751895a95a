/*
 * Parses one skill effect set: behaviours, target selector, persistent state with its status info,
 * tags, display effect and numeric settings. It then registers the status info under the new set's
 * instance ID. The sub-parsers return null for a null or empty node, so absent sections become
 * null fields.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BattleStage.Scripts.Domain.Models.Selector;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.View;
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
	public class SkillEffectSetParser
	{
		// マスターの編集用文字列
		public const string TAG_SEPARATOR = "\n";

		/// <summary>
		/// Replaces whitespace, double quotes, commas, plus signs, asterisks and backslashes with
		/// underscores, so "a b+c" becomes "a_b_c".
		/// </summary>
		public static string ToSafeTagName(string original)
		{
			return new Regex("[\\s\"\\,\\+\\*\\\\]").Replace(original, "_");
		}

		public SkillEffectSet Parse(SkillMaster skillMaster, JSONNode node)
		{
			// No use conditions are read; the set always gets null.
			var useConditions = (string) null;
			
			var behaviours = ParseSkillBehaviours(skillMaster, node["behaviours"]);
			var selector = ParseTargetSelector(skillMaster, node["targetSelector"]);
			// persistentState is read twice, starting with its statusInfo child, because the
			// persistent state needs that info passed in.
			var stateInfo = ParseExtraStateStaticInfo(skillMaster, node["persistentState"]);
			var persistentState = ParseParsistentState(skillMaster, node["persistentState"], stateInfo);
			var categories = ParseCategoryTags(skillMaster, node["categoryTags"]);
			var effect = ParseEffectSetting(skillMaster, node["extraEffect"]);
			// Defaults when absent: accuracy 1, priority NaN, category Negative (also for an
			// unrecognized name), isdelay false.
			var accuracy = JSONNodeExtensions.AsFloat(node["accuracy"], 1);
			var triggerPriority = JSONNodeExtensions.AsDouble(node["priority"], double.NaN);
			var category = node["category"].ValueAsEnum(Category.Negative);
			var isdelay = JSONNodeExtensions.AsBool(node["isdelay"], false);

			var ret = new SkillEffectSet(
				new EffectSetID(node["id"].AsInt),
				skillMaster,
				category,
				categories,
				effect,
				behaviours,
				accuracy,
				triggerPriority,
				isdelay,
				selector,
				persistentState,
				useConditions
			);
			// Registration needs InstanceID, which exists only once the set has been constructed.
			if (stateInfo != null)
			{
				ExtraStateDictionary.Register(ret.InstanceID, stateInfo);
			}

			return ret;
		}

		private IEnumerable<string> ParseCategoryTags(SkillMaster skillMaster, JSONNode node)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			var value = node.Value;
			var ret = value.Split(new string[] {TAG_SEPARATOR}, System.StringSplitOptions.RemoveEmptyEntries);
			return ret;
		}

		private TargetSelector ParseTargetSelector(SkillMaster skillMaster, JSONNode node)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			return new TargetSelectorParser().Parse(skillMaster, node);
		}

		private ExtraStateStaticInfo ParseExtraStateStaticInfo(SkillMaster skillMaster, JSONNode node)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			var statusInfoNode = node["statusInfo"];
			// A persistentState without statusInfo still builds a persistent state, with null
			// info.
			if (statusInfoNode == null || statusInfoNode.IsNullOrEmpty())
			{
				return null;
			}

			return new ExtraStateStaticInfoParser().Parse(skillMaster, statusInfoNode);
		}

		private ActivateEffectSetting ParseEffectSetting(SkillMaster skillMaster, JSONNode node)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			return new ActivateEffectSettingParser().Parse(node);
		}

		private MasterPersistentState ParseParsistentState(SkillMaster skillMaster, JSONNode node,
			ExtraStateStaticInfo stateInfo)
		{
			if (node.IsNullOrEmpty())
			{
				return null;
			}

			return new PersitentStateParser().Parse(skillMaster, node, stateInfo);
		}

		private ISkillBehaviour[] ParseSkillBehaviours(SkillMaster skillMaster, JSONNode node)
		{
			// Missing behaviours give an empty array rather than null.
			return ParseUtil.ParseWithTypeArray(skillMaster, node, ParseSkillBehaviour);
		}

		private SkillBehaviour ParseSkillBehaviour(SkillMaster master, JSONNode node)
		{
			return new SkillBehaviourParser().Parse(master, node);
		}
	}
}
