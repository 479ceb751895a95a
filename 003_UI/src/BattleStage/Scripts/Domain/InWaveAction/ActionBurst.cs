/*
 * An oracle assist attack that uses the skill of one party's leader in place of a skill the
 * operator owns. Before the action runs, it looks up the skill prefab for that leader's character
 * type and serializes it to JSON. It then parses the JSON into a skill master with a dummy ID and
 * wraps it as an ActiveSkill with no slot. Target selection and the rest of the attack come from
 * AttackActionBase. On completion the usage is recorded in the statistics, split by whether the
 * operator is an enemy.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Debug.Skill.OracleAssist;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    /// <summary>
    /// オラクルアシスト.
    /// </summary>
    public class ActionBurst : AttackActionBase
    {
        /// <summary>どっちのパーティのリーダーの技を使うか</summary>
        Party        _targetParty;

        protected override string ActionName { get { return "オラクルアシスト"; } }

        protected override PhaseTask.PhaseTaskType PhaseTaskType { get { return PhaseTask.PhaseTaskType.BURST; } }

        /// <summary>
        /// targetParty may differ from the operator's own party; only its Leader is read, and only
        /// when the skill is built.
        /// </summary>
        public ActionBurst(CharacterUnit operatorUnit, Party targetParty)
            : base(operatorUnit)
        {
            OperatorUnit  = operatorUnit;
            _targetParty  = targetParty;
        }

        /// <summary>
        /// Replaces whatever skill was selected with the generated oracle assist skill, then
        /// reports whether SelectTarget found targets for it.
        /// </summary>
        protected override bool PrepareSkillForAction()
        {
            SelectedActiveSkill = CreateOracleAssistSkill();
            return SelectTarget();
        }

        ActiveSkill CreateOracleAssistSkill()
        {
            // OracleAssistPrefabと同じ書式のScriptableObjectから生成して擬似的にActiveSkillを生成する
            var dataHolder = SingletonMonoBehaviour<OracleAssistDataHolder>.Instance;
            var leaderSkillPrefab = dataHolder.GetSkillPrefab(_targetParty.Leader.MasterData.CharacterType);
            var skillMaster = this.CreateSkillMasterFrom(leaderSkillPrefab);
            var oracleAssist = new ActiveSkill(skillMaster, SkillSlotIndex.None);
            return oracleAssist;
        }

        ISkillMaster CreateSkillMasterFrom(PrototypeActiveSkill source)
        {
            // PrototypeActiveSkillからJSON形式に一旦戻して再度ImmutableSkill化する
            var jObject = JSON.Parse(source.ToJson());
            // SkillMasterID.NewDummy gives the generated skill an ID that is not tied to a real
            // master entry.
            return new SkillParser().Parse(SkillMasterID.NewDummy(), jObject);
        }

        public override void OnCompleted()
        {
            // Statistics are recorded before the base completion logic runs.
            ModelRoot.Instance.Statistics.NotifyOracleAssistUsage(OperatorUnit.IsEnemy);
            base.OnCompleted();
        }

        void DebugBattleMessage(ref string msg, string OperatorUnitName, string TargetUnitName, int dummyDamage, bool exists)
        {
            msg = msg + TargetUnitName + "に" + dummyDamage + "のダメージ!! ";
            if (!exists)
            {
                msg = msg + "<color=red>" + TargetUnitName + "は倒れた！</color>" + "\n";
            }
        }
    }
}
