/*
 * Pairs a skill selection priority with a float weight; both are read-only after construction.
 */
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class EvaluationResult
    {
        [Show, SerializeField]
        public SkillSelectionPriority Priority { get; }
        
        [Show, SerializeField]
        public float Weight{ get; }
        
        public EvaluationResult(SkillSelectionPriority priority,float weight)
        {
            Priority = priority;
            Weight = weight;
        }

        /// <summary>
        /// Shared instance with NotMatch priority and zero weight, for an evaluation that does not
        /// apply.
        /// </summary>
        public static readonly EvaluationResult NotMatch = new EvaluationResult(SkillSelectionPriority.NotMatch, 0);
    }
}
