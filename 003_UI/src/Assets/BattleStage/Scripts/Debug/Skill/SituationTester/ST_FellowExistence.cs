/*
 * Editor-side prototype for a situation check that compares a count of units against a threshold,
 * counting only living units or only incapacitated ones. GetSerializeParameters gathers the
 * inspector fields under fixed keys, and RuntimeType names Situation_FellowExistence as the type
 * those parameters are meant for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Domain.Models.SituationTester;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace Assets.BattleStage.Scripts.Debug.Skill.SituationTester
{
	/// <summary>
	/// ST_FellowExistence
	/// </summary>
	[Serializable]
	public class ST_FellowExistence : PrototypeSituationTester
	{
		/// <summary>
		/// The slider limits edits to 1–5, but the field starts at 0 until a value is set.
		/// </summary>
		[Show, Serialize, iSlider(1, 5), Comment("比較人数"), Customizable]
		int _count = 0;

		[Show, Serialize, Popup("以上", "以下"), Comment("比較する条件")]
		string _condition;

		[Show, Serialize]
		readonly TypeDescription Description = new TypeDescription("生死判定でフィルタリング");

		/// <summary>
		/// On counts only living units and Off only incapacitated ones; the value is serialized
		/// under "exist".
		/// </summary>
		[Show, Serialize, Comment("生存者のみを選択するならOn/戦闘不能のみならOff")]
		bool _exist = true;

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(Situation_FellowExistence); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			// The keys are the only link between these fields and the serialized output, so
			// renaming a key changes what is written; _condition goes out as the selected popup
			// label string.
			return new Dictionary<string, object>
			{
				{ "count",		_count },
				{ "condition",	_condition },
				{ "exist",		_exist },
			};
		}
	}
}
