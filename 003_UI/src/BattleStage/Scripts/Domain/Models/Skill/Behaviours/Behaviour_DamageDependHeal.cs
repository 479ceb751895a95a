/*
 * Heals the skill owner, or every deployed unit in the owner's party, by a share of the damage
 * that one behaviour of the same effect set dealt to the target. Initialize reads the share, the
 * behaviour index and the fellow flag. It then fixes two delegates: one chooses who gets healed,
 * the other sums the damage. OnTriggered picks the observed behaviour by index, sums its damage on
 * the target, scales it, and heals each chosen unit through BattleFacade.Heal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UI.Scripts.Parts;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_DamageDependHeal : ISkillBehaviourPart
    {
        public const string JN_AMOUNT = "amount";
        public const string JN_OBSERVE_INDEX = "observeIndex";
        public const string JN_FELLOW = "fellow";

        private float _effectAmount;
        private int _indexOfBehaviour;
        private bool _includeFellow;
        
        private Func<CharacterUnit, IEnumerable<CharacterUnit>> _filterFellow;
        private Func<CharacterUnit, SkillBehaviourID, float> _damageGivenByBehaviour;

        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _effectAmount = args[JN_AMOUNT].AsFloat;
            _indexOfBehaviour = args[JN_OBSERVE_INDEX].AsInt;
            _includeFellow = args[JN_FELLOW].AsBool;

            SetFilterFellow();

            _damageGivenByBehaviour = (unit, id) =>
            {
                // Sums the quantities of the target's reserved HP modifiers that came from the
                // given behaviour, then negates the sum: modifiers of -300 and -200 give 500.
                return -unit.Status.HP.ReservedModifiers
                    .Sum(modifier => modifier.BehaviourID == id ? modifier.Quantity : 0);
            };
        }

        private void SetFilterFellow()
        {
            if (_includeFellow)
            {
                // The fellow list is read when the heal runs, so it reflects the party's deployed
                // units at that moment.
                _filterFellow = unit => unit.FellowParty.DeployedUnits;
            }
            else
            {
                _filterFellow = unit => new List<CharacterUnit>() {unit};
            }
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            return DuplicationJudgement.Undecidable;
        }
        
        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target, IPersistentState state = null)
        {
            // 対象とするスキルの情報を取得
            var observeBehaviour = processData.EffectSet.Behaviours.ElementAt(_indexOfBehaviour);
            // ElementAt counts from zero over the effect set's behaviours, so observeIndex 1
            // observes the second behaviour.
            if (observeBehaviour == null) return;
            
            // effectUser
            var baseUnit = processData.OwnerUnit;
            var dataType = processData.GetDefaultHitDataType(behaviour);
            
            // 参照する対象スキルで与えたダメージの合計を取得
            var damage = _damageGivenByBehaviour(target, observeBehaviour.ID);

            // 取得した合計回復量を使用して処理
            var amount = _effectAmount * damage;
            
            // With amount 0.2 and damage 500, each chosen unit gets a heal hit of 100; the units
            // come from the owner, not from the damaged target.
            _filterFellow(baseUnit).Foreach(unit =>
            {
                BattleFacade.Heal(processData, unit, behaviour, new HitData(amount, dataType, InWaveAction.HitType.Heal));
            });
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
