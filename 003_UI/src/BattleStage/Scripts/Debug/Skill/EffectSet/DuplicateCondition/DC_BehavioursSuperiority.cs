/*
 * Editor-side duplicate condition with no settings: it carries only a description and names
 * DuplicateConditon_BehavioursSuperiority as its runtime type, for cases where the stronger
 * behaviour effect applies and incomparable ones stack.
 */
using System;
using System.ComponentModel;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.DuplicateCondition
{
	/// <summary>
	/// スキル同士の重複条件。
	/// <para>振る舞い効果が優位な方を効かせるが、優劣がつけられない場合、重複させる</para>
	/// </summary>
	[Serializable]
	public class DC_BehavioursSuperiority : PrototypeDuplicateCondition
	{
		[Show, Serialize]
		TypeDescription Description = new TypeDescription("振る舞い効果が優位な方がかかる。比較できないと重複してかかる");

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(DuplicateConditon_BehavioursSuperiority); } }
	}
}
