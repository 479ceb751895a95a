/*
 * Builds OnGiveDamageHandler instances that all share one list of three predicates over the
 * damage-making unit and an HP change event. Initialize reads the affection and operator strings
 * from the JSON arguments and turns each into a predicate. It then sets up a predicate that
 * requires HP to drop, and collects all three into _matchCondition. Handlers created afterwards
 * receive that list instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers {
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnGiveDamageHandler : ISkillTriggerHandlerFactory {
        public const string JN_AFFECTION = "affection";
        private string _affections;
        public const string JN_OPERATOR = "operator";
        private string _operator;
        private Func<CharacterUnit, Event_UnitHPChange, bool> _matchHPReduceCondition;
        private Func<CharacterUnit, Event_UnitHPChange, bool> _matchAffectionCondition;
        private Func<CharacterUnit, Event_UnitHPChange, bool> _matchMakerCondition;

        private readonly List<Func<CharacterUnit, Event_UnitHPChange, bool>> _matchCondition =
            new List<Func<CharacterUnit, Event_UnitHPChange, bool>>();

        public Factory_OnGiveDamageHandler() {
        }

        public void Initialize(JSONNode node) {
            var args = node["arguments"];
            _affections = args[JN_AFFECTION].Value;
            SetMatchedAffectionCondition();
            _operator = args[JN_OPERATOR].Value;
            SetMatchedMakerCondition();
            SetMatchedHPReductionCondition();
            // Must run last because it copies the delegate references held at that moment;
            // reassigning a field later does not change the list.
            SetMatchedCondition();
        }

        private void SetMatchedCondition() {
            // The list is never cleared, so each further call appends three more entries.
            _matchCondition.Add(_matchHPReduceCondition);
            _matchCondition.Add(_matchAffectionCondition);
            _matchCondition.Add(_matchMakerCondition);
        }

        private void SetMatchedMakerCondition() {
            // The first operator value matches only when the maker is the current skill
            // situation's operator. The second matches any unit in the operator's FellowParty
            // other than the operator. Other values leave _matchMakerCondition unassigned.
            switch (_operator) {
                case "自分":
                    _matchMakerCondition = (makerDamage, eventHpChanged) => {
                        // The situation is read when the predicate runs, not at Initialize, so it
                        // follows whichever skill is current at that moment.
                        var holder = TurnSituation.Current.CurrentSkillSitutation.Operator;
                        return makerDamage.UnitID == holder.UnitID;
                    };
                    break;
                case "味方":
                    _matchMakerCondition = (makerDamage, eventHpChanged) => {
                        var skillHolder = TurnSituation.Current.CurrentSkillSitutation.Operator;
                       IEnumerable<CharacterUnit> allies = skillHolder.FellowParty.GetAllUnits();
                        // Removing the operator means damage the operator made fails this branch.
                        allies = allies.Where(x => x.UnitID != skillHolder.UnitID);

                        var result = allies.Any(x => x.UnitID == makerDamage.UnitID);
                        return result;
                    };
                    break;
            }
        }

        private void SetMatchedHPReductionCondition() {
            //If reduce HP it is valid 
            _matchHPReduceCondition = (makerDamage, eventHpChanged) => { return eventHpChanged.PreviousHP > eventHpChanged.NewHP; };
        }

        private void SetMatchedAffectionCondition() {
            // The first value passes temporal HP changes only, the second non-temporal ones only,
            // and the third every change. Other values leave the predicate unassigned.
            switch (_affections) {
                case "即時":
                    _matchAffectionCondition = (makerDamage, eventHpChanged) => eventHpChanged.IsTemporal;
                    break;
                case "継続":
                    _matchAffectionCondition = (makerDamage, eventHpChanged) => !eventHpChanged.IsTemporal;
                    break;
                case "両方":
                    _matchAffectionCondition = (makerDamage, eventHpChanged) => true;
                    break;
            }
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor) {
            // The list is handed over by reference and shared with every handler this factory
            // creates.
            return new OnGiveDamageHandler(processor, _matchCondition);
        }

        public string DebugDescription => ToString();
    }
}
