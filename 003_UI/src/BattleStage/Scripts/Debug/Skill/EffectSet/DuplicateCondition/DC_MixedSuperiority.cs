/*
 * Editor-side duplicate condition that combines two other conditions, checked from top to bottom.
 * It holds a two-element array that defaults to the behaviour and end-condition comparisons,
 * exposes it read-only as _order and lets SwapOrder reverse it. GetSerializeParameters writes the
 * two condition objects themselves under "first" and "second", and RuntimeType names
 * DuplicateConditon_MixedSuperiority.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.DuplicateCondition
{
	/// <summary>
	/// スキル同士の重複条件。
	/// <para>２つの条件を組み合わせた判定を行う</para>
	/// </summary>
	[Serializable]
	public class DC_MixedSuperiority : PrototypeDuplicateCondition
	{
		[Show, Serialize]
		TypeDescription Description = new TypeDescription("効果量と継続量で判断して優位な方がかかる");

		[Hide, Serialize]
		PrototypeDuplicateCondition[] _conditions = new PrototypeDuplicateCondition[]
		{
			new DC_BehavioursSuperiority(),
			new DC_ExpirtorsSuperiority(),
		};

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(DuplicateConditon_MixedSuperiority); } }

		/// <summary>
		/// Returns the same array as _conditions, not a copy.
		/// </summary>
		[Show, Comment("上から順に判定")]
		[Display((Seq)132)]
		public PrototypeDuplicateCondition[] _order { get { return _conditions; } }

		[Show]
		public void SwapOrder()
		{
			// Reads only indexes 0 and 1, so the array must hold at least two conditions, and any
			// beyond the second are dropped; the new array replaces the field, so _order shows the
			// swap at once.
			_conditions = new[] { _conditions[1], _conditions[0] };
		}

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			return new Dictionary<string, object>
			{
				{ "first", _conditions[0] },
				{ "second", _conditions[1] },
			};
		}
	}
}
