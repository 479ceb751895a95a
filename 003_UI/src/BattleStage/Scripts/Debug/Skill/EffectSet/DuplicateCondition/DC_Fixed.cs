/*
 * Editor-side duplicate condition that always resolves the same way. Its one flag, serialized as
 * "keepPrevious", chooses between keeping the earlier effect and overwriting it, and RuntimeType
 * names DuplicateConditon_Fixed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using Vexe.Runtime.Types;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.DuplicateCondition
{
	/// <summary>
	/// スキル同士の重複条件。
	/// <para>常に指定側を効かせる</para>
	/// </summary>
	[Serializable]
	public class DC_Fixed : PrototypeDuplicateCondition
	{
		/// <summary>
		/// On keeps the earlier effect every time; Off always replaces it with the new one.
		/// </summary>
		[Show, Serialize, Comment("常に先行維持ならOn/常に上書きならOff")]
		bool _keepPrevious = false;

		[Show, Serialize]
		TypeDescription Description = new TypeDescription("常に上書きする／しない");

		[Hide, DontSerialize]
		public override Type RuntimeType { get { return typeof(DuplicateConditon_Fixed); } }

		protected override Dictionary<string, object> GetSerializeParameters()
		{
			return new Dictionary<string, object>
			{
				{ "keepPrevious",		_keepPrevious },
			};
		}
	}
}
