/*
 * Tree node for a persistent state that shows the state's name and explanation and registers each
 * expirator as a child keyed by its runtime class name. ApplyCustomize derives the same keys to
 * hand each expirator back through its entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Debug.Skill.EffectSet;
using Vexe.Runtime.Types;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Debug.Skill.Edit
{
    /// <summary>
    /// 永続状態 の カスタマイズ ノード
    /// </summary>
    [Serializable]
    public class CustomizerNode_PersistentState : CustomizerTreeNode
    {
        private const string KEY_EXPIRATOR_FORMAT = "Expirator.{0}/";

        [Serialize] private string _caption;

        [Serialize] private string _dsecription;

        public override string Caption => _caption;

        public override string Description => _dsecription;

        public void UpdateChildren(PrototypePersistentState state)
        {
            _dsecription = null;
            _caption = string.Empty;
            if (state == null)
            {
                return;
            }

            // The caption combines a fixed label with the state name, e.g. a state named Poison
            // shows ステータス変化:Poison.
            _caption = $"ステータス変化:{state.StateName}";
            _dsecription = state.StateExplanation;

            state.Expirators
                .Foreach(UpdateExpirator);
        }

        private void UpdateExpirator(PrototypeStateExpirator expirator)
        {
            string key = GenerateKeyFor(expirator);

            SetWithoutOverride(key: key, expirator);
        }

        private string GenerateKeyFor(PrototypeStateExpirator expirator)
        {
            return string.Format(format: KEY_EXPIRATOR_FORMAT
                , arg0: expirator.GetType().Name);
        }

        /// <summary>
        /// Lazy like the other overloads, but without a null filter: each element must be non-null,
        /// since GenerateKeyFor calls GetType on it.
        /// </summary>
        public IEnumerable<PrototypeStateExpirator> ApplyCustomize(IEnumerable<PrototypeStateExpirator> filters)
        {
            return filters
                .Select(x => ApplyCustomize(key: GenerateKeyFor(x), x));
        }
    }
}
