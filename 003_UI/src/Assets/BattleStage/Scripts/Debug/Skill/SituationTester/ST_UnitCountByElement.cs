/*
 * Editor-side prototype for a situation that counts units of selected elements in one party and
 * compares the count with a threshold. GetSerializeParameters splits the element mask into single
 * flags and writes them as a pipe-separated list of names, next to the count, the comparison label
 * and the party flag. RuntimeType names Situation_UnitCountByElement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.SituationTester;
using Program.Scripts.Extensions;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace Assets.BattleStage.Scripts.Debug.Skill.SituationTester
{
	/// <summary>
	/// ST_UnitCountByElement
	/// <para>指定された属性のユニットの数が指定された数,以上/以下にあるとき</para>
	/// </summary>
	[Serializable]
	public class ST_UnitCountByElement : PrototypeSituationTester
	{
		[Show, Serialize, iSlider(1, 5), Comment("比較人数"), Customizable]
		int _count = 0;

		[Show, Serialize, Popup("以上", "以下"), Comment("比較する条件")]
		string _condition;

		[Show, Serialize, Comment("相手パーティならOn/仲間パーティーならOff")]
		bool _isOpponentParty = false;

		/// <summary>
		/// Edited as a mask, so several elements can be allowed at once.
		/// </summary>
		[Show, Serialize, Comment("許容する属性"), EnumMask, Customizable]
		E_Element _elements;

		[Show, Serialize]
		readonly TypeDescription Description = new TypeDescription("指定属性のユニットの数が条件を満たす時");

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(Situation_UnitCountByElement); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			var sep = new string('|', 1);

			// Each flag that SplitFlags yields is written by its enum name, so a mask of two
			// elements becomes "NameA|NameB" rather than one combined numeric value.
			var elements = _elements.SplitFlags<E_Element>().Select(x => x.ToString()).JoinString(sep);

			return new Dictionary<string, object>
			{
				{ "count",		_count },
				{ "condition",	_condition },
				{ "party",		_isOpponentParty },
				{ "elements",	elements },
			};
		}
	}
}
