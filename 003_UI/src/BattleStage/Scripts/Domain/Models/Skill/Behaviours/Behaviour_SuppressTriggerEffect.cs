/*
 * Behaviour part that, when triggered inside a persistent state, hooks the IsActive check of each
 * trigger handler on the target whose effect set shares a category tag with this part. Each hook
 * is installed with a callback that calls OverwriteResult(false). The categories come from a
 * '|'-joined string in the JSON arguments. The hook disposables are stored in the state under this
 * part's ID when it triggers, and they are disposed in OnBeforeStateEnd, so nothing is undone
 * unless OnTriggered ran first for that state.
 */
using System;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using SimpleJSON;
using Vexe.Runtime.Types;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_SuppressTriggerEffect : ISkillBehaviourPart
    {
        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';
        
        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        [Show]
        private StringTagCollection _categories;
        
        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            // Example: "A|B||C" yields three tags; empty segments from doubled or trailing
            // separators are dropped.
            _categories = new StringTagCollection(ParseCategoryTags(arguments[JN_CATEGORY].Value));
        }

        private IEnumerable<string> ParseCategoryTags(string joinedString)
            => joinedString.Split(new[] { CATEGORY_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
        
        /// <summary>
        /// Always Undecidable, so this part never settles a duplicate by itself and leaves the
        /// verdict to other parts or conditions.
        /// </summary>
        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
            => DuplicationJudgement.Undecidable;

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, 
            CharacterUnit target, IPersistentState state = null)
        {
            // Without a persistent state there is nowhere to keep the hooks for later disposal, so
            // an instant trigger does nothing.
            if (state == null) return;

            bool MatchedCategories(StringTagCollection categoriesTag) =>
                categoriesTag.HasAny(_categories.GetAll());
            
            // Collects every handler of every effect in the target's persistent state collection
            // at this moment; handlers added afterwards are not hooked.
            var recievingHandlers = target.Status.PersistentStateCollection.GetEffectList()
                .SelectMany(x => x.EnumHandlers());

            // ToArray forces the lazy query, so the hooks are installed once, here, rather than
            // again each time the stored sequence is enumerated.
            IEnumerable<IDisposable> preventTarget = recievingHandlers.Where(x =>
                {
                    var tag = x.Processor.EffectSet.CategoryTags;
                    return MatchedCategories(tag);
                })
                .Select(x => x.IsActive.HookBefore(processData.EffectSet, ev => ev.OverwriteResult(false)))
                .ToArray();
            
            // Stored under this part's ID so OnBeforeStateEnd can find the same disposables; a
            // later trigger on the same state replaces the stored array.
            state.SetValue(ID, preventTarget);
        }

        //NOTE:終了直前の有効化のmomentは考えないことにして良い
        //NOTE:終了後も該当のhandlerが存在している状態では、handlerの終了処理でハンドラが非アクティブ化されてしまう。
        //効果終了ターンに影響が出るだけで実質的に問題はない。
        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
            var preventTarget = state.GetValue<IEnumerable<IDisposable>>(ID);
            
            // Null when nothing was stored for this state, for example when it ends before
            // OnTriggered ever ran with it.
            if (preventTarget == null) return;

            foreach (var disposable in preventTarget)
            {
                disposable.Dispose();
            }
        }

        public string DebugDescription => ToString();
    }
}
