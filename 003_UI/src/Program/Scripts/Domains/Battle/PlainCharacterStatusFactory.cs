/*
 * Builds a battle-side plain status from a level and a stored character status by copying the flat
 * stats and scaling every percentage-style rate down to a fraction; nothing else is computed.
 */
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using UnityEngine;

namespace Program.Scripts.Domains.Battle
{
    public class PlainCharacterStatusFactory
    {
        /// <summary>
        /// LevelとCharacterStatusから、プレーンなステータスモデルを作る 
        /// NOTE: Equipmentは加味されていない
        /// </summary>
        public static BattleStage.Scripts.Domain.Models.Status.PlainCharacterStatus Make(int level, App.Models.CharacterStatus protoStatus)
        {
			// Flat stats are copied as stored; the level is only passed through, so no stat is
			// scaled by it here.
			var hp = protoStatus.hp;
			var atk = protoStatus.attack;
			var def = protoStatus.defence;
			var spd = protoStatus.agility;
			var hate = protoStatus.hate;
			// Each rate is divided by 100f, turning a percentage into a fraction, e.g. a stored 25
			// becomes 0.25.
			var deErr = protoStatus.debuffEffectiveRate / 100f;
			var deToler = protoStatus.debuffTolerant / 100f;
			var avoidRate = protoStatus.avoidRate / 100f;
			var guardRate = protoStatus.guardRate / 100f;
			var crDmgRate = protoStatus.criticalAttackDamageRate / 100f;
			var crRate = protoStatus.criticalRate / 100f;
			var addRate = protoStatus.additionalAttackRate / 100f;
			var unexpRate = protoStatus.unexpectedAttackRate / 100f;
			var counterRate = protoStatus.counterAttackRate / 100f;
			return new BattleStage.Scripts.Domain.Models.Status.PlainCharacterStatus(
				level, (int) hp, atk, def, spd, hate, deErr, deToler, avoidRate, guardRate, crRate, crDmgRate, addRate, unexpRate, counterRate);
		}
	}
}
