/*
 * Root of the skill customization tree, rebuilt from a skill and later used to write its parts to
 * JSON. UpdateTree raises the generation counter, refreshes the target-selector node and one node
 * per effect set, then prunes whatever that pass did not reach. Effect-set nodes are keyed by
 * GUID, with a numeric suffix for repeats. The JSON methods rebuild the same keys so each part
 * finds the node that holds its customizations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using Script.Debug.Skills.Prototypes;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
	/// <summary>
	/// スキルカスタマイズエディター画面で生成するツリーのルートノード
	/// </summary>
	[Serializable]
	public class SkillCustomizerTree : CustomizerTreeNode
	{
		/// <summary>
		/// <see cref="PrototypeTargetSelector"/>に対応したキー
		/// </summary>
		public const string KEY_TARGET_SELECTOR = "TargetSelector/";

		/// <summary>
		/// <see cref="PrototypeEffectSet"/>に対応したキーのフォーマット
		/// </summary>
		public const string KEY_EFFECTSET_FORMAT = "EffectSet.{0:D3}/";

		#region Status
		/// <summary>
		/// 項目の名称
		/// </summary>
		public override string Caption { get { return "カスタマイズ変数"; } }

		/// <summary>
		/// 項目の説明
		/// </summary>
		public override string Description { get { return "リンクしたプレハブの値を、このスキルにだけ適用する値で上書きできます"; } }
		#endregion
		#region Generate
		/// <summary>
		/// ツリーを更新する
		/// </summary>
		public void UpdateTree(PrototypeAutoSkill skill)
		{
			// Must come first: nodes reached below are stamped with this new value, and
			// RemoveInvalidChildren then treats every lower stamp as stale.
			IncrementUpdateCounter();//更新処理開始

			UpdateTargetSelector(skill);
			UpdateEffectSets(skill);

			RemoveInvalidChildren();//対象選択フィルター・エフェクトセット削除対応
		}

		/// <summary>
		/// 選択対象の項目を更新または生成します
		/// </summary>
		private void UpdateTargetSelector(PrototypeAutoSkill skill)
		{
			// With no selector the node is not stamped, so the prune at the end of UpdateTree
			// removes it together with its customizations.
			if (skill.TargetSelector == null) return;

			var node = GetOrCreate<CustomizerNode_TargetSelector>(KEY_TARGET_SELECTOR);
			node.UpdateChildren(skill.TargetSelector);
		}

		/// <summary>
		/// エフェクトセットのGUIDから、重複しないキーとエフェクトセットの対応表を生成します
		/// </summary>
		private Dictionary<string, PrototypeEffectSet> CreateKeyMap(IEnumerable<PrototypeEffectSet> effectSets)
		{
			Dictionary<string, int> guidCount = new Dictionary<string, int>();

			return effectSets.ToDictionary(
				effectSet =>
				{
					string key = effectSet.GUID;
					int count = 0;
					guidCount.TryGetValue(key, out count);
					// Example: three effect sets sharing GUID "g" get the keys "g", "g1" and "g2";
					// a unique GUID stays unchanged.
					string new_key = count == 0 ? key : key + count.ToString();
					guidCount[key] = ++count;
					return new_key;
				},
				effectSet => effectSet);
		}

		/// <summary>
		/// <see cref="PrototypeEffectSet"/>から生成した子ノードを追加 or 更新
		/// </summary>
		private void UpdateEffectSets(PrototypeAutoSkill skill)
		{
			var map = CreateKeyMap(skill.GetEffectSets());

			// The index starts at 1 and follows the enumeration order of the map, one number per
			// effect set.
			int effectSetIndex = 1;
			map.Foreach(pair =>
			{
				string key = pair.Key;
				var node = GetOrCreate<CustomizerNode_EffectSet>(key);
				node.UpdateChildren(effectSetIndex++, pair.Value);
			});
		}
		#endregion
		#region Validate
		/// <summary>
		/// Jsonに書き出す
		/// </summary>
		public string JsonStringify(PrototypeTargetSelector selector, bool prettyPrint)
		{
			// Creates the node if it does not exist yet, stamped with the current counter, so
			// writing JSON can add to the tree.
			var node = GetOrCreate<CustomizerNode_TargetSelector>(KEY_TARGET_SELECTOR);
			return selector.ToJson(prettyPrint, node);
		}

		/// <summary>
		/// Jsonに書き出す
		/// </summary>
		public IEnumerable<string> JsonStringify(IEnumerable<PrototypeEffectSet> effectSets, bool prettyPrint)
		{
			// A null sequence yields an empty result instead of building a map.
			if (effectSets == null) return new string[0];

			var map = CreateKeyMap(effectSets);

			// Deferred: nodes are fetched or created only as the result is enumerated, and again
			// each time it is enumerated.
			return map.Select(
				pair =>
				{
					string key = pair.Key;
					var node = GetOrCreate<CustomizerNode_EffectSet>(key);
					return pair.Value.ToJson(prettyPrint, node);
				});
		}
		#endregion
	}
}
