/*
 * Runs one skill for its owner unit in two phases. SelectTarget or ForceIncludeTarget first fills
 * TargetUnits with a target list for each non-delayed effect set, keyed by instance ID.
 * ProcessEffectSets then runs each set against those lists, once per distinct party for
 * party-status sets and once per unit otherwise. Selection must come before processing:
 * CreateNewSkillProcessData reads the dictionary by key, so a set with no entry throws, and that
 * error is logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill
{

    /// <summary>
    /// 発動器
    /// </summary>
    public class SkillInvoker : ISkillInvoker
    {
        private SkillMaster _skillMaster;
        public ISkillMaster SkillMaster => _skillMaster;

        /// <summary>
        /// The skill's user; every selector and every effect set runs from its point of view.
        /// </summary>
        public CharacterUnit OwnerUnit { get; }
        /// <summary>
        /// 対象キャラのリストのdict
        /// </summary>
        public Dictionary<EffectSetInstanceID, List<CharacterUnit>> TargetUnits { get; }

        public SkillInvoker(SkillMaster master, CharacterUnit ownerUnit)
        {
            _skillMaster = master;
            OwnerUnit = ownerUnit;
            TargetUnits = new Dictionary<EffectSetInstanceID, List<CharacterUnit>>();
        }
        /// <summary>
        /// Auto skills do not write their main targets into the current turn situation.
        /// </summary>
        private bool IsAutoSkill => _skillMaster is SkillMaster_Auto;


        /// <summary>
        /// 対象の選定から実行までを一気に行う
        /// </summary>
        public void SelectAndProcess()
        {
            // Any exception is logged together with the skill and then swallowed, so the caller
            // never sees a failure.
            try
            {
                if (SelectTarget())
                {
                    ProcessEffectSets();
                }
            }
            catch (Exception e)
            {
                BattleLogger.Log.Exception(() => Program.Scripts.Utils.TextColorUtil.orange("オートスキル付与でエラーが発生しました（詳細は次の別のエラーログで）"), e, _skillMaster);
            }
        }
        
        /// <summary>
        /// ターゲットを選択する
        /// スキル使用者視点で自分/敵tどうかの指定になる
        /// </summary>
        public bool SelectTarget()
        {
            //単体選出
            var mainTargetUnits = _skillMaster.TargetSelector.Select(OwnerUnit);
            // Only non-auto skills publish their main targets to TurnSituation.Current.
            if (!IsAutoSkill)
            {
                TurnSituation.Current.CurrentSkillSitutation.MainTargets = mainTargetUnits;    
            }
            
            // With no main target, false is returned, TargetUnits is left as it was and
            // SelectAndProcess skips processing.
            if (!mainTargetUnits.Any())
            {
                //対象がいなくなった（オーバーキル）
                return false;
            }

            // EffectSets leaves out delayed sets, so those get no entry in TargetUnits.
            foreach (var effectSetBase in _skillMaster.EffectSets)
            {
                IEnumerable<CharacterUnit> seletedActors;
                //継承の場合はメイン都度の継承
                if (effectSetBase.TargetSelector == SkillEffectSet.Inherit || effectSetBase.TargetSelector == null )
                {
                    seletedActors = mainTargetUnits;
                }
                //指定があれば、その指定から選択する
                else
                {
                    seletedActors = effectSetBase.TargetSelector.Select(OwnerUnit);
                }
                
                //登録
                TargetUnits[effectSetBase.InstanceID] = seletedActors.ToList();
            }

            // True means every non-delayed set now has a target list, although a set with its own
            // selector may have an empty one.
            return true;
        }

        /// <summary>
        /// 反撃用の強制選出
        /// </summary>
        public void ForceIncludeTarget(CharacterUnit unit)
        {
            // The counter target is passed in, so the main targets are chosen with that unit taken
            // into account.
            var mainTargetUnits = _skillMaster.TargetSelector.SelectForCounter(OwnerUnit, unit);
            if (!IsAutoSkill)
            {
                //メイン条件として状況に保存
                TurnSituation.Current.CurrentSkillSitutation.MainTargets = mainTargetUnits;    
            }
            
            foreach (var effectSetBase in _skillMaster.EffectSets)
            {
                IEnumerable<CharacterUnit> seletedActors;
                //オーバーライドがある場合はここで計算する
                if (effectSetBase.HasOverrideTargetSelector)
                {
                    seletedActors = effectSetBase.TargetSelector.Select(OwnerUnit);
                }
                else
                {
                    //反撃対象は継承にせよ専用ターゲットにせよ主対象に入ってる
                    seletedActors = mainTargetUnits;
                }

                // The indexer overwrites any earlier list for the same instance ID, so calling
                // this after SelectTarget replaces those targets.
                TargetUnits[effectSetBase.InstanceID] = seletedActors.ToList();
            }
        }

        public IEnumerable<CharacterUnit> EnumAllTargets()
        {
            // Merges all target lists with duplicates removed, so a unit hit by several sets
            // appears once.
            return TargetUnits.SelectMany(x => x.Value).Distinct();
        }
        
        /// <summary>
        /// 効果の実行
        /// </summary>
        public void ProcessEffectSets()
        {
            foreach (var effectSet in _skillMaster.EffectSets)
            {
                try
                {
                    // Each set runs in its own try block, so one failing set is logged and the
                    // following sets still run.
                    ProcessForEffectSet(effectSet);
                }
                catch (Exception e)
                {
                    BattleLogger.Log.Exception(() => Program.Scripts.Utils.TextColorUtil.orange("効果セット処理でエラーが発生しました（詳細は次の別のエラーログで）"), e, effectSet);
                }
                
            }
        }

        private SkillProcessData CreateNewSkillProcessData(SkillEffectSet effectSet)
        {
            var queue = _skillMaster.Element;
            // The skill's Element is passed in the queue position of CreateNew.
            var processData = SkillProcessData.CreateNew(queue, effectSet, OwnerUnit);
            //ターゲットの指定
            processData.TargetUnits = TargetUnits[effectSet.InstanceID];
            return processData;
        }

        private void ProcessForEffectSet(ISkillEffectSet effectSet)
        {
            // Cast with as: any other ISkillEffectSet implementation gives null, which fails in
            // the next call and is caught in ProcessEffectSets.
            var newSet = effectSet as SkillEffectSet;
            var processData = CreateNewSkillProcessData(newSet);

            //スキル開始イベント
            EventCenter.Fire(new Event_ProcessEffectSetBegin(processData));

            //ターゲティングの処理
            var targetUnits = TargetUnits.TryGetValue(newSet.InstanceID, out var units) ? units : processData.TargetUnits;

            // Party-status sets run once per distinct party among the targets; for example, three
            // targets with two in party A and one in party B give two calls.
            if (effectSet.IsPartyStatus())
            {
                //所属パーティとして指定されたユニットを所属パーティで重複管理できない
                var parties = targetUnits.Select(target => target.FellowParty).Distinct();
                parties.Foreach(party =>
                {
                    newSet.ProcessForParty(party, processData, OwnerUnit);
                });
                return;
            }

            //単発の場合
            targetUnits.Foreach(target =>
            {
                // Any other set runs once for each target, in list order.
                newSet.ProcessForUnit(processData, OwnerUnit, target);
            });
        }

    }
}
