/*
 * Builds handlers that fire when an effect set begins processing with processor.Target among its
 * target units and a category tag matching the configured ones. Initialize reads "categories" from
 * the JSON arguments. NewHandler pairs the two checks for OnProcessEffectSetStartHandler, which
 * requires all of them to pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Events;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Factory_OnTargetGetEffectSetHandler : ISkillTriggerHandlerFactory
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
            // Empty pieces are dropped, so "A||B|" yields A and B.
            return joinedString.Split(new[] { CATEGORY_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
        }

        public HandlerBase NewHandler(SkillBehaviourProcessor processor)
        {
            Func<Event_ProcessEffectSetBegin, bool> categoryMatch = eventProcessEffectSetBegin =>
            {
                var tags = eventProcessEffectSetBegin.SkillProcessData.EffectSet.CategoryTags;
                return tags.HasAny(_categories.GetAll());
            };

            Func<Event_ProcessEffectSetBegin, bool> targetUnitMatch = eventProcessEffectSetBegin =>
            {
                var targetUnits = eventProcessEffectSetBegin.SkillProcessData.TargetUnits;
                // processor.Target is read when each event arrives, not when the handler is made,
                // and units are compared by UnitID.
                return targetUnits.Any(unit => unit.UnitID == processor.Target.UnitID);
            };

            var matchConditions = new List<Func<Event_ProcessEffectSetBegin, bool>>()
                { categoryMatch, targetUnitMatch };

            return new OnProcessEffectSetStartHandler(processor, matchConditions);
        }
    }
}
