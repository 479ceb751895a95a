/*
 * Editor-side prototype for a situation that compares a remaining-HP ratio against a threshold,
 * for the unit itself or including allies. GetSerializeParameters packs the ratio, the comparison
 * label and the self-only flag, and RuntimeType names Situation_FellowUnitHPRatio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BattleStage.Scripts.Debug;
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
	/// ST_FellowUnitHPRatio
	/// </summary>
	[Serializable]
	public class ST_FellowUnitHPRatio : PrototypeSituationTester
	{
		/// <summary>
		/// A fraction from 0 to 1, not a percentage: 0.3 means 30% of HP left.
		/// </summary>
		[Show, Serialize, fSlider(0f, 1f), Comment("残HP率"), Customizable]
		float _ratio = 0f;

		/// <summary>
		/// One of four comparison labels (at least, at most, less than, more than), serialized as
		/// the label string itself.
		/// </summary>
		[Show, Serialize, Popup("以上", "以下", "未満", "より多い"), Comment("比較する条件")]
		string _condition;

		[Show, Serialize, Comment("自分のみならOn／味方含むならOff")]
		bool _isMySeft = false;

		[Show, Serialize]
		readonly TypeDescription Description = new TypeDescription("対象の残HP率が指定条件に合う場合");

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(Situation_FellowUnitHPRatio); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			return new Dictionary<string, object>
			{
				{ "ratio",		_ratio },
				{ "condition",	_condition },
				{ "myseft",		_isMySeft },
			};
		}
	}
}
