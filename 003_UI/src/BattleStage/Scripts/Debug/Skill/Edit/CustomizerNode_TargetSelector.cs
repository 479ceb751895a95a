using System;
using System.Collections.Generic;
using System.Linq;
using Script.Debug.Skills.Prototypes;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
	/// <summary>
	/// シーン上に設置した<see cref="PrototypeTargetSelector"/>に対する編集ノード
	/// </summary>
	[Serializable]
	public class CustomizerNode_TargetSelector : CustomizerTreeNode
	{
		/// <summary>
		/// <see cref="PrototypeTargetSource"/>のキー
		/// </summary>
		const string KEY_SOURCE = "Source/";

		/// <summary>
		/// <see cref="PrototypeTargetFilter"/>のキーのフォーマット
		/// </summary>
		const string KEY_FILTERS_FORMAT = "Filters.{0}/";

		/// <summary>
		/// <see cref="PrototypeTargetSelector"/>の説明
		/// </summary>
		[Serialize]
		string _dsecription;

		public override string Caption
		{
			get
			{
				return "TargetSelector:対象選択";
			}
		}
		public override string Description
		{
			get
			{
				return _dsecription;
			}
		}

		/// <summary>
		/// 子ノードを更新
		/// </summary>
		public void UpdateChildren(PrototypeTargetSelector selector)
		{
			// Cleared before the null check so a node updated with no selector shows no stale
			// description from an earlier update.
			_dsecription = null;

			if (selector == null) return;

			//説明
			_dsecription = selector.Description.RichText;

			//受け入れソース
			UpdateTargetSource(selector);

			//リストアイテム
			var keysCount = new Dictionary<string, int>();
			selector._filters.Foreach(filter => UpdateTargetFilter(filter, keysCount));
		}

		/// <summary>
		/// ターゲットソースに、コスチマイズ可能ノードを設置
		/// </summary>
		private void UpdateTargetSource(PrototypeTargetSelector selector)
		{
			// A missing source adds no entry, so the old one keeps a stale counter and is dropped
			// by the next cleanup.
			if (selector._source == null) return;
			SetWithoutOverride(KEY_SOURCE, selector._source);
		}

		/// <summary>
		/// ターゲットフィルターに、コスチマイズ可能ノードを設置
		/// </summary>
		private void UpdateTargetFilter(PrototypeTargetFilter filter, Dictionary<string, int> keysCountMap)
		{
			if (filter == null) return;
			string key = GenerateKeyFor(filter, keysCountMap);
			SetWithoutOverride(key, filter);
		}

		/// <summary>
		/// ターゲットフィルターに対応したキーを生成
		/// </summary>
		private string GenerateKeyFor(PrototypeTargetFilter filter, Dictionary<string, int> keysCountMap)
		{
			// Keys use the filter's type name; a second filter of the same type gets key+"1", a
			// third key+"2", so each keeps its own customization entry.
			string keyBase = String.Format(KEY_FILTERS_FORMAT, filter.GetType().Name);
			int keyCount = 0;
			keysCountMap.TryGetValue(keyBase, out keyCount);
			keysCountMap[keyBase] = keyCount + 1;
			return (keyCount == 0) ? keyBase : keyBase + keyCount;
		}

		/// <summary>
		/// カスタマイズを適用したTargetSourceを返す
		/// </summary>
		public PrototypeTargetSource ApplyCustomize(PrototypeTargetSource source)
		{
			return ApplyCustomize(KEY_SOURCE, source);
		}

		/// <summary>
		/// カスタマイズを適用したTargetFilterのコレクションを返す
		/// </summary>
		public IEnumerable<PrototypeTargetFilter> ApplyCustomize(PrototypeTargetFilter[] filters)
		{
			// Deferred LINQ: each filter is looked up when enumerated, not when this method
			// returns; its key is fixed here, so a second enumeration finds the same entries.
			var keysCount = new Dictionary<string, int>();
			var keys = filters.Select(x => GenerateKeyFor(x, keysCount)).ToArray();
			return filters.Select((x, index) => ApplyCustomize(keys[index], x));
		}
	}
}
