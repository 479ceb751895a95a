/*
 * Carries the amount and display type of one hit, plus HP ratios taken for that moment.
 * HitDataExtensions.CloneWithHPRate spreads a sequence of hits over a target's HP change. It
 * derives a per-damage scale from the HP before and after the action, then gives each clone the
 * target and party HP ratios reached after the running damage so far. Outside PvE, the party-wide
 * ratios come from ModelRoot's player and enemy party totals; in PvE they stay 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using Program.Scripts.Extensions;
using UnityEngine;

namespace BattleStage.Scripts {
    public class HitData {
        public readonly HitDataType HitDataType;
        public readonly HitType HitTextType;
        public readonly float Quantity;
        public readonly DamageAdvantageType AdvantageType;
        public float TargetHPRate;
        public float PlayerTotalHPRatio;
        public float EnemyTotalHPRatio;
        /// <summary>
        /// NaN marks that no value has been set; every clone and the * operator carry it over.
        /// </summary>
        public float OAGaugeValue = float.NaN;

        public HitData(float quantity, DamageAdvantageType advantageType, HitDataType dataType, HitType hitTextType = HitType.Normal) {
            HitDataType = dataType;
            HitTextType = hitTextType;
            Quantity = quantity;
            AdvantageType = advantageType;
        }

        public HitData(float quantity, HitDataType dataType, HitType hitTextType = HitType.Normal) {
            Quantity = quantity;
            AdvantageType = DamageAdvantageType.Normal;
            HitTextType = hitTextType;
            HitDataType = dataType;
        }

        public HitData CloneWithHPRate(CharacterUnit unit) {
            // PvE clones get only the target's remaining HP rate; the party ratios stay 0.
            if (BattleController.Instance.Type == Program.Scripts.Domains.Battle.BattleType.PvE) {
                return new HitData(Quantity, AdvantageType, HitDataType, HitTextType) {
                    OAGaugeValue = OAGaugeValue,
                    TargetHPRate = unit.RemainHpRate
                };
            }

            return new HitData(Quantity, AdvantageType, HitDataType, HitTextType) {
                OAGaugeValue = OAGaugeValue,
                TargetHPRate = unit.RemainHpRate,
                PlayerTotalHPRatio = (float)ModelRoot.Instance.PlayerParty.TotalHP / (float)ModelRoot.Instance.PlayerParty.TotalMaxHP,
                EnemyTotalHPRatio = (float)ModelRoot.Instance.EnemyParty.TotalHP / (float)ModelRoot.Instance.EnemyParty.TotalMaxHP
            };
        }

        public HitData CloneWithHPRate(float hpRate, float playerPartyHPRatio, float enemyPartyHPRatio) {
            return new HitData(Quantity, AdvantageType, HitDataType, HitTextType) {
                OAGaugeValue = OAGaugeValue,
                TargetHPRate = hpRate,
                PlayerTotalHPRatio = playerPartyHPRatio,
                EnemyTotalHPRatio = enemyPartyHPRatio
            };
        }

        /// <summary>
        /// Rounds up, e.g. a Quantity of 12.1 becomes 13.
        /// </summary>
        public static explicit operator int(HitData data) {
            return Mathf.CeilToInt(data.Quantity);
        }

        public static implicit operator float(HitData data) {
            return data.Quantity;
        }

        /// <summary>
        /// Scales Quantity and keeps the types and OAGaugeValue; the HP ratios are not carried over
        /// and start at 0.
        /// </summary>
        public static HitData operator *(HitData data, float val) {
            return new HitData(data.Quantity * val, data.AdvantageType, data.HitDataType, data.HitTextType) {
                OAGaugeValue = data.OAGaugeValue
            };
        }

        public override string ToString() {
            // The advantage tag is picked from _typeDescriptions by the enum's integer value,
            // where index 0 adds no tag.
            return string.Format("{0} ({1}{2})", Quantity, _typeDescriptions[(int)AdvantageType], HitTextType.ToDisplayName());
        }

        private static readonly string[] _typeDescriptions = { string.Empty, "[有利]", "[不利]" };
    }

    public static class HitDataExtensions {
        public static IEnumerable<HitData> CloneWithHPRate(this IEnumerable<HitData> dataCollection, CharacterUnit target, float beforeHP, float totalDamage) {
            Func<float, float> playerPartyRatio;
            Func<float, float> enemyPartyRatio;
            if (BattleController.Instance.Type == Program.Scripts.Domains.Battle.BattleType.PvE) {
                return PVECloneWithHPRate(dataCollection, target, beforeHP, totalDamage);
            }

            float playerHP = ModelRoot.Instance.PlayerParty.TotalHP;
            float playerMaxHP = ModelRoot.Instance.PlayerParty.TotalMaxHP;
            float enemyHP = ModelRoot.Instance.EnemyParty.TotalHP;
            float enemyMaxHP = ModelRoot.Instance.EnemyParty.TotalMaxHP;
            float currentHP = target.Status.HP.Value;
            // hpDiff is negative when the target lost HP, so multiplier maps cumulative listed
            // damage onto the real HP change. Example: beforeHP 1000, current HP 700, and hits of
            // 100 and 200 with totalDamage 300 give multiplier -1, HP 900 after the first hit and
            // 700 after the second. A totalDamage of 0 makes this float division infinite or NaN.
            float hpDiff = currentHP - beforeHP;
            float multiplier = hpDiff / totalDamage;
            if (target.IsEnemy) {
                // baseHP rebuilds the party total from before this action by removing the target's
                // change, so this party's ratio moves hit by hit while the other party's ratio
                // stays fixed.
                float baseHP = enemyHP - hpDiff;
                float ratio = playerHP / playerMaxHP;
                playerPartyRatio = v => ratio;
                enemyPartyRatio = v => (v * multiplier + baseHP) / enemyMaxHP;
            } else {
                float baseHP = playerHP - hpDiff;
                float ratio = enemyHP / enemyMaxHP;
                playerPartyRatio = v => (v * multiplier + baseHP) / playerMaxHP;
                enemyPartyRatio = v => ratio;
            }

            ParameterBase maxHP = target.Status.MaxHP;
            Func<float, float> unitHpRatio = v => (v * multiplier + beforeHP) / (float)maxHP;
            float damage = 0f;
            // damage is a running total captured by the selector; ToList evaluates it once here,
            // in hit order.
            return dataCollection.Select(data => {
                damage += data.Quantity;
                return data.CloneWithHPRate(unitHpRatio(damage), playerPartyRatio(damage), enemyPartyRatio(damage));
            }).ToList();
        }

        private static IEnumerable<HitData> PVECloneWithHPRate(IEnumerable<HitData> dataCollection, CharacterUnit target, float beforeHP, float totalDamage) {
            float currentHP = target.Status.HP.Value;
            float hpDiff = currentHP - beforeHP;
            float multiplier = hpDiff / totalDamage;
            ParameterBase maxHP = target.Status.MaxHP;
            Func<float, float> unitHpRatio = v => (v * multiplier + beforeHP) / (float)maxHP;
            float damage = 0f;
            // Returned lazily, so the running total accumulates as the sequence is enumerated.
            return dataCollection.Select(data => {
                damage += data.Quantity;
                return data.CloneWithHPRate(unitHpRatio(damage), 0f, 0f);
            });
        }
    }
}
