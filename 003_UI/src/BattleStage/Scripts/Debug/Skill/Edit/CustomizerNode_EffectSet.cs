/*
 * Tree node for one effect set that builds child nodes for its accuracy value, target selector,
 * persistent state and each skill behaviour, and reads them back when the set is turned into JSON.
 * UpdateChildren fills the tree; JsonStringify and GetAccuracy fetch the child under the same key
 * and pass it to the prototype's ToJson or read its value. Behaviour keys are each behaviour's key
 * string plus a count suffix for repeats. Both UpdateBehaviours and JsonStringify restart that
 * count at zero, so behaviours in the same order get the same keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
    /// <summary>
    /// 対象セットのノード
    /// </summary>
    [Serializable]
    public class CustomizerNode_EffectSet : CustomizerTreeNode
    {
        private const string KEY_TARGET_SELECTOR = "TargetSelector/";

        private const string KEY_PERSISTENT_STATE = "PersistentState/";

        private const string KEY_BEHAVIOUR_FORMAT = "Behaviour.{0}/";

        private const string KEY_ACCURCY = "Accuracy/";

        [Serialize]
        private string _caption;

        [Serialize]
        private string _dsecription;

        public override string Caption
        {
            get { return _caption; }
        }

        public override string Description
        {
            get { return _dsecription; }
        }

        public void UpdateChildren(int index, PrototypeEffectSet effectSet)
        {
            // Cleared first so a null effect set leaves an empty caption and no description.
            _caption = string.Empty;
            _dsecription = null;
            if (effectSet == null)
            {
                return;
            }

            _caption = $"効果セット#{index:D3}";
            _dsecription = effectSet.Description.RichText;

            //効果フィールド
            UpdateField(effectSet);

            //対象選択機能
            UpdateTargetSelector(effectSet);

            //永続ステータス
            UpdatePersistentState(effectSet);

            //振る舞い
            UpdateBehaviours(effectSet);
        }

        private void UpdateField(PrototypeEffectSet effectSet)
        {
            // GetAccuracy passes the same key and the same factory, so both calls refer to one
            // accuracy entry whichever of them runs first.
            GetOrCreate<CustomizeFieldEntry>(key: KEY_ACCURCY
                , () => new CustomizeFieldEntry(effectSet.Accuracy, typeof(float), "命中率", string.Empty));
        }

        private void UpdateTargetSelector(PrototypeEffectSet effectSet)
        {
            // A set without a target selector gets no selector node here; JsonStringify writes the
            // literal null for such a set.
            if (effectSet.TargetSelector == null)
            {
                return;
            }

            var node = GetOrCreate<CustomizerNode_TargetSelector>(KEY_TARGET_SELECTOR);
            node.UpdateChildren(effectSet.TargetSelector);
        }

        private void UpdatePersistentState(PrototypeEffectSet effectSet)
        {
            if (effectSet.PersistentState == null)
            {
                return;
            }

            var node = GetOrCreate<CustomizerNode_PersistentState>(KEY_PERSISTENT_STATE);
            node.UpdateChildren(effectSet.PersistentState);
        }

        private void UpdateBehaviours(PrototypeEffectSet effectSet)
        {
            //カウント
            var keysCount = new Dictionary<string, int>();

            effectSet.SkillBehaviours
                .Foreach((behaviour, index) =>
                {
                    string key = GenerateKeyFor(behaviour, keysCount);
                    UpdateBehaviour(behaviour, index, key);
                });
        }

        private void UpdateBehaviour(PrototypeSkillBehaviour behaviour, int index, string key)
        {
            var node = GetOrCreate<CustomizerNode_Behaviour>(key);
            node.UpdateChildren(index, behaviour);
        }

        private string GenerateKeyFor(PrototypeSkillBehaviour behaviour, Dictionary<string, int> keysCountMap)
        {
            // The first behaviour with a given base gets the base itself and later ones get the
            // count appended; e.g. three behaviours whose key strings are all A give Behaviour.A/,
            // Behaviour.A/1 and Behaviour.A/2, leaving 3 in the map.
            string keyBase = string.Format(KEY_BEHAVIOUR_FORMAT, behaviour.GenerateKeyString());

            //重複時の回避
            int keyCount = 0;
            // TryGetValue leaves keyCount at 0 for an unseen base, which selects the plain base
            // below.
            keysCountMap.TryGetValue(keyBase, out keyCount);
            string key = (keyCount == 0)
                ? keyBase
                : keyBase + keyCount;

            keysCountMap[keyBase] = ++keyCount;

            return key;
        }


        public string JsonStringify(Script.Debug.Skills.Prototypes.PrototypeTargetSelector selector, bool prettyPrint)
        {
            // A null selector is written as the JSON literal null.
            if (selector == null)
            {
                return "null";
            }

            var node = GetOrCreate<CustomizerNode_TargetSelector>(KEY_TARGET_SELECTOR);
            return selector.ToJson(prettyPrint, node);
        }

        public string JsonStringify(PrototypePersistentState state, bool prettyPrint)
        {
            if (state == null)
            {
                return "null";
            }

            var node = GetOrCreate<CustomizerNode_PersistentState>(KEY_PERSISTENT_STATE);
            return state.ToJson(prettyPrint, node);
        }

        public IEnumerable<string> JsonStringify(IEnumerable<PrototypeSkillBehaviour> behaviours, bool prettyPrint)
        {
            if (behaviours == null)
            {
                return new string[0];
            }

            //カウント
            var keysCount = new Dictionary<string, int>();

            // The result is lazy and the count map lives in this closure, so keys are produced
            // during enumeration. Enumerating it a second time continues the counts and yields
            // suffixed keys that differ from those UpdateBehaviours made.
            return behaviours.Select((behaviour) =>
            {
                string key = GenerateKeyFor(behaviour, keysCount);

                var node = GetOrCreate<CustomizerNode_Behaviour>(key);

                var result = behaviour.ToJson(prettyPrint, node);
                return result;
            });
        }

        public float GetAccuracy(PrototypeEffectSet effectSet)
        {
            var entry = GetOrCreate<CustomizeFieldEntry>(key: KEY_ACCURCY
                , () => new CustomizeFieldEntry(effectSet.Accuracy, typeof(float), "命中率", string.Empty));

            // Reads back as float, so the stored value must be a boxed float or the unboxing cast
            // throws.
            return entry.GetValue<float>();
        }
    }
}
