/*
 * Decides which unit, if any, counterattacks an active skill. It takes the main targets on the
 * opposite side that still exist and whose hit type caused damage, shuffles them, and returns the
 * first one whose counter-attack-rate lottery succeeds, or null.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.BattleUnit.Skill
{
	/// <summary>
	/// カウンター発動キャラを判定する
	/// </summary>
	public class CounterJudge
	{
		/// <summary>
		/// カウンター発動キャラクターがいなければnullを返す
		/// </summary>
		public CharacterUnit Judge(ActiveSkillSituation situation)
		{
			CharacterUnit operatorUnit = situation.Operator;

			// No counter is possible once the operator is gone or the situation has been
			// inactivated.
			if (!operatorUnit.Exists || situation.Inactivated) return null;

			bool isEnemyOperator = operatorUnit.IsEnemy;
			IEnumerable<CharacterUnit> counterUnits =
				situation.MainTargets.Where(unit => unit.IsEnemy != isEnemyOperator && unit.Exists)
					.Where(unit => situation.HitTypeMap.Get(unit.UnitID).CauseDamage())
					.ShuffleForModel();

			foreach (CharacterUnit unit in counterUnits)
			{
				bool counterResult = BattleHelper.ExecModelLottery(unit.Status.CounterAttackRate);
				if (counterResult) return unit;
			}

			return null;
		}
	}
}
