using System;
using System.Collections.Generic;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    /// <summary>
    /// Triggers when an effect set with a matching category begins, provided this unit is the one
    /// giving it.
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnTargetGiveEffectSetHandler : ISkillTriggerHandlerFactory
    {
        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';

        [ShowAttribute]
        private StringTagCollection _categories;

        public string DebugDescription
        {
            get { return ToString(); }
        }

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _categories = new StringTagCollection(ParseCategoryTags(args[JN_CATEGORY].Value));
        }

        private IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            return joinedString.Split(new[] { CATEGORY_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor)
        {
            // The user is resolved once when the handler is built: the state's origin unit if
            // there is a state, otherwise the operator of the current turn's skill.
            var operatorUser = processor.State != null
                ? processor.State.OriginUnit
                : TurnSituation.Current.CurrentSkillSitutation.Operator;

            // This test ignores the event and compares two values fixed at creation, so its result
            // is the same for every event.
            Func<Event_ProcessEffectSetBegin, bool> targetUnitMatch = eventProcessEffectSetBegin =>
            {
                return processor.Target.UnitID == operatorUser.UnitID;
            };

            Func<Event_ProcessEffectSetBegin, bool> categoryMatch = eventProcessEffectSetBegin =>
            {
                var tags = eventProcessEffectSetBegin.SkillProcessData.EffectSet.CategoryTags;
                return tags.HasAny(_categories.GetAll());
            };

            var matchConditions = new List<Func<Event_ProcessEffectSetBegin, bool>>()
                { targetUnitMatch, categoryMatch };

            return new OnProcessEffectSetStartHandler(processor, matchConditions);
        }
    }
}
