/*
 * Tracks which hit entries of one battle unit have been played. Each HitData is wrapped in a
 * ConsumableHitData that carries a Consumed flag, and the list keeps a weak reference to the unit
 * looked up by ID. Callers take main hits one at a time through ConsumeOneByAnimationKey, which
 * runs a callback on the entry and then flags it. IsEmpty and GetRemainsAll read those flags, and
 * GetDumpText renders the unit label and every entry with its flag for logging.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Assets.BattleStage.Scripts.Utils;
using Assets.Program.Scripts.Utils;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public class ConsumableHitDataList
        : IEnumerable<ConsumableHitData>
    {
        /// <summary>
        /// Public and mutable: an entry flagged here or through its Consumed field directly is seen
        /// by every query below.
        /// </summary>
        public List<ConsumableHitData> Values;

        private WeakReference<Controller.BattleUnit> _target;

        public ConsumableHitDataList(Models.UnitID unitId, List<HitData> values)
        {
            // Each HitData is copied into a fresh ConsumableHitData, so all flags start false and
            // the source list is left untouched.
            Values = values.Select(v => new ConsumableHitData(v)).ToList();
            _target = new WeakReference<Controller.BattleUnit>(Controller.BattleUnit.FindByID(unitId));
        }

        public ConsumableHitDataList(Models.UnitID unitId, IEnumerable<ConsumableHitData> values)
        {
            // ToList copies references only, so consuming an entry here also flags it in any other
            // list that holds the same instances.
            Values = values.ToList();
            _target = new WeakReference<Controller.BattleUnit>(Controller.BattleUnit.FindByID(unitId));
        }

        public Controller.BattleUnit Target => _target.GetTarget();

        /// <summary>
        /// すべて消費済みかどうか
        /// </summary>
        public bool IsEmpty => Values.All(v => v.Consumed);

        /// <summary>
        /// 残ってるデータを取得
        /// </summary>
        public IEnumerable<ConsumableHitData> GetRemainsAll() => Values.Where(x => !x.Consumed);

        /// <summary>
        /// Picks the first unconsumed TemporalMain entry in list order and returns false without
        /// calling the action when none is left. Entries of other types are never consumed here, so
        /// they can keep IsEmpty false.
        /// </summary>
        public bool ConsumeOneByAnimationKey(Action<ConsumableHitData> action)
        {
            var root = Values
                .FirstOrDefault(x => !x.Consumed && x.HitDataType == HitDataType.TemporalMain);
            if (root == null)
                return false;

            action?.Invoke(root);
            // The flag is set after the callback, so inside the action the entry still counts as
            // remaining for GetRemainsAll and IsEmpty.
            root.Consumed = true;

            return true;
        }

        public IEnumerator<ConsumableHitData> GetEnumerator() => ((IEnumerable<ConsumableHitData>) Values).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => Values.GetEnumerator();

        [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD")]
        public void LogDump(string message = null)
        {
        }

        public string GetDumpText(string message = null)
        {
            var sb = new StringBuilder();

            sb.Append("◆ ConsumableHitDataList");
            // Target may be null, so the unit label is added only when it resolves.
            if (Target != null)
            {
                var character = Target.Character;
                sb.AppendFormat(" {0}[{1}]",
                    BattleLogger.GetUnitLabel(character), character.MasterData.Name);
            }
            sb.AppendLine();

            if (!message.IsNullOrEmpty())
            {
                sb.AppendLine(message);
                sb.AppendLine("--------");
            }

            sb.Append("ヒットデータ:");

            using (var child = new IndentedStringBuilder(sb))
            {
                Values.Foreach((x, i) =>
                {
                    // The index is zero-padded to three digits, so the eighth entry prints as 007.
                    var text = $"{i:D3}. {x}";
                    child.Builder.AppendLine(text);
                });
            }
            return sb.ToString();
        }
    }

    public class ConsumableHitData : HitData
    {
        /// <summary>
        /// 消費されたかどうか
        /// </summary>
        public bool Consumed;

        /// <summary>
        /// Copies the four fields that the base constructor does not take; Consumed starts false.
        /// </summary>
        public ConsumableHitData(HitData source)
            : base(source.Quantity, source.AdvantageType, source.HitDataType, source.HitTextType)
        {
            OAGaugeValue = source.OAGaugeValue;
            TargetHPRate = source.TargetHPRate;
            PlayerTotalHPRatio = source.PlayerTotalHPRatio;
            EnemyTotalHPRatio = source.EnemyTotalHPRatio;
        }

        public override string ToString() => base.ToString() + (Consumed ? "[済]" : "(未)");
    }
}
