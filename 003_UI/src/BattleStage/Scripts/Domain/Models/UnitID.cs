/*
 * Integer identifier used for battle units, with a shared Empty instance and a copy method.
 */
using BattleStage.Scripts.Domain.Models;
using Program.Scripts.Domains.Character;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models
{
	public class UnitID : IntIDValueObject
	{
		public static readonly UnitID Empty = new UnitID(UniRx.Unit.Default);

		private UnitID(UniRx.Unit unit)
			: base(0)
		{
		}

		public UnitID(int unitID)
			: base(unitID)
		{
		}

		/// <summary>
		/// Returns a new instance with the same Value, never this one.
		/// </summary>
		public UnitID Clone()
		{
			return new UnitID(Value);
		}
	}
}
