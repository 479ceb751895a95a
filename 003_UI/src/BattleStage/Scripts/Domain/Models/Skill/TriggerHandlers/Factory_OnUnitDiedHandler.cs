/*
 * Builds handlers for unit death events from JSON arguments. "targets" names which units, relative
 * to processor.Target, count, and "after" picks OnUnitDiedHandler when true and OnUnitDyingHandler
 * otherwise. The matching unit IDs are gathered once per handler, when NewHandler runs, and tested
 * by a UnitID lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Core;
using Program.Scripts.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnUnitDiedHandler : ISkillTriggerHandlerFactory
    {
        public const string JN_AFTER_TRIGGER = "after";
        public const string JN_TARGETS = "targets";
        public const char TARGET_SEPERATOR = '|';

        private bool _affterTrigger;
        private TargetType _targetType;

        public string DebugDescription => ToString();

        public void Initialize(SimpleJSON.JSONNode node)
        {
            var args = node["arguments"];
            _targetType = ParseTargets(args[JN_TARGETS].Value);
            _affterTrigger = args[JN_AFTER_TRIGGER].AsBool;
        }

        private TargetType ParseTargets(string joinedNames)
        {
            var targetTypes = EnumExtensions.SplitAndParse<TargetType>(joinedNames, TARGET_SEPERATOR).ToList();
            // As in the damage factory, no parsed flags is an error, and the flags are ORed
            // together with INVALID as the seed.
            if (targetTypes.Count <= 0) throw new ArgumentException("OnTargetDamaged: <b>TargetType</b> が選択されていません");

            var target = TargetType.INVALID;
            targetTypes.ForEach(parsedTarget => target |= parsedTarget);
            return target;
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor)
        {
            // ToList fixes the set at this moment, so later party changes do not reach this
            // handler.
            var matchedTarget = GetMatchedTargets(processor.Target).ToList();
            Func<UnitID, bool> matchCondition = (unitId) => { return matchedTarget.Contains(unitId); };

            if (_affterTrigger)
                return new OnUnitDiedHandler(processor, matchCondition);
            else return new OnUnitDyingHandler(processor, matchCondition);
        }

        private IEnumerable<UnitID> GetMatchedTargets(CharacterUnit targetOrigin)
        {
            var collection = new List<UnitID>();

            // For an enemy unit, the opponents are its own OpponentParty. For any other unit, they
            // are all enemy IDs reported by the BattleController singleton, so that singleton must
            // exist when handlers are built.
            if ((_targetType & TargetType.OPPONENT) != TargetType.INVALID)
                collection.AddRange(
                    (targetOrigin.IsEnemy)
                        ? targetOrigin.OpponentParty.GetAllUnits().Select(x => x.UnitID)
                        : SingletonMonoBehaviour<BattleController>.Instance.GetAllEnemyIDs());
            // FELLOW and MYSEFT combine as in the damage factory, except that the unit itself is
            // left out by reference identity rather than by UnitID.
            if ((_targetType & TargetType.FELLOW) == TargetType.INVALID)
            {
                if ((_targetType & TargetType.MYSEFT) != TargetType.INVALID)
                    collection.Add(targetOrigin.UnitID);
                return collection;
            }

            // 自身も対象に含むなら
            if ((_targetType & TargetType.MYSEFT) != TargetType.INVALID)
                collection.AddRange(targetOrigin.FellowParty.GetAllUnits().Select(x => x.UnitID));
            // 含まないなら
            else collection.AddRange(targetOrigin.FellowParty.GetAllUnits().Where(x => !ReferenceEquals(x, targetOrigin)).Select(x => x.UnitID));

            return collection;
        }
    }
}
