/*
 * Cancels the defence modifiers that a target gets from persistent states carrying chosen category
 * tags. Initialize splits a '|'-joined category string into a tag collection. On trigger, it
 * gathers the IDs of all behaviours in matching unit and party states. For Defence and for
 * ChangeDefenceRatio, it sums the quantities of modifiers that came from those behaviours and adds
 * the sum back as one negative temporal variation. The matching states themselves are not removed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_PierceDefence : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';
        
        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        [Show] StringTagCollection _categories;
        
        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _categories = new StringTagCollection(ParseCategoryTags(arguments[JN_CATEGORY].Value));
        }

        /// <summary>
        /// Empty pieces are dropped, so "a||b|" yields only a and b, and an empty string yields no
        /// tags.
        /// </summary>
        IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            return joinedString.Split(new[] { CATEGORY_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            return DuplicationJudgement.Undecidable;
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            // ToList runs the deferred query once, so both CancelVariations calls use the same ID
            // list.
            var defenceTransmitterIDs = PickupMatchedBehaviourIDs(target).ToList();
            CancelVariations(behaviour, defenceTransmitterIDs, target.Status.Defence);
            CancelVariations(behaviour, defenceTransmitterIDs, target.Status.ChangeDefenceRatio);
        }

        private IEnumerable<SkillBehaviourID> PickupMatchedBehaviourIDs(CharacterUnit target)
        {
            // States on the unit itself and on its party are both searched. A state matches when
            // its effect set has any of the configured tags, and then every behaviour in it is
            // taken, not only defence-related ones.
            var unitStates = target.Status.PersistentStateCollection.GetEffectList();
            var partyStates = target.FellowParty.PersistentStates.GetEffectList();
            return unitStates.Concat(partyStates)
                .Where(state => state.EffectSet.CategoryTags.HasAny(_categories.GetAll()))
                .SelectMany(state => state.EffectSet.Behaviours)
                .Select(x => x.ID);
        }

        private void CancelVariations(ISkillBehaviour behaviour, List<SkillBehaviourID> matchIds, ParameterBase parameter)
        {
            // Persistent and temporal modifiers both count. For example, matched quantities 30 and
            // 20 plus an unmatched 15 give an amount of 50 and a variation of -50.
            var allVariations = parameter.PersistentModifiers.Concat(parameter.TemporalModifiers);
            var amount = allVariations
                .Where(x => matchIds.Contains(x.BehaviourID))
                .Sum(x => x.Quantity);
            parameter.AddTemporalVariation(behaviour, -amount);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription => ToString();
    }
}
