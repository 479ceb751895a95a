/*
 * Abstract base for the actions that run inside a wave: subclasses decide IsComplete, do the
 * game-side work in Process, return the playback in BuildAnimation, and finish in OnCompleted,
 * which runs once that playback is done. The base supplies shared helpers. It collects gold and
 * item drops for defeated enemies into two maps, and MakeSnapshot copies those maps into
 * per-timing model snapshots that are passed to the animation side. It also refreshes the
 * operator's status icons, sends skill-failure notices, lets subscribers observe interrupt phase
 * tasks, and settles end-of-action status on every unit of both parties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Debug.Skill;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Timeline;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.View;
using Program.Scripts.Domains.Battle;
using SimpleJSON;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    public abstract class ActionBase : IAction
    {
        /// <summary>
        /// Taken from the BattleController singleton when the action is constructed, so that
        /// controller must already exist; the send helpers skip silently when it is null.
        /// </summary>
        protected BattleSystemNotifyMessageManager NotifyMessage;

        /// <summary>
        /// Created lazily by InterruptEventAsObservable, so it stays null until something
        /// subscribes.
        /// </summary>
        Subject<PhaseTask> _onInterruptEventSubject;

        public CharacterUnit OperatorUnit { get; set; }

        /// <summary>
        /// 最終Wave冒頭とかの特殊状況で対象を絞ったりする
        /// </summary>
        public bool IsFinalWave { get { return SingletonMonoBehaviour<BattleController>.Instance.IsFinalWave; } }

        /// <summary>
        /// 壊れるマップギミックのドロップ管理用
        /// </summary>
        protected Dictionary<CharacterUnit, Item.DropItem> DropItemMap { get; private set; }
        /// <summary>
        /// Gold per defeated enemy, filled by PrepareDropItemMap and copied into every snapshot.
        /// </summary>
        protected Dictionary<CharacterUnit, int> DropGoldMap { get; private set; }

        public ActionBase(CharacterUnit operatorUnit)
        {
            OperatorUnit = operatorUnit;
            DropGoldMap = new Dictionary<CharacterUnit, int>();
            DropItemMap = new Dictionary<CharacterUnit, Item.DropItem>();
            NotifyMessage = SingletonMonoBehaviour<BattleController>.Instance.BattleMessageManager;
        }

        public abstract bool IsComplete { get; }

        public abstract void Process();

        public abstract IAnimation BuildAnimation();

        /// <summary>
        /// BuildAnimation()が再生完了したら呼ばれる
        /// </summary>
        public abstract void OnCompleted();

        public virtual void OnPrepareDropItem()
        {
        }

        /// <summary>
        /// Only a player-side operator outside PvP prepares drops. A target counts only when it is
        /// non-null, no longer exists, is an enemy and has a DropGroup. The first entry stored for
        /// a unit is kept: if the same target comes in twice, the gold and item fetched on the
        /// second pass are thrown away.
        /// </summary>
        protected void PrepareDropItemMap(IEnumerable<CharacterUnit> targets)
        {
            if (OperatorUnit.IsEnemy || SingletonMonoBehaviour<BattleController>.Instance.Type == BattleType.PvP)
            {
                return;
            }

            // プレイヤーが攻撃、敵が死亡したときにドロップ準備する
            foreach (var target in targets.Where(x => x != null))
            {
                if (target.Exists || !target.IsEnemy || target.DropGroup == null)
                {
                    continue;
                }

                // Gold is fetched before the item, and a target whose item comes back null still
                // keeps its gold entry.
                var goldAmount = target.DropGroup.GetDropGold();
                if (!DropGoldMap.ContainsKey(target))
                {
                    DropGoldMap.Add(target, goldAmount);
                }

                var dropItem = target.DropGroup.GetDropItem();
                if (dropItem == null)
                {
                    continue;
                }

                if (!DropItemMap.ContainsKey(target))
                {
                    DropItemMap.Add(target, dropItem);
                }
            }
        }

        /// <summary>
        /// 自分のステータスが変動していたら、状態異常アイコンを更新する
        /// </summary>
        protected void CheckStatusStep()
        {
            // Logs an error and does nothing for a unit that has already been removed, so a dead
            // operator never gets its icons refreshed.
            if (!OperatorUnit.Exists)
            {
                UnityEngine.Debug.LogErrorFormat("すでに消えたユニットのステータスを更新しようとしました");
                return;
            }

            // 行動開始前に状態異常状態が変更した場合
            if (OperatorUnit.CheckStatusChanged())
            {
                OperatorUnit.UpdateStatusEffect();
            }
        }

        protected void SendNotTargetMessage(string skillName)
        {
            if (NotifyMessage != null)
                NotifyMessage.Send(BattleSystemNotifyMessageManager.CreateNotUsedSkillMessage(skillName));
        }

        protected void SendCanNotUsedSkillMessage(string debuffName, string skillName)
        {
            if (NotifyMessage != null)
                NotifyMessage.Send(BattleSystemNotifyMessageManager.CreateDebuffMessage(debuffName, skillName));
        }

        public UniRx.IObservable<PhaseTask> InterruptEventAsObservable()
        {
            // The same subject is returned on every call, so all subscribers share one stream.
            return _onInterruptEventSubject ?? (_onInterruptEventSubject = new Subject<PhaseTask>());
        }

        protected void NotifyInterruptEvent(PhaseTask interruptPhaseTask)
        {
            // An interrupt raised before anyone has subscribed is dropped, not queued.
            if (_onInterruptEventSubject == null)
            {
                return;
            }

            _onInterruptEventSubject.OnNext(interruptPhaseTask);
        }

        /// <summary>
        /// 全ユニットの継続依存の状態異常やバフを終了の際に行うべきステータス補正完了させる（スキル発動終了時）
        /// </summary>
        protected void FixStatusForAllUnits()
        {
            // 自分のパーティに設定
            SingletonMonoBehaviour<BattleController>.Instance.Model.PlayerParty.GetAllUnits().Foreach(x => x.Status.DoForActionEnd());

            // 敵パーティのステータス設定
            SingletonMonoBehaviour<BattleController>.Instance.Model.EnemyParty.GetAllUnits().Foreach(x => x.Status.DoForActionEnd());
        }

        /// <summary>
        /// AnimationBuilderに渡すcopyされたModelの作成
        /// </summary>
        protected void MakeSnapshot(AttackAnimationTiming timing)
        {
            // Overwrites any snapshot already stored for this timing. The timeline is updated for
            // every timing except SameDamageKey. The drop maps are copied into new dictionaries,
            // so later drops do not show up in snapshots taken earlier.
            _modelSnapshots[timing] =
                ModelsSnapshot.Create(isPvP:SingletonMonoBehaviour<BattleController>.Instance.Type == BattleType.PvP,
                    isUpdateTimeLime:timing != AttackAnimationTiming.SameDamageKey,
                    dropItemMap:new Dictionary<CharacterUnit, Item.DropItem>(DropItemMap),
                    dropGoldMap:new Dictionary<CharacterUnit, int>(DropGoldMap));
        }

        #region デバッグ用

        /// <summary>
        /// Keyed by animation timing and passed as a whole to AnimationRequestData when animations
        /// are built.
        /// </summary>
        protected Dictionary<AttackAnimationTiming, ModelsSnapshot> _modelSnapshots = new Dictionary<AttackAnimationTiming, ModelsSnapshot>();

        public void DumpSnapshot(string message = "")
        {
        }

        #endregion
    }
}
