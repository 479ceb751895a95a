/*
 * Carries out a unit's skill turn. It chooses a skill and then its targets. If the chosen skill
 * has no valid target, it tries once more with the basic skill and tells the player that the first
 * skill went unused. Enemies, and players with auto enabled, choose through the AI selector; the
 * rest choose through the manual selector. Either selector can report a skill that a seal blocked,
 * which triggers a notice. After processing, a skill that actually fired is cleaned up. A skill
 * that a seal left inactive instead sends a notice to the player.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.View;
using UnityEngine;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    /// <summary>
    /// 力を溜めて放つ、当てるや防御行動
    /// </summary>
    public class ActionSkill : AttackActionBase
    {
        ActionBase _actionBaseImplementation;

        protected override string ActionName { get { return "スキル"; } }

        protected override PhaseTask.PhaseTaskType PhaseTaskType { get { return PhaseTask.PhaseTaskType.SKILL; } }

        public ActionSkill(CharacterUnit operatorUnit)
            : base(operatorUnit) { }

        protected override bool PrepareSkillForAction()
        {
            if (!OperatorUnit.Exists)
            {
                return false;
            }

            bool isNotUse = false;
            var isNotTargetError = false;
            var invoked = false;
            string notUsedtargetSkillName = string.Empty;
            // Runs at most twice when the basic skill reports IsBasicSkill. The first pass uses
            // the normal choice. A failed non-basic pick switches to the basic skill, and a failed
            // basic pick ends the action with false.
            while (!invoked)
            {
                // スキルを決定する
                SelectedActiveSkill = SelectSkill(isNotUse);

                // スキル対象を決める
                invoked = SelectTarget();
                if (invoked)
                {
                    break;
                }

                // 基本攻撃スキルの場合はターゲットが取得出来なかったら終了
                if (SelectedActiveSkill.IsBasicSkill)
                {
                    UnityEngine.Debug.Log(string.Format("<color=red>{0}の発動するスキルのターゲットがいないのでスキル不発</color>", OperatorUnit.MasterData.Name));
                    // This return skips the not-target message, even when an earlier non-basic
                    // skill also failed.
                    return false;
                }

                // ターゲットが取得できなかったら基本攻撃スキルを撃つ
                isNotUse = true;
                notUsedtargetSkillName = SelectedActiveSkill.Skill.Name;
                isNotTargetError = true;
            }

            // Sent only after the basic skill has found a target, naming the skill that had none.
            if (isNotTargetError)
            {
                SendNotTargetMessage(notUsedtargetSkillName);
            }

            return true;
        }

        protected override void DoAfterProcess()
        {
            // そっとシールによるスキルの不発ではスキルを発動していないので、ゲージを減らしたりしない
            if(!TurnSituation.Current.CurrentSkillSitutation.Inactivated)
            {
                SkillCleanup();
            }
            else
            {
                // AutoベーススキルシールによるAUTOスキルの不発
                // 「【○○ゲージ】のスキルシールによって封印されています」
                if((!OperatorUnit.IsEnemy) && (!SelectedActiveSkill.IsBasicSkill))
                {
                    // しかバフを復元するステートを保持しているのが、通常スキルの封印の場合は、
                    // Statusにセットするのではなく、filterに渡す仕組み。（暫定。ちゃんと設計したい）
                    var effectSetID = OperatorUnit.Status.SelectActiveSkillState.InactivityEffectSetID;
                    ExtraStateStaticInfo info;
                    // An effect ID that is null or not registered in ExtraStateInfos sends no
                    // message.
                    if(effectSetID != null && SingletonMonoBehaviour<BattleController>.Instance.ExtraStateInfos.TryGetValue(effectSetID, out info))
                    {
                        SendCanNotUsedSkillMessage(info.Name, SelectedActiveSkill.Skill.Name);
                    }
                }
            }

            // The base step runs whether or not the skill was inactivated.
            base.DoAfterProcess();
        }

        ActiveSkill SelectSkill(bool useBasicSkill)
        {
            // どうしても基本攻撃に切り替えたい場合は強制的に設定した上で返す
            if (useBasicSkill)
            {
                // Takes the basic skill directly, so no seal message is sent on this path.
                return OperatorUnit.CharacterSkills.BasicSkill;
            }

            // 自動進行時はAIによるスキル選択を行う
            ActiveSkill skill = null;
            ActiveSkill skillResult;
            if (IsSkillSelectAuto)
            {
                // 自動にした方ならAIによるスキル選択
                var selector = new AutoSkillSelector(OperatorUnit);
                skillResult = selector.Result;
                // A skill the selector blocked because of a seal, kept only to report it; the
                // result that is returned comes from selector.Result.
                skill = selector.SelectionFailedSkillBySeal;
            }
            else
            {
                // プレイヤーが自分で選ぶか、敵の行動が来たときの行動
                if(OperatorUnit.IsEnemy)
                {
                    return OperatorUnit.CharacterSkills.BasicSkill;
                }

                var selector = new SkillSelector(OperatorUnit);
                skillResult = selector.Result;
                skill = selector.SelectionFailedSkillBySeal;
            }

            if (skill != null)
            {
                // Autoベース魔法シールによるAutoベース魔法の不発
                // 「【○○ゲージ】の魔法シールによって封印されています」
                var effectSetID = OperatorUnit.Status.SelectActiveSkillState.BlockingEffectSetID;
                if (effectSetID != null)
                {
                    // デバフをスキルに持たせなくなったので、ここでの処理を変更
                    var debuffName = SingletonMonoBehaviour<BattleController>.Instance.ExtraStateInfos[effectSetID].Name;
                    SendCanNotUsedSkillMessage(debuffName, skill.Skill.Name);
                }
            }

            return skillResult;
        }

        bool IsSkillSelectAuto
        {
            // Enemies always choose automatically; for player units the auto option decides.
            get { return OperatorUnit.IsEnemy || SingletonMonoBehaviour<BattleController>.Instance.BattleOptionModel.EnableAuto.Property.Value; }
        }

        /// <summary>
        /// 選択したスキルの予約回数を減じて、次のスキル選択までのクールタイムを埋める
        /// </summary>
        void SkillCleanup()
        {
            if(SelectedActiveSkill == null)
            {
                return;
            }

            // Basic skills have no cast count or cool time to update.
            if(SelectedActiveSkill.IsBasicSkill)
            {
                return;
            }

            SelectedActiveSkill.DoCastTurn();

            // 敵のスキル選択情報UIの更新処理が入る
            if(!OperatorUnit.IsEnemy)
            {
                // Only player units have skill-selection UI to refresh.
                SingletonMonoBehaviour<BattleController>.Instance.InputController.SkillCleanup(OperatorUnit);
            }
        }
    }
}
