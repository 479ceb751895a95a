/*
 * Editor-side prototype for a situation that compares a party's total remaining-HP ratio against a
 * threshold. A flag chooses whether the opponent's party or the own party is measured.
 * GetSerializeParameters writes that flag under "party" with the ratio and comparison label, and
 * RuntimeType names Situation_PartyHPRatio.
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
	/// ST_FellowPartyHPRatio
	/// <para>味方パーティーのHPの残り率が指定の条件を満たすとき</para>
	/// </summary>
	[Serializable]
	public class ST_PartyHPRatio : PrototypeSituationTester
	{
		/// <summary>
		/// A fraction from 0 to 1 of the party's total HP, for example 0.5 for half.
		/// </summary>
		[Show, Serialize, fSlider(0f, 1f), Comment("パーティーのTotalHP残り率"), Customizable]
		float _ratio = 0f;

		[Show, Serialize, Popup("以上", "以下", "未満", "より多い"), Comment("比較する条件")]
		string _condition;

		/// <summary>
		/// Sent under the key "party": true selects the opponent side, false the own side.
		/// </summary>
		[Show, Serialize, Comment("相手パーティならOn/仲間パーティーならOff")]
		bool _isOpponentParty = false;

		[Show, Serialize]
		readonly TypeDescription Description = new TypeDescription("パーティーのTotalHP残り率が指定された条件を満たす時");

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(Situation_PartyHPRatio); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			return new Dictionary<string, object>
			{
				{ "ratio",		_ratio },
				{ "condition",	_condition },
				{ "party",		_isOpponentParty },
			};
		}
	}
}
