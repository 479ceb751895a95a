/*
 * Builds handlers that fire when an effect set begins processing for a skill owned by
 * processor.Target and carrying one of the configured category tags. Categories come from the
 * "categories" JSON argument split on '|'. Both checks go to OnProcessEffectSetStartHandler, which
 * requires all of them to pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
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
            // The giver is read from each event: the owner of the skill whose effect set begins.
            Func<Event_ProcessEffectSetBegin, bool> targetUnitMatch = eventProcessEffectSetBegin =>
            {
                // The cast throws InvalidCastException if the event's data object is not a
                // SkillProcessData.
                var giver = ((SkillProcessData) eventProcessEffectSetBegin.SkillProcessData).OwnerUnit;
                return processor.Target.UnitID == giver.UnitID;
            };

            Func<Event_ProcessEffectSetBegin, bool> categoryMatch = eventProcessEffectSetBegin =>
            {
                var tags = eventProcessEffectSetBegin.SkillProcessData.EffectSet.CategoryTags;
                return tags.HasAny(_categories.GetAll());
            };

            // The owner check comes first, and LINQ All stops at the first false, so the tag check
            // runs only for effect sets owned by this unit.
            var matchConditions = new List<Func<Event_ProcessEffectSetBegin, bool>>()
                { targetUnitMatch, categoryMatch };

            return new OnProcessEffectSetStartHandler(processor, matchConditions);
        }
    }
}
