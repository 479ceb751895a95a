/*
 * Removes persistent states from the target when triggered, choosing them by effect set ID, by
 * category tag and by a count limit read from JSON. GetClearStatus builds a lazy query over the
 * target's live state collection. OnTriggered snapshots that query into a list, then deletes each
 * state with reason Eliminated and this effect set as the trigger. The part keeps no state of its
 * own, so its begin and end hooks are empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_ClearChangeStatus : ISkillBehaviourPart
    {
        public const string JN_COUNT = "count";
        public const string JN_EFFECT_SETS = "effectsets";
        public const string JN_CATEGORY_TAGS = "categorytags";

        private int _count;
        private List<EffectSetID> _effectSetIds;
        private StringTagCollection _categoryTags;

        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _count = args[JN_COUNT].AsInt;
            // Both lists sit one level further down in the arguments, under effectSetIds and
            // categoryTags; an empty array turns that filter off in GetClearStatus.
            _effectSetIds = args[JN_EFFECT_SETS]["effectSetIds"]
                .AsArray.Children
                .Select(x => new EffectSetID(x.AsInt))
                .ToList();
            _categoryTags = new StringTagCollection(args[JN_CATEGORY_TAGS]["categoryTags"]
                .AsArray.Children
                .Select(x => x.Value));
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var overlapping = this.FindSame(earlierState);
            if (overlapping == null) return DuplicationJudgement.Undecidable;
            // An earlier part of this kind is compared by count through AcceptGreater; if none is
            // found, the outcome is Undecidable.
            return _count.AcceptGreater(overlapping._count);
        }
        
        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            // 削除するべき効果群をコピー
            var listOfClearStatus = GetClearStatus(target).ToList();

            listOfClearStatus.Foreach(status =>
            {
                // これをforeachすると、削除時に例外が発生する
                target.Status.PersistentStateCollection.Delete(target, status, processData.EffectSet, StateEndReason.Eliminated);
            });
            
        }

        private IEnumerable<IPersistentState> GetClearStatus(CharacterUnit target)
        {
            IEnumerable<IPersistentState> collection = target.Status.PersistentStateCollection.GetEffectList();

            // Each filter applies only when it is configured, so empty IDs, empty tags and a count
            // of zero or less together select every state in the collection.
            if (_effectSetIds.Count > 0)
            {
                collection = collection.Where(status => _effectSetIds.Contains(status.EffectSet.ID));
            }

            if (_categoryTags.GetAll().Count() > 0)
            {
                collection = collection.Where(status => _categoryTags.HasAny(status.EffectSet.CategoryTags.GetAll()));
            }

            // Take keeps the collection's order: with no IDs, tags {poison} and count 2, the first
            // two states tagged poison are chosen.
            if (_count > 0)
            {
                collection = collection.Take(_count);
            }

            return collection;
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
