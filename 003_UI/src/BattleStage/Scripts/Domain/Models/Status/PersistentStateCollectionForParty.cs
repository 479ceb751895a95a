/*
 * Keeps the persistent states that act on a whole party and tracks which units each one has
 * reached. Each shared state maps to a PartyStateApplicationInfo that records the applied unit IDs
 * and gives each unit its own state through GetPrivateState. Add starts a state on the active
 * members, and ApplyWhenNotYetApplied brings a later unit up to date; TrySetIDAsApplied marks each
 * unit, so no unit is started twice. Delete ends every unit's copy and then the shared state,
 * while the dead-unit, expiry, continue and dispose paths build on these steps. The party is
 * resolved through a weak reference on each use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;
using Program.Scripts.Utils;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Status
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// 引数でもらったパーティに作用するステート
    /// 
    /// 一つのステートに、複数のキャラクターが、配下に入っており、
    /// キャラクターに付与されている、ステートを管理している
    /// 
    /// パーティのキャラクターが全滅すると破棄される必要がある。
    /// そのため、WeadReferenceで保持
    /// </summary>
    [Serializable]
    public sealed class PersistentStateCollectionForParty : IDisposable
    {
        /// <summary>
        /// Each entry lives from Add until Delete, ResetOnContinue or Dispose; Dictionary.Add
        /// throws ArgumentException if the same state is added again while it is still registered.
        /// </summary>
        [Vexe.Runtime.Types.Hide] private Dictionary<IPersistentState, PartyStateApplicationInfo> _statusApplyInfos;
        /// <summary>
        /// Resolved again on every access by the properties below; nothing caches the party itself.
        /// </summary>
        [Vexe.Runtime.Types.Hide] private readonly BattleStage.Scripts.Utils.WeakReference<Party> _partyReference;

        public PersistentStateCollectionForParty(Party ownerParty)
        {
            _statusApplyInfos = new Dictionary<IPersistentState, PartyStateApplicationInfo>();
            _partyReference = new BattleStage.Scripts.Utils.WeakReference<Party>(ownerParty);
        }

        /// <summary>
        /// Builds a new list of the keys on every read, so callers get a snapshot and not the live
        /// key set.
        /// </summary>
        [Vexe.Runtime.Types.Show] private List<IPersistentState> PersistentStates => _statusApplyInfos.Keys.ToList();
        /// <summary>
        /// Unlike the member sequences below, this logs and then returns null, so ToUnit and a new
        /// PartyStateApplicationInfo receive null once the party is gone.
        /// </summary>
        [Vexe.Runtime.Types.Hide] private Party Party
        {
            get
            {
                var p = _partyReference.GetTarget();
                if (p == null)
                {
                    Debug.LogErrorFormat("{0}: Party参照がnull", nameof(PersistentStateCollectionForParty));
                }

                return p;
            }
        }

        /// <summary>
        /// No null check: it relies on the Party indexer finding the ID, so IDs must still belong
        /// to the party.
        /// </summary>
        private CharacterUnit ToUnit(UnitID unitId)
        {
            return Party[unitId];
        }

        [Vexe.Runtime.Types.Hide]
        private IEnumerable<CharacterUnit> DeployMembers
        {
            get
            {
                var p = _partyReference.GetTarget();
                if (p == null)
                {
                    Debug.LogErrorFormat("{0}: Party参照がnull", nameof(PersistentStateCollectionForParty));
                    return Enumerable.Empty<CharacterUnit>();
                }

                return p.GetAllUnits();
            }
        }

        /// <summary>
        /// Add uses this sequence; a collected party yields an empty sequence, so nothing is
        /// applied.
        /// </summary>
        [Vexe.Runtime.Types.Hide]
        private IEnumerable<CharacterUnit> ActiveMembers
        {
            get
            {
                var p = _partyReference.GetTarget();
                if (p == null)
                {
                    Debug.LogErrorFormat("{0}: Party参照がnull", nameof(PersistentStateCollectionForParty));
                    return Enumerable.Empty<CharacterUnit>();
                }

                return p.ActiveUnits;
            }
        }

        [Vexe.Runtime.Types.Hide]
        private IEnumerable<CharacterUnit> NonDeployMembers
        {
            get
            {
                var p = _partyReference.GetTarget();
                if (p == null)
                {
                    Debug.LogErrorFormat("{0}: Party参照がnull", nameof(PersistentStateCollectionForParty));
                    return Enumerable.Empty<CharacterUnit>();
                }

                return p.NonDeployedUnits;
            }
        }

        /// <summary>
        /// Party側と位置を同期する
        /// </summary>
        public bool Add(IPersistentState persistentState, SkillProcessData processData)
        {
            // The info holds the skill process data, which BeginApply later passes to the begin
            // effect.
            var applyInfo = new PartyStateApplicationInfo(processData, Party, persistentState);

            _statusApplyInfos.Add(persistentState, applyInfo);

            // TrySetIDAsApplied marks and filters in one step, so only units not yet marked are
            // started. For example, if A is already marked among active units A and B, only B
            // reaches BeginApply.
            ActiveMembers
                .Where(unit => applyInfo.TrySetIDAsApplied(unit.UnitID))
                .Foreach(unit => { BeginApply(unit, applyInfo); });

            // The result is true on every path that returns; a duplicate state fails by throwing
            // from Dictionary.Add.
            return true;
        }

        /// <summary>
        /// Walks every registered state for a unit that arrives after Add; a second call for the
        /// same unit starts nothing, because its ID is already marked in each info.
        /// </summary>
        public void ApplyWhenNotYetApplied(CharacterUnit unit)
        {
            var unitId = unit.UnitID;
            _statusApplyInfos
                .Where(x => x.Value.TrySetIDAsApplied(unitId))
                .Foreach(x => { BeginApply(unit, x.Value); });
        }


        /// <summary>
        /// The caller has already marked the unit as applied, so the early return for a missing
        /// effect set leaves it marked without the begin effect.
        /// </summary>
        private void BeginApply(CharacterUnit unit, PartyStateApplicationInfo applyInfo)
        {
            // UnitIdからapplyInfoをつかって、PersistentStateを取得
            var persistentState = applyInfo.GetPrivateState(unit);

            // ステートを新規に生成
            persistentState.StartApply(unit);

            // 効果がなくなっていることがあるので、警告
            if (persistentState.EffectSet == null)
            {
                BattleLogger.Log.Error(() =>
                        TextColorUtil.orange("BeginApply: 効果セットが既に破棄されています")
                    , persistentState);
                return;
            }

            // 開始効果を適用する
            persistentState.EffectSet.OnBeginState(applyInfo.ProcessData, unit, persistentState);
        }

        /// <summary>
        /// 状態を削除する
        /// </summary>
        public void Delete(IPersistentState status, StateEndReason reason = StateEndReason.Unknown)
        {
            // This overload passes no cause and defaults the reason to Unknown, whereas the other
            // overload defaults to Eliminated.
            Delete(status, null, reason);
        }

        /// <summary>
        /// 状態を削除する
        /// </summary>
        public void Delete(IPersistentState status, ISkillEffectSet cause,
            StateEndReason reason = StateEndReason.Eliminated)
        {
            // Unknown states are ignored, so deleting the same state twice has no effect the
            // second time.
            if (!_statusApplyInfos.TryGetValue(status, out var info))
            {
                return;
            }

            // The entry is removed before any EndApply call, so a Delete of this state made from
            // inside those calls returns early.
            if (!_statusApplyInfos.Remove(status))
            {
                return;
            }

            // AppIdsのユニット分、状態を解除
            info.AppliedIDs
                .Foreach(id =>
                {
                    // Each applied ID is turned back into a unit through the party, and that
                    // unit's own copy is ended with the same reason and cause as the shared state.
                    var unit = ToUnit(id);
                    // ステートの終了処理
                    var state = info.GetPrivateState(unit);
                    state.EndApply(unit, reason, cause);
                });
            // ステートの終了処理
            status.EndApply(null, reason, cause);
        }

        /// <summary>
        /// Immortal states stay on the dead unit, because the private routine filters them out.
        /// </summary>
        public void DeleteForDeadUnit(CharacterUnit unit)
        {
            PrivateDeleteForUnit(unit);
        }

        /// <summary>
        /// 解除できない系統状態を、この関数で解除している。
        /// 通常は行わない消去処理なので、注意すること
        /// </summary>
        private void PrivateDeleteForUnit(CharacterUnit unit)
        {
            var unitId = unit.UnitID;
            // Only non-immortal states already applied to this unit are ended, with TargetLost and
            // no cause; RemoveIDAsDead then clears the unit's mark in that info.
            _statusApplyInfos.Values
                .Where(x => !x.StateIsImmotal)
                .Where(x => x.AlreadyApplied(unitId))
                .Foreach(x =>
                {
                    // ステートの終了処理
                    x.GetPrivateState(unit).EndApply(unit, StateEndReason.TargetLost, null);
                    // 解除したことを削除
                    x.RemoveIDAsDead(unitId);
                });
        }

        /// <summary>
        /// True when any registered state has been applied to the unit, immortal ones included.
        /// </summary>
        public bool CheckStatusChanged(CharacterUnit unit)
        {
            return _statusApplyInfos.Any(x => x.Value.AlreadyApplied(unit.UnitID));
        }

        public void DeleteExpired()
        {
            // The keys are copied first because Delete removes entries, and removing from the
            // dictionary while enumerating it would throw InvalidOperationException.
            var expiredStates = _statusApplyInfos.Keys
                .Where(x => x.IsExpired)
                .ToList();
            expiredStates.Foreach(x => { Delete(x, StateEndReason.Expired); });
        }

        /// <summary>
        /// リスタートでこれらのステートで持つ個体を全部解除する
        /// その際、PartyStateApplicationInfoは、全部のステートのIDを保持しているので、
        /// 一からIDを振り直すために、全ステートから解除する必要がある
        /// </summary>
        public void ResetOnContinue()
        {
            // Every applied ID across all states is sent to PrivateDeleteForUnit, so a unit listed
            // under several states is passed once per listing.
            _statusApplyInfos.Values
                .SelectMany(x => x.GetAppliedIDs())
                .ForeachSafe(x => { PrivateDeleteForUnit(ToUnit(x)); });

            // Each info is reset, immortal ones included, before the whole map is dropped.
            _statusApplyInfos.Values.Foreach(x => { x.ResetOnContinue(); });

            // The shared states are not given EndApply here, unlike in Delete and Dispose.
            _statusApplyInfos.Clear();
        }

        /// <summary>
        /// Gives the categories of unexpired states, duplicates removed, in the order they first
        /// appear.
        /// </summary>
        public List<Category> GetStatusList()
        {
            return _statusApplyInfos.Keys
                .Where(x => x.IsNotExpired)
                .Select(x => x.Category)
                .Distinct()
                .ToList();
        }

        public IEnumerable<IPersistentState> GetEffectList()
        {
            // Returns the live key collection; enumerating it while states are added or deleted
            // throws InvalidOperationException.
            return _statusApplyInfos.Keys;
        }

        public IEnumerable<IPersistentState> GetActiveEffects()
        {
            // Skips inactive states and states whose effect set's persistent state is marked
            // Hidden; it reads EffectSet without a null check.
            return _statusApplyInfos.Keys
                .Where(x => x.IsActive && !x.EffectSet.PersistentState.Hidden);
        }

        public void Dispose()
        {
            // Copies the keys so that Delete can remove entries while each state is ended on its
            // units and then itself.
            var all = _statusApplyInfos.Keys.ToList();
            all.Foreach(x => { Delete(x, StateEndReason.Unknown); });
            _statusApplyInfos.Clear();
        }
    }
}
