/*
 * Applies skill effects to units and records their outcome. Damage, heal and revive routines ask
 * the CharacterUnit to apply the change, then store HitData in the SkillProcessData under the
 * target's unit ID according to whether the change succeeded. Hit types come from a miss test
 * followed by critical and block lotteries and are written into the HitTypeMap of the current
 * turn's skill situation. Heal amounts pass through a replaceable multiplier hook that OnDestroy
 * resets to the default of 1. Temporal damage also feeds the oracle assist gauges of both the
 * attacking and the damaged party.
 */
using System;
using BattleStage.Scripts.Hookable;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models
{
    /// <summary>
    /// スキルのエフェクト発動の際にドメインレイヤーの実態を伴うロジックを呼び出すファサード。
    /// </summary>
    public static class BattleFacade
    {
        #region Damage

        public static void GiveTemporalDamage(
            SkillProcessData processData, CharacterUnit target, ISkillBehaviour behaviour, params HitData[] damage)
        {
            // Uses the turn's current operator as the attacker.
            GiveTemporalDamage(processData, target, behaviour, TurnSituation.CurrentOperator, damage);
        }

        public static void GiveTemporalDamage(SkillProcessData processData, CharacterUnit target, ISkillBehaviour behaviour, CharacterUnit operatorUnit, params HitData[] damages)
        {
            // A null operator also falls back to the turn's current operator.
            if (operatorUnit == null)
            {
                operatorUnit = TurnSituation.CurrentOperator;
            }

            // All hits are summed as floats and applied in one Damage call truncated to int; for
            // hits of 120.6 and 80.7 the unit takes 201.
            float totalDamage = damages.Sum(v => (float)v);
            // HP is captured before the damage so the per-hit HP rates can be computed from the
            // pre-hit value.
            float beforeHitTargetCurrentHPValue = target.Status.HP;

            // A unit that no longer exists takes no damage and gets no recorded hit.
            if (!target.Exists)
            {
                //APP LAYERで死ぬことがある場合をロジックに反映させる
                return;
            }

            var dead = !target.Damage(behaviour, (int)totalDamage);
            // When Damage returns false, a single zero-value TemporalMain hit of Normal type is
            // recorded in place of the real hits, and no oracle assist gauge is added.
            if (dead)
            {
                // （シフト）でない（＝ダメージが0）にも関わらず0ダメージを注入する
                processData.AddEffectValue(target.UnitID,
new HitData(0, HitDataType.TemporalMain, HitType.Normal)
    .CloneWithHPRate(target));
                return;
            }

            // Otherwise each hit, once HP rates are attached, adds to the attacker's party gauge
            // as attack and to the target's party gauge as damage. It then records the player
            // party's gauge value after that hit.
            damages
            .CloneWithHPRate(target, beforeHitTargetCurrentHPValue, totalDamage)
            .Foreach(damage =>
            {
                operatorUnit
                .MyPartyController()
                .OracleAssistAddWithAttack((float)damage);

                target
                .MyPartyController()
                .OracleAssistAddWithDamage((float)damage);

                damage.OAGaugeValue = ModelRoot.Instance.PlayerParty.OracleAssistSlot.Gauge.Value;

                processData.AddEffectValue(target.UnitID, damage);
            });
        }

        public static void GivePersistentDamage(
            SkillProcessData processData, CharacterUnit target, ISkillBehaviour behaviour, HitData damage)
        {
            // Nothing is recorded when Damage returns false, and unlike temporal damage this path
            // touches no oracle assist gauge.
            if (!target.Damage(behaviour, (int)damage))
            {
                return;
            }

            processData.AddEffectValue(target.UnitID, damage.CloneWithHPRate(target));
        }


        #endregion Damage

        #region Heal

        /// <summary>
        /// Hook that Heal consults for a per-target multiplier; it returns 1 until replaced.
        /// </summary>
        public static Hookable<SkillProcessData, CharacterUnit, float> HealMultiplier = 
            new Hookable<SkillProcessData, CharacterUnit, float>( (data,unit) => 1f );
        public static void Heal(
    SkillProcessData processData, CharacterUnit target, ISkillBehaviour behaviour, HitData healValue)
        {
            var multiplier = HealMultiplier.Invoke(processData, target);

            // Example: 100 healing with a multiplier of 1.5 gives 150, and the int conversion
            // drops any fraction.
            var calced = healValue * multiplier;

			if (!target.Heal(behaviour, (int)calced))
            {
                return;
            }
            processData.AddEffectValue(target.UnitID, calced.CloneWithHPRate(target));
            // The hit type becomes Heal only for main targets of the active skill; see
            // SetHitTypeIfNeseccaly.
            SetHitTypeIfNeseccaly(target.UnitID, HitType.Heal, processData);
        }

        #endregion

        #region OracleAssist

        public static void GiveOracleAssistDamage(
            SkillProcessData processData, CharacterUnit target, ISkillBehaviour behaviour, HitData damage)
        {
            // Same flow as GivePersistentDamage: no gauge change, and a record only when Damage
            // succeeds.
            if (!target.Damage(behaviour, (int)damage))
            {
                return;
            }

            processData.AddEffectValue(target.UnitID, damage.CloneWithHPRate(target));
        }

        #endregion OracleAssist

        #region Hit Type


        public static HitType DetermineHitType(SkillProcessData processData, CharacterUnit operatorUnit, CharacterUnit targetUnit)
        {
            // A failed attack test skips the lottery and stores Miss.
            var missed = BattleFormulas.Instance.TestNormalAttackFailed(processData, operatorUnit, targetUnit);
            if (missed)
            {
                SetHitType(targetUnit.UnitID, HitType.Miss);
                return HitType.Miss;
            }

            // 抽選
            var type = DetermineHitTypeCore(operatorUnit, targetUnit);
            SetHitType(targetUnit.UnitID, type);
            return type;
        }

        private static HitType DetermineHitTypeCore(CharacterUnit operatorUnit, CharacterUnit targetUnit)
        {
            var status = operatorUnit.Status;
            // Critical chance and multiplier come from the attacker, and block chance comes from
            // the target as a ratio.
            var skillLottery = new BattleLottery.CriticalLottery(
                (float)status.CriticalAttackRate,
                (float)status.CriticalDamageMultipleRate);

            var blocked = new BattleLottery.BlockLottery(
                (float)targetUnit.Status.BlockRate,
                QuantityTypeSpec.RATIO);

            // Critical and block cancel each other: if both occur or neither does the hit is
            // Normal, so only one occurring alone decides the type.
            bool bothOrNeither = skillLottery.IsOccurred == blocked.IsOccurred;

            //どれも起こらないか、どちらも起こるならノーマルなヒットタイプを渡す
            if(bothOrNeither){
				return HitType.Normal;
			}
			if (skillLottery.IsOccurred)
			{
				return HitType.Critical;
			}
			if (blocked.IsOccurred)
			{
				return HitType.Block;
			}

			return HitType.Normal;
        }

        static void SetHitType(UnitID unitId, HitType hitType)
        {
            // Unlike SetHitTypeIfNeseccaly, this does no null check on the current turn or skill
            // situation.
            var situation = TurnSituation.Current.CurrentSkillSitutation;
            situation.HitTypeMap.Set(unitId, hitType, false);
        }

        #endregion HitType

        #region Revive

        public static void Revive(SkillProcessData processData, CharacterUnit target, ISkillBehaviour behaviour)
        {
            // Revive is requested with a value of 0 and records no HitData; success only updates
            // the hit type.
            if (!target.Revive(behaviour, 0))
            {
                return;
            }

            SetHitTypeIfNeseccaly(target.UnitID, HitType.Resurrection, processData);
        }
        
        #endregion Revive

        #region DeallocateInBattle
        public static void OnDestroy ()
        {
            // Restores the default multiplier so a hook installed during one battle does not carry
            // into the next.
            HealMultiplier =
                new Hookable<SkillProcessData, CharacterUnit, float>((data,unit) => 1f);
        }
        #endregion 

        #region private

        /// <summary>
        /// HitTypeをワークアラウンドだが一律変更するメソッド。
        /// </summary>
        static void SetHitTypeIfNeseccaly(
            UnitID unitId, HitType hitType, SkillProcessData processData)
        {
            // Each guard below returns without change: no current turn or situation, process data
            // without a skill master, a skill other than the active one, or a unit outside the
            // main targets.
            if (TurnSituation.Current == null ||
                TurnSituation.Current.CurrentSkillSitutation == null)
            {
                return;
            }

            if (processData.SkillMaster == null)
            {
                //codeskillなど。
                return;
            }

            var situation = TurnSituation.Current.CurrentSkillSitutation;
            if (situation.ActiveSkill.Skill.ID != processData.SkillMaster.ID)
            {
                //通常攻撃（＝トラップ判定など）由来の場合は矯正しない
                return;
            }

            var isMainTarget = situation.MainTargets.Any(x => x.UnitID == unitId);
            if (!isMainTarget)
            {
                return;
            }

            situation.HitTypeMap.Set(unitId, hitType, false);
        }
        #endregion private 
    }
}
