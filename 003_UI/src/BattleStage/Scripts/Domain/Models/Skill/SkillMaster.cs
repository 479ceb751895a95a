/*
 * Holds a skill's fixed data: name, element, recast turns and ID, plus its evaluators, target
 * selector and effect sets. TargetSelector starts as null and has to be set before SkillInvoker
 * selects targets with it. EffectSets is filtered from AllEffectSets on every enumeration, so
 * later changes to the list show up.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Selector;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    [System.Serializable]
    [DebuggerDisplay("{Name}(#{ID.Value},{Element})")]
    public class SkillMaster : ISkillMaster, IDebugDescriptable
    {
        public SkillMaster(
            SkillMasterID id,
            string name,
            Element element,
            int recastTurn)
        {
            ID = id;
            Name = name;
            Element = element;
            RecastTurn = recastTurn;
            TargetSelector = null;
            // Starts empty; effect sets are added to this list afterwards.
            AllEffectSets = new List<ISkillEffectSet>();
        }

        [Show] public string Name { get; }
        [Show] public Element Element { get; }
        [Show] public int RecastTurn { get; }
        [Show] public SkillMasterID ID { get; }
        [Show] public SkillEvaluatorAggregate EvaluatorAggregate { get; set; }
        /// <summary>
        /// Leaves out delayed sets, so SkillInvoker never selects targets for them or runs them
        /// directly.
        /// </summary>
        [Show] public IEnumerable<ISkillEffectSet> EffectSets => AllEffectSets.Where(x => !x.IsDelay);
        [Show] public List<ISkillEffectSet> AllEffectSets { get; set; }
        [Show] public TargetSelector TargetSelector { get; set; }

        public string DebugDescription => this.ToString();
    }
}
