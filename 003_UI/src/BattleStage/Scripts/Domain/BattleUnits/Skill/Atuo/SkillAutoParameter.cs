/*
 * Describes one auto-skill condition as data: which units to inspect, which stat to read, the
 * comparison operator and the threshold. Serialized private fields back the properties, so the
 * Unity inspector can edit them while code sets them only in the constructor. Clone copies the
 * object and replaces the shared threshold reference with Value.Clone(). ToSituationTester wraps
 * this instance in an AutoParameterSituationTester, and ToPickupCondition pairs that tester with a
 * priority in a SkillEvaluator.
 */
using System;
using UnityEngine;
using BattleStage.Scripts.Domain.Models.SituationTester;
using BattleStage.Scripts.Domain.BattleUnits.Skill.Auto;
using BattleStage.Scripts.Domain.Models.Skill;

namespace BattleStage.Scripts.Domain.BattleUnits.Skill.Atuo
{
    /// <summary>
    /// 自動オラクルの設定条件
    /// </summary>
    [Serializable]
    public class SkillAutoParameter
    {
        /// <summary>
        /// 奥戦士選択条件：対象者
        /// </summary>
        [SerializeField, Header("比較対象者")]
        private SkillSelectConditionUnitType _skillSelectConditionUnitType;

        /// <summary>
        /// 奥戦士選択条件：効果値
        /// </summary>
        [SerializeField, Header("比較する要素")]
        private SkillSelectConditionStatus _skillSelectConditionStatus;

        /// <summary>
        /// 奥戦士選択条件：条件式
        /// </summary>
        [SerializeField, Header("比較条件式")]
        private Comparison _comparison;

        /// <summary>
        /// 奥戦士選択条件：比較値
        /// </summary>
        [SerializeField, Header("比較する値")]
        private SerializableDecimal _value;
        
        public SkillAutoParameter(SkillSelectConditionUnitType unitType,
            SkillSelectConditionStatus conditionStatus,
            Comparison comparison,
            decimal value)
        {
            this.SkillSelectConditionUnitType = unitType;
            this.SkillSelectConditionStatus = conditionStatus;
            this.Comparison = comparison;
            // The threshold object is created with 0 and then overwritten, so Value ends up
            // holding the decimal passed in.
            this.Value = new SerializableDecimal(0);
            this.Value.value = value;
        }

        /// <summary>
        /// 奥戦士選択条件：対象者
        /// </summary>
        public SkillSelectConditionUnitType SkillSelectConditionUnitType
        {
            get => _skillSelectConditionUnitType;
            private set => _skillSelectConditionUnitType = value;
        }

        /// <summary>
        /// 奥戦士選択条件：効果値
        /// </summary>
        public SkillSelectConditionStatus SkillSelectConditionStatus
        {
            get => _skillSelectConditionStatus;
            private set => _skillSelectConditionStatus = value;
        }

        /// <summary>
        /// 奥戦士選択条件：条件式
        /// </summary>
        public Comparison Comparison
        {
            get => _comparison;
            private set => _comparison = value;
        }

        /// <summary>
        /// 奥戦士選択条件：比較値
        /// </summary>
        public SerializableDecimal Value
        {
            get => _value;
            private set => _value = value;
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public SkillAutoParameter Clone()
        {
            // MemberwiseClone copies the enum fields by value but leaves the clone pointing at the
            // same SerializableDecimal, which the next line replaces.
            var clone = base.MemberwiseClone() as SkillAutoParameter;
            clone.Value = Value.Clone();

            return clone;
        }

        public ISituationTester ToSituationTester()
        {
            // Each call makes a new tester that keeps a reference to this parameter object, not a
            // snapshot of its values.
            return new AutoParameterSituationTester(this);
        }

        public SkillEvaluator ToPickupCondition(SkillPriority priority)
        {
            return new SkillEvaluator(priority, ToSituationTester());
        }
    }
}
