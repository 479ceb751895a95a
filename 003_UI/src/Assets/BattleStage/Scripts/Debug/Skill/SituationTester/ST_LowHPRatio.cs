/*
 * Editor-side prototype for a situation keyed only on a remaining-HP ratio, with no comparison
 * choice of its own. Its single slider value is serialized under "ratio", and RuntimeType names
 * Situation_LowHPRatio.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using BattleStage.Scripts.Debug.Skill.Values;
using BattleStage.Scripts.Domain.Models.SituationTester;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace Assets.BattleStage.Scripts.Debug.Skill.SituationTester
{
	/// <summary>
	/// ST_LowHRRatio　残HP率が指定以下なら
	/// </summary>
	[Serializable]
	public class ST_LowHPRatio : PrototypeSituationTester
	{
		/// <summary>
		/// Ratio between 0 and 1; 0.25 stands for a quarter of HP remaining.
		/// </summary>
		[Show, Serialize, fSlider(0f, 1f), Comment("残HP率"), Customizable]
		float _ratio = 0f;

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(Situation_LowHPRatio); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			return new Dictionary<string, object>
			{
				{ "ratio",		_ratio },
			};
		}
	}
}
