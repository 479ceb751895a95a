/*
 * Builds trigger handlers that react to unit HP change events, set up from the "arguments" object
 * of a JSON node. Initialize turns the "targets" flags and the "affection" string into two
 * predicates that every handler from this factory shares: HP went down, and the event's IsTemporal
 * flag fits the affection. NewHandler copies these predicates and adds a check that the changed
 * unit is among the IDs picked around processor.Target. It then passes the list to
 * OnTargetDamagedHandler, so Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;
using Program.Scripts.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnTargetDamagedHandler : ISkillTriggerHandlerFactory
    {
        public const string JN_AFFECTION = "affection";
        public const string JN_TARGETS = "targets";
        public const char TARGET_SEPERATOR = '|';

        private string _affections;
        private TargetType _targetType;
        private List<Func<CharacterUnit, Event_UnitHPChange, bool>> _matchCondition;

        public string DebugDescription => ToString();

        public void Initialize(SimpleJSON.JSONNode node)
        {
            var args = node["arguments"];
            _targetType = ParseTargets(args[JN_TARGETS].Value);
            _affections = args[JN_AFFECTION].Value;
            // The List constructor enumerates the iterator here, after _affections is set, so an
            // unknown affection string throws from Initialize and not later.
            _matchCondition = new List<Func<CharacterUnit, Event_UnitHPChange, bool>>(BuildDefaultConditions());
        }

        private IEnumerable<Func<CharacterUnit,Event_UnitHPChange,bool>> BuildDefaultConditions()
        {
            yield return GetHPReductionCondition();
            yield return GetAffectionCondition();
        }

        private TargetType ParseTargets(string joinedNames)
        {
            var targetTypes = EnumExtensions.SplitAndParse<TargetType>(joinedNames, TARGET_SEPERATOR).ToList();
            // If parsing yields no values, the configuration is rejected with ArgumentException.
            if (targetTypes.Count <= 0) throw new ArgumentException("OnTargetDamaged: <b>TargetType</b> が選択されていません");

            // The parsed values are ORed together, so "OPPONENT|MYSEFT" gives OPPONENT | MYSEFT.
            // INVALID is the seed here and, in GetTargetUnitIDs, the masked result that means a
            // flag is absent.
            var target = TargetType.INVALID;
            targetTypes.ForEach(parsedTarget => target |= parsedTarget);
            return target;
        }

        private Func<CharacterUnit, Event_UnitHPChange, bool> GetHPReductionCondition()
        {
            // Passes only a drop in HP: 100 to 80 passes, while 80 to 100 or 80 to 80 fails.
            return new Func<CharacterUnit, Event_UnitHPChange, bool>(
                (operatorUnit, eventHpChanged) => { return eventHpChanged.PreviousHP > eventHpChanged.NewHP; });
        }

        private Func<CharacterUnit, Event_UnitHPChange, bool> GetAffectionCondition()
        {
            // The three accepted strings pass only temporal changes, only non-temporal changes, or
            // every change; any other value throws.
            switch (_affections)
            {
                case "即時":
                    return new Func<CharacterUnit, Event_UnitHPChange, bool>(
                      (operatorUnit, eventHpChanged) => { return eventHpChanged.IsTemporal; });
                case "継続":
                    return new Func<CharacterUnit, Event_UnitHPChange, bool>(
                      (operatorUnit, eventHpChanged) => { return !eventHpChanged.IsTemporal; });
                case "両方":
                    return new Func<CharacterUnit, Event_UnitHPChange, bool>(
                      (operatorUnit, eventHpChanged) => { return true; });
                default:
                    throw new ArgumentException("Unknwon Affection type : " + _affections);
            }
        }

        private List<UnitID> GetTargetUnitIDs(SkillBehaviourProcessor processor)
        {
            var collection = new List<UnitID>();
            var thisUnit = processor.Target;

            if ((_targetType & TargetType.OPPONENT) != TargetType.INVALID)
                collection.AddRange(thisUnit.OpponentParty.GetAllUnits().Select(x => x.UnitID));
            // Without FELLOW, the unit itself is added only when MYSEFT is set. With FELLOW, the
            // whole fellow party is taken, minus the unit itself unless MYSEFT is set; a party of
            // self, B and C with FELLOW alone gives B and C.
            if ((_targetType & TargetType.FELLOW) == TargetType.INVALID)
            {
                if ((_targetType & TargetType.MYSEFT) != TargetType.INVALID)
                    collection.Add(thisUnit.UnitID);
                return collection;
            }

            // 自身も対象に含むなら
            if ((_targetType & TargetType.MYSEFT) != TargetType.INVALID)
                collection.AddRange(thisUnit.FellowParty.GetAllUnits().Select(x => x.UnitID));
            // 含まないなら
            else collection.AddRange(thisUnit.FellowParty.GetAllUnits().Where(x => x.UnitID != thisUnit.UnitID).Select(x => x.UnitID));

            return collection;
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor)
        {
            // The shared list is copied so the per-handler target check is never appended to the
            // factory's own conditions. Target IDs are captured once here, so units that join a
            // party later are not matched.
            var matchedConditions = new List<Func<CharacterUnit, Event_UnitHPChange, bool>>(_matchCondition);
            var targetIds = GetTargetUnitIDs(processor);
            matchedConditions.Add((operatorUnit, eventHpChanged) => { return targetIds.Contains(eventHpChanged.TargetUnit.UnitID); });

            return new OnTargetDamagedHandler(processor, matchedConditions);
        }
    }
}
