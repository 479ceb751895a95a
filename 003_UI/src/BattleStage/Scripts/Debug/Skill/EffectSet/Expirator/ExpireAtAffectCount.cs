/*
 * Editor prototype for a state expiry that ends once a watched skill behaviour has triggered a set
 * number of times. The watched behaviour is stored as a component reference. Serialization
 * replaces it with its position among the PrototypeSkillBehaviour components on the same
 * GameObject, so the dictionary holds only numbers.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Debug.Skill.Edit;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Skill.EffectSet.Expirator
{
    [Serializable]
    public class ExpireAtAffectCount : PrototypeStateExpirator
    {
        /// <summary>
        /// May be left unset, which serializes as index -1.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("カウント対象効果")]
        [Inline]
        private PrototypeSkillBehaviour _observeBehaviour;

        [Show]
        [Serialize]
        private TypeDescription Description = new TypeDescription("発動回数が指定値に達したら終了");

        /// <summary>
        /// Trigger-count threshold; the slider keeps edits between 1 and 999, and the default is 1.
        /// </summary>
        [Show]
        [Serialize]
        [Comment("発動回数")]
        [iSlider(1, 999)]
        [Customizable]
        private int _times = 1;

        /// <summary>
        /// Lists every PrototypeSkillBehaviour on the referenced component's GameObject and finds
        /// the reference in that list. If it is the third such component, the result is 2, so
        /// reordering the components changes the stored index.
        /// </summary>
        [Hide]
        private int GetObserveBehaviourIndex()
        {
            if (_observeBehaviour == null)
            {
                // 指してないときは-1
                return -1;
            }

            var behaviours = _observeBehaviour.GetComponents<PrototypeSkillBehaviour>();
            return behaviours.IndexOf(_observeBehaviour);
        }

        protected override Dictionary<string, object> GetSerializeParameters()
        {
            
            return new Dictionary<string, object>()
            {
                {"times", _times}, {"observeIndex", GetObserveBehaviourIndex()}
            };

        }

        [Hide]
        [DontSerialize]
        public override Type RuntimeType => typeof(StateExpirator_AtAffectCount);
    }
}
