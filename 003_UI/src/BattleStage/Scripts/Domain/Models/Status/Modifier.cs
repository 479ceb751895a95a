/*
 * Records one contribution to a parameter: its float quantity, the ID of the behaviour that added
 * it, a per-addition occasion ID and the turn it began. No member changes these after
 * construction.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Status
{
    [DebuggerDisplay("value={Quantity}, start={BeginingTurn}, behaviourID={BehaviourID.Value}")]
    public class Modifier
    {
        public readonly SkillBehaviourID BehaviourID;
        public readonly OccasionID OccasionID;
        public readonly int BeginingTurn;
        private float _quantity;

        internal Modifier(OccasionID occasionId, SkillBehaviourID behaviourId, float quantity, int beginingTurn)
        {
            OccasionID = occasionId;
            BehaviourID = behaviourId;
            _quantity = quantity;
            BeginingTurn = beginingTurn;
        }

        public float Quantity { get { return _quantity; } }

        /// <summary>
        /// The Conditional attributes remove calls to this empty method from builds that define
        /// neither UNITY_EDITOR nor DEVELOPMENT_BUILD.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_EDITOR"), System.Diagnostics.Conditional("DEVELOPMENT_BUILD")]
        public void SetDebugMsg(string text)
        {

        }


    }
}
