/*
 * Blocks state changes on a unit when an effect set carries any of this part's categories.
 * OnBeginState puts an empty list of subscriptions into the state under this part's ID. That must
 * happen before OnTriggered or OnBeforeStateEnd, because both read the list. Each trigger adds one
 * before-hook on the target's CanStateChange; the hook rejects the first matching effect set and
 * then unsubscribes itself, so each trigger blocks at most one application. When the state ends,
 * the listed subscriptions are disposed, apart from one expiry case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Hookable;
using BattleStage.Scripts.View;
using SimpleJSON;
using UI.Scripts.Parts;
using UniRx.Diagnostics;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_BlockEffectApplication : ISkillBehaviourPart
    {
        public BehaviourPartID ID => _id;

        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';

        private StringTagCollection _categories;
        private readonly BehaviourPartID _id = BehaviourPartID.New();

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _categories = new StringTagCollection(ParseCategoryTags(args[JN_CATEGORY].Value));
        }

        private IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            return joinedString.Split(new[] {CATEGORY_SEPARATOR}, StringSplitOptions.RemoveEmptyEntries);
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Always answers KeepPrevious, whatever the categories, because this part carries no
            // value to compare.
            return DuplicationJudgement.KeepPrevious;
        }
        
        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
            var list = new List<IDisposable>();
            state.SetValue(ID, list);
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit targetUnit,
            IPersistentState state = null)
        {
            // Returns without adding a hook when IsInactiveByOwnerExistence reports the state as
            // inactive.
            if (state.IsInactiveByOwnerExistence()) return;

            var disposables = state.GetValue<List<IDisposable>>(ID);
            
            var disposable = targetUnit.CanStateChange.HookBefore(processData.EffectSet, (ev, effectSet) =>
            {
                if (effectSet.CategoryTags.HasAny(_categories.GetAll()))
                {
                    // Overwriting the result with false is what rejects this change; the log then
                    // records the ID of the blocked effect set.
                    ev.OverwriteResult(false);
                    
                    BattleLogger.Log.Info(() => $"ID:{effectSet.ID}の効果付与を阻止しました\n{effectSet.DebugDescription}", owner: behaviour);
                    ev.UnsubscribeMe();
                }
            });
            disposables.Add(disposable);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason,
            ISkillEffectSet trigger = null)
        {
            var disposables = state.GetValue<List<IDisposable>>(ID);
            if (disposables.Count == 0) return;
            
            var remainCountInfo = state.GetRemainCount();
            // When the state expires through a count-of-times remainder that has reached zero, the
            // hooks are left subscribed instead of being disposed.
            if (reason == StateEndReason.Expired
                && remainCountInfo.CountType == BattleStatusChangeInfo.RemainingType.NumberOfTime
                && remainCountInfo.Value ==0) return; // リアルタイム解除が0なら、バフデバフ自然解除でターンを消費しない
                
            disposables.Foreach(x => x.Dispose());
        }

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
