/*
 * Editor-side prototype for a situation that filters on categories of the lasting effects on the
 * unit itself or on every ally. GetSerializeParameters flattens the chosen categories into one
 * pipe-separated string and sends it with the self-only flag. RuntimeType names
 * Situation_FellowStateCategory as the target type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Domain.Models.SituationTester;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace Assets.BattleStage.Scripts.Debug.Skill.SituationTester
{
	/// <summary>
	/// ユニットの継続効果のカテゴリ状態フィルタリング
	/// </summary>
	[Serializable]
	public class ST_FellowStateCategory : PrototypeSituationTester
	{
		/// <summary>
		/// Serialized under the key "myseft"; On restricts the check to the unit itself, Off
		/// includes allies.
		/// </summary>
		[Show, Serialize, Comment("自分のみならOn／味方含むならOff")]
		bool _isMySeft = false;

		[Show, Serialize]
		readonly TypeDescription Description = new TypeDescription("自身または全ての味方に継続効果がかかったときに呼び出されます");

		[Show, Serialize, Comment("フィルタリングするカテゴリ"), PerItem, Popup("PickTags"), Display((Seq)8)]
		List<string> _categories = new List<string>();

		string[] PickTags()
		{
			return new string[] { };
		}

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(Situation_FellowStateCategory); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			var sep = new string('|', 1);

			// Joins the list with the one-character separator built above, so categories "A" and
			// "B" become "A|B"; a '|' inside a category name could not be told apart from the
			// separator.
			var categories = _categories.Select(x => x).JoinString(sep);

			return new Dictionary<string, object>
			{
				{ "myseft",		_isMySeft },
				{ "categories",	categories },
			};
		}
	}
}
