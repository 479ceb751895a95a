/*
 * Sends part of the HP a unit has just lost back as temporal damage to the operator whose action
 * is being resolved. It works only inside a trigger that supplies an Event_UnitHPChange, and only
 * with a persistent state. A missing event or a missing operator is logged as an error and
 * skipped; a missing state returns without logging. Duplicates are settled by comparing
 * quantities.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.Utils;
using SimpleJSON;
using UI.Scripts.Parts;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    [System.Diagnostics.DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_DamageReflect : ISkillBehaviourPart
    {
        public const string JN_QUANTITY = "quantity";

        private float _quantity;

        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _quantity = args[JN_QUANTITY].AsFloat;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // FindSame is called without a predicate, and the quantities are compared through
            // AcceptGreater; if there is no match, the outcome is Undecidable.
            var overlapping = this.FindSame(earlierState);
            if (overlapping == null) return DuplicationJudgement.Undecidable;
            return _quantity.AcceptGreater(overlapping._quantity);
        }
        
        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            // Without a state nothing happens, so the reflect works only as the trigger of a
            // persistent state.
            if (state == null) return;
            
            var eventDamage = processData.GetDomainEvent<Events.Event_UnitHPChange>();
            if (eventDamage == null)
            {
                Debug.LogErrorFormat("ダメージ反射の計算のためのHP変更イベントが取得できません。T_OnTargetDamagedを使って下さい。スキル＝{0}#{1}", processData.SkillMaster.ID, processData.SkillMaster.Name);
                return;
            }

            // 計算式　簡易的にHP変更量で固定
            var realDamage = eventDamage.PreviousHP - eventDamage.NewHP;
            if (realDamage <= 0) return;
            var reflectDamage = realDamage * _quantity;

            // The recipient comes from the turn situation, so a reflect is possible only while an
            // operator's action is being resolved; a null operator is logged and skipped.
            var effectUser = TurnSituation.CurrentOperator; // 現在スキルの実行者ではないことに注意
            if (effectUser == null)
            {
                Debug.LogErrorFormat("ダメージ反射すべきアクティブスキルの使用者が特定できません。スキル＝{0}#{1}", processData.SkillMaster.ID, processData.SkillMaster.Name);
                return;
            }
            
            var dataType = processData.GetDefaultHitDataType(behaviour);
            // The owner unit of this reflect skill is passed along too, and the hit uses the
            // default hit data type with HitType.Normal.
            BattleFacade.GiveTemporalDamage(processData, effectUser, behaviour, processData.OwnerUnit, new HitData(reflectDamage, dataType, InWaveAction.HitType.Normal));
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        #region debug

        public string DebugDescription => ToString();

        #endregion
    }
}
