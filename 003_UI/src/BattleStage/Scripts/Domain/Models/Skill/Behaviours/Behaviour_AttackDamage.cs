/*
 * Deals direct attack damage. OnTriggered works out the element, decides one hit type for the
 * owner against the target, and builds hitCount temporal damage entries from the attack
 * multiplier. All the entries are handed to BattleFacade.GiveTemporalDamage in a single call. The
 * element comes from the definition, or from the skill process data when it is set to None.
 * Duplicate states are judged by comparing multipliers with AcceptGreater.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using SimpleJSON;
using UniRx;
using UnityEngine;
using DebugLogger = BattleStage.Scripts.Debug.DebugLogger;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    /// <summary>
    /// 直接攻撃によるダメージ
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_AttackDamage : ISkillBehaviourPart
    {
        public const string JN_QUANTITY = "quantity";
        public const string JN_HITS = "hitCount";
        public const string JN_ELEMENT = "element";

        /// <summary>
        /// 攻撃力の係数
        /// </summary>
        private float _quantity;
        private int _hitCount;
        /// <summary>
        /// Stored as a raw int and compared with (int)Element.None to choose where the element
        /// comes from.
        /// </summary>
        private int _element;
        private readonly BehaviourPartID _id = BehaviourPartID.New();


        public BehaviourPartID ID { get { return _id; } }

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            _quantity = args[JN_QUANTITY].AsFloat;
            _hitCount = args[JN_HITS].AsInt;
            _element = args[JN_ELEMENT].AsInt;
        }

        public Expirators.DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var found = this.FindSame<Behaviour_AttackDamage>(earlierState);
            if (null == found) return Expirators.DuplicationJudgement.Undecidable; // 未判定（異なる）
            return found._quantity.AcceptGreater(_quantity);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
          CharacterUnit target, IPersistentState state = null)
        {
            var element = GetElement(processData);

            var operatorUnit = processData.OwnerUnit;

            // The hit type is decided once, so every hit in this trigger shares it.
            HitType hitType = BattleFacade.DetermineHitType(processData, operatorUnit, target);
            // hitCount 3 yields three entries; 0 yields an empty array; a negative count makes
            // Enumerable.Range throw ArgumentOutOfRangeException.
            var hitData = Enumerable.Range(0, _hitCount)
                .Select(_ => BattleFormulas.Instance.NewTemporalDamage(operatorUnit, target, _quantity, hitType, element)).ToArray();
            BattleFacade.GiveTemporalDamage(processData, target, behaviour, hitData);
        }

        private Element GetElement(SkillProcessData processData)
        {
            // Example: with None in the definition, the attack takes the element carried in the
            // skill process data.
            if (_element == (int)Element.None)
            {
                return processData.Element;
            }
            else
            {
                return (Element)_element;
            }
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, Domain.Models.Skill.StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
