/*
 * Integer ID for behaviour parts; New hands out negative values counting down from -1 through one
 * static counter shared by all callers.
 */
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class BehaviourPartID : IntIDValueObject
    {
        internal BehaviourPartID(int partID) : base(partID) { }

        private static int _autoIncriment = -1;

        internal static BehaviourPartID New()
        {
            return new BehaviourPartID(_autoIncriment--);
        }

        public BehaviourPartID Clone()
        {
            return new BehaviourPartID(this.Value);
        }
    }
}
