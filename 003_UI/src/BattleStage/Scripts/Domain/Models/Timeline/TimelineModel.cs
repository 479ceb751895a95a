/*
 * Keeps a battle's turn order as a list of at most six confirmed reservations, a pool of next
 * candidates and one lane per unit that produces that unit's items. Refilling recalculates every
 * candidate for the next reserved turn, sorts them, moves the smallest into the reservations and
 * asks that unit's lane for its following candidate. Death, agility, numerator, freeze and in-wave
 * deploy changes work the same way: they push reservations from some index back into the
 * candidates, adjust the affected unit, then refill. Dequeue takes the head, appends its ticks to
 * the per-turn history and refills one slot. TimelineItemFactoryForUnit builds one unit's chain of
 * items, starting from an offset and then following the previous item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Status;
using DG.Tweening;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Utils;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// Builds successive TimelineItems for one unit. The first item starts from the unit and
    /// Offset, and each later one follows the previous item, so the chain lives in
    /// _lastCreatedItem.
    /// </summary>
    public class TimelineItemFactoryForUnit
    {
        private readonly Random _random;
        /// <summary>
        /// Read through TryGetTarget in UnitID and CreateNew, which throw NullReferenceException
        /// when no target comes back.
        /// </summary>
        private readonly BattleStage.Scripts.Utils.WeakReference<CharacterUnit> _unit;

        /// <summary>
        /// Null means the next CreateNew starts a new chain from Offset rather than from a previous
        /// item.
        /// </summary>
        [Show]
        private TimelineItem _lastCreatedItem;

        public
        TimelineItemFactoryForUnit(CharacterUnit characterUnit, Random random)
        {
            _unit = new BattleStage.Scripts.Utils.WeakReference<CharacterUnit>(characterUnit);
            _random = random;
            Offset = 0f;
        }

        /// <summary>
        /// Only read while _lastCreatedItem is null. It is set by SetOffsetAndStartingItems or
        /// ClearOnContinue.
        /// </summary>
        [Show]
        internal float Offset { get; set; }


        public UnitID UnitID
        {
            get
            {
                CharacterUnit unit;
                if (!_unit.TryGetTarget(out unit))
                {
                    throw new NullReferenceException("CharacterUnitが破棄された模様");
                }
                return unit.UnitID;
            }
        }

        [Show]
        internal CharacterUnit CharacterUnit
        {
            get
            {
                return _unit.GetTarget();
            }
        }


        public void SetOffsetAndStartingItems(float startingTicks, float deployValue)
        {
            // Example: startingTicks 120, and the calculator yields 30 ticks, giving Offset = 120
            // + (-30) = 90.
            Offset = startingTicks + DeployValueToOffset(deployValue);
        }

        private float DeployValueToOffset(float deployValue)
        {
            // Each call consumes one random draw. The calculator's Ticks is negated, so a larger
            // result lowers the offset.
            var calc = new TickCalculator(CharacterUnit.Status.Agility, _random.value, deployValue);
            return -(calc.Ticks);
        }

        public ITimelineItem CreateNew(int nextTurn)
        {
            CharacterUnit unit;
            if (!_unit.TryGetTarget(out unit))
            {
                throw new NullReferenceException("CharacterUnitが破棄された模様");
            }

            // Continues the unit's chain and records the new item as the chain's latest.
            return CreateContiunousIncrement(nextTurn, unit);
        }

        public ITimelineItem CreateNewAsImmediate(int turnOfUnit, float ticks)
        {
            // Stands outside the chain: _lastCreatedItem is not updated, and the item is placed at
            // the current turn plus one with the given ticks.
            return new TimelineImmediateItem(CharacterUnit, TurnSituation.Current.Turn + 1, turnOfUnit, ticks);    
        }


        /// <summary>
        /// The first call builds from the unit and Offset and later calls build from the previous
        /// item. Every call consumes one random draw.
        /// </summary>
        private ITimelineItem CreateContiunousIncrement(int nextTurn, CharacterUnit unit)
        {
            TimelineItem newItem;
            if (_lastCreatedItem == null)
            {
                newItem = new TimelineItem(unit, nextTurn, _random.value, Offset);
            }
            else
            {
                newItem = new TimelineItem(_lastCreatedItem, nextTurn, _random.value);
            }
            _lastCreatedItem = newItem;
            return newItem;
        }

        /// <summary>
        /// Drops the chain so the next CreateNew restarts from the given offset.
        /// </summary>
        public void ClearOnContinue(float offset)
        {
            _lastCreatedItem = null;
            Offset = offset;
        }
        
    }

    public class TimelineModel
    {

        /// <summary>
        /// FillItemsCore tops the reservations up to this count, and ReorderOnInsertion refills
        /// against it.
        /// </summary>
        public
        const int MAX_RESERVED_ITEM_COUNT = 6;
        /// <summary>
        /// Replaced only by InitializeOnWaveBegin.
        /// </summary>
        private static TimelineModel _theInstance;

        /// <summary>
        /// Events for the view. Reservations add events, PushBackLastItem removes them, and
        /// GetSnapshot harvests them.
        /// </summary>
        [Show]
        private readonly TimelineEventStore _events = new TimelineEventStore();

        // 確定済の行動予約
        [Show]
        private readonly List<ITimelineItem> _reservedItems = new List<ITimelineItem>(16);

        // 各unitのタイムアイテムを作っていくクラス
        private Dictionary<UnitID, ITimelineUnitLane> _unitLanes = new Dictionary<UnitID, ITimelineUnitLane>();

        // 次回の候補を持っているリスト
        [Show]
        private List<ITimelineItem> _nextCanditates = new List<ITimelineItem>();
        /// <summary>
        /// Dequeue appends one entry per dequeued item. GetTicksAtTurn reads past the end of this
        /// list into _reservedItems.
        /// </summary>
        [Show]
        private List<float> _tickAtTurn = new List<float> { 0f }; // 1ターン目開始のWはindex = 0

        private bool
        _isReorderig;

        public TimelineModel()
        {
            
        }

        public static TimelineModel Instance
        {
            get { return _theInstance; }
        }

        /// <summary>
        /// A new instance, with TickCalculator constants reset, is made only on the first wave or
        /// when none exists. On later waves the instance is kept, so tick history and old lanes
        /// carry into ResetParties.
        /// </summary>
        public static void InitializeOnWaveBegin(bool isFirstWave)
        {
            if (_theInstance == null || isFirstWave)
            {
                TickCalculator.InitializeConstants();

                _theInstance = new TimelineModel();
            }

            _theInstance.ResetParties();
            
        }

        internal TimelineEventStore Events
        {
            get
            {
                return _events;
            }
        }


        /// <summary>
        /// The unit's last matching reservation is its furthest one. Without a reservation the
        /// lane's last deployed item is used, and an unknown unit gives null.
        /// </summary>
        internal ITimelineItem GetLatestItem(UnitID id)
        {
            var item = _reservedItems.LastOrDefault(x => x.UnitID == id);
            if (item != null)
            {
                return item;
            }
            ITimelineUnitLane lane;
            if (_unitLanes.TryGetValue(id, out lane))
            {
                return lane.LatestDeployedItem;
            }
            return null;
        }


        /// <summary>
        /// アプリの起動時や再開時に補充用アイテムをタイムライン先頭付近に表示するための、スナップショット
        /// 現在のターンの行動者情報、待機者のアイテム上にAction終了したアイテムを表示
        /// </summary>
        public
        List<TimelineEvent>
        GetSnapshot()
        {
            // Only initial-deploy, next-action and dead events are kept from the harvested events.
            var events = _events.HarvestEvents().Where(x => x.EventType == TimelineEventType.InitialDeploy || x.EventType == TimelineEventType.NextAction || x.EventType == TimelineEventType.Dead).ToList();
            // リストに含まれていないIDをTimelineEvent化

            var otherEvents = _reservedItems.Where(x =>
            {
                // Reservations whose ID matches no kept event are appended as Normal events after
                // the kept ones, in reservation order.
                return events.All(e => e.ID != x.ID);
            }
            ).Select(x => new TimelineEvent(x,TimelineEventType.Normal));
            events.AddRange(otherEvents);
            return events;
        }

        private void DumpSnapshot(IEnumerable<TimelineEvent> events)
        {
            // Writes one indexed line per event. The joined text is handed to the logger as a
            // delegate.
            var sb = new StringBuilder("Get Timeline Snapshot");
            sb.AppendLine();
            events.Foreach((x, i) =>
            {
                sb.AppendFormat("  [{0}]: {1}", i, x.Dump());
                sb.AppendLine();
            });
            BattleLogger.Log.Info(() => sb.ToString());
        }


        private void ResetParties()
        {
            if(BattleController.Instance.Type != BattleType.Tutorial)
            {
                // Outside tutorials every reservation is first moved back to the candidates. In
                // tutorials the reservations are simply cleared further down.
                PushBackBehindItems(0);
                // 待機ノードの生存者のアイテム予約情報は一度後ろにプッシュする。そうしないと毎ターンの消費剰余Cumulativeがアクションの合間に加算されてしまう。
                _nextCanditates.Where(x => !x.Unit.IsEnemy)
                    .Foreach(x =>
                    {
                        _unitLanes[x.UnitID].PushbackOnceReservedItem(x);
                    });
            }
            // レーンは作り直すが、UnitLaneは一旦保持しておき、生ユニットはそれをベースにする
            var oldLanes = _unitLanes;
            // A new lane dictionary drops lanes of units no longer active. Allies are rebuilt from
            // their old lanes, while enemies always get new ones. FillItemsCore then runs without
            // an old list, so each refilled reservation logs InitialDeploy.
            _unitLanes = new Dictionary<UnitID, ITimelineUnitLane>();
            _nextCanditates = new List<ITimelineItem>();
            ResetAlly(oldLanes);
            ResetEnemy();
            _reservedItems.Clear();
            FillItemsCore();

        }

        private float GetInitialDeployValue(CharacterUnit unit)
        {
            // Allies always deploy with zero, and only enemies use the formula.
            if (!unit.IsEnemy)
            {
                return 0f;
            }
            return BattleFormulas.Instance.GetActOrderVariableInitialDeployValue(unit);
        }



        private void ResetAlly(Dictionary<UnitID, ITimelineUnitLane> oldLanes)
        {
            var player = ModelRoot.Instance.PlayerParty;
            var units = player.ActiveUnits;
            units.Foreach(unit =>
            {
                ITimelineUnitLane lane;
                if (BattleController.Instance.Type == BattleType.Tutorial)
                {
                    lane = new Tutorial.TutorialBattleTimelineUnitLane(unit);
                }
                else if (oldLanes.TryGetValue(unit.UnitID, out lane))
                {
                    // The ally's new lane is built on its previous lane, so its progress carries
                    // across the wave.
                    lane = new TimelineUnitLane(unit, lane);
                }
                else
                {
                    lane = new TimelineUnitLane(unit);
                }
                _unitLanes[unit.UnitID] = lane;
                PrepareCandidateForStart(lane);
            });
        }

        private void ResetEnemy()
        {
            var enemy = ModelRoot.Instance.EnemyParty;
            var units = enemy.ActiveUnits;
            units.Foreach(unit =>
            {
                var deploy = GetInitialDeployValue(unit);
                var lastTurnTicks = _tickAtTurn.Last();
                ITimelineUnitLane lane;
                if (BattleController.Instance.Type == BattleType.Tutorial)
                {
                    lane = new Tutorial.TutorialBattleTimelineUnitLane(unit);
                }
                else
                {
                    // Enemies start from the last recorded turn tick, adjusted by their deploy
                    // value.
                    lane = new TimelineUnitLane(unit, lastTurnTicks, deploy);
                }
                _unitLanes[unit.UnitID] = lane;
                PrepareCandidateForStart(lane);
            });
        }


        private void PrepareCandidateForStart(ITimelineUnitLane lane)
        {
            // A unit that already has a candidate gets no second one.
            var item = _nextCanditates.FirstOrDefault(x => x.UnitID == lane.UnitID);
            if (item != null)
            {
                return;
            }
            // The turn is 0 before any TurnSituation exists, otherwise the current turn plus the
            // reservation count. A lane returning null leaves its unit without a candidate.
            var turn = TurnSituation.Current != null
                ? TurnForNextReserveItem
                : 0;
            item = lane.NextItemToReserve(turn);
            if (item == null)
            {
                return;
            }
            _nextCanditates.Add(item);
        }


        public int GetCurrentTurnOfUnit(UnitID unitId)
        {
            ITimelineUnitLane lane;
            // Returns 0 for a null ID, an unknown unit, or a unit with no deployed item yet.
            if (unitId == null || !_unitLanes.TryGetValue(unitId, out lane))
            {
                return 0;
            }
            var item = lane.LatestDeployedItem;
            if (item == null)
            {
                return 0;
            }
            return item.TurnOfUnit;
        }


        public ITimelineItem PeekNext()
        {
            return _reservedItems.Count == 0 ? null : _reservedItems[0];
        }

        public ITimelineItem Dequeue()
        {
            // An empty list returns null with no side effects.
            var item = PeekNext();
            if (item == null)
            {
                return item;
            }
            _reservedItems.Remove(item);
            if (item.Ticks < 0f)
            {
                // Negative ticks repeat the last history value instead. Example: history [0, 40]
                // with item ticks -5 appends 40.
                _tickAtTurn.Add(_tickAtTurn.LastOrDefault());
            }
            else
            {
                _tickAtTurn.Add(item.Ticks);
            }

            Events.AddEvent(item, TimelineEventType.NextAction);
            // One slot is refilled before the item is baked and stored as its lane's latest
            // deployed item. LastReservedTurn already counts the shortened list.
            var addedNext = AddNextItemFromCandidates();

            var baked = item.Bake();
            _unitLanes[item.UnitID].LatestDeployedItem = baked;
            return baked;
        }

        /// <summary>
        /// エンカウントの度中にする項目
        /// 死んだキャラのアイテムをリリースし、後続ユニットの調整と、Pushbackの調整を行う。
        /// </summary>
        public void ProcessDeadUnit(CharacterUnit unit)
        {
            ITimelineUnitLane lane;
            // Units with no lane, or a null lane, are ignored.
            if (!_unitLanes.TryGetValue(unit.UnitID, out lane) || lane == null)
            {
                return;
            }

            // The copy is passed to FillItemsCore so refilled items log no InitialDeploy event.
            var oldReservedItemList = new List<ITimelineItem>(_reservedItems);
            // UnitLaneの放棄
            var targetIndex = _reservedItems.FindIndex(x => x.UnitID == unit.UnitID);
            if (targetIndex >= 0)
            {
                // The dead unit's first reservation and everything after it go back to the
                // candidates. Items ahead of it keep their places.
                PushBackBehindItems(targetIndex);
                // targetindexの跡が死んだユニットのアイテム
            }
            // ReservedとCandidateを開放
            lane.ClearAsDead();
            // This also drops the dead unit's pushed-back items. AddNextItemFromCandidates
            // likewise discards any candidate whose lane is gone.
            _nextCanditates.RemoveAll(x => x.UnitID == unit.UnitID);
            _unitLanes.Remove(unit.UnitID);

            // 再生成
            FillItemsCore(oldReservedItemList);
        }

        public void ProcessInWaveDeploy(CharacterUnit unit)
        {
            ITimelineUnitLane lane;
            if (!_unitLanes.TryGetValue(unit.UnitID, out lane))
            {
                // An existing lane is reused. A unit without one gets a lane positioned by the
                // in-wave deploy value.
                lane = CreateLaneOnInWaveDeploy(unit);
                _unitLanes[unit.UnitID] = lane;
            }
            // 通常だと → 現状ターン消費Tがあるので+1ターンで取得
            var newItem =  lane.NextItemToReserve(TurnForNextReserveItem);
            // The deployed unit's first item is placed by ordering among the reservations. Its
            // second item becomes its candidate unless the unit already holds one.
            InsertWithProperOrder(newItem,TimelineEventType.InWaveDeploy);
            var nextItem = _nextCanditates.Any(x => x.UnitID == unit.UnitID)
                ? null
                : lane.NextItemToReserve(TurnForNextReserveItem);
            if (nextItem != null)
            {
                _nextCanditates.Add(nextItem);
            }
        }

        /// <summary>
        /// 行動中：AGI変更
        /// HPの増減はこれに含まない
        /// </summary>
        public void RecalcOnAgilityChange(CharacterUnit unit)
        {
            // Units that no longer exist are ignored.
            if (!unit.Exists)
            {
                return;
            }
            var oldReservedItemList = new List<ITimelineItem>(_reservedItems);
            _isReorderig = true;
            // If the unit holds no reservation, nothing is pushed back and only its candidate is
            // recalculated.
            var targetIndex = _reservedItems.FindIndex(x => x.UnitID == unit.UnitID);
            if (targetIndex >= 0)
            {
                // 壊す
                PushBackBehindItems(targetIndex);
            }
            // 情報を作り直す
            RecalcAllNonReserverItemsForUnit(unit);
            // Refilling from the pushed-back pool re-sorts the unit's items against the others.
            FillItemsCore(oldReservedItemList);
            _isReorderig = false;
        }

        /// <summary>
        /// 行動中：分子変更
        /// </summary>
        public void RecalcOnNueratorModified(CharacterUnit unit, float quantity)
        {
            if (!unit.Exists)
            {
                return;
            }
            var oldReservedItemList = new List<ITimelineItem>(_reservedItems);
            // A negative quantity pushes back the whole list, so every reservation is re-sorted.
            // Otherwise only the unit's first reservation onward is pushed back, and nothing is
            // pushed back if it has none.
            var targetIndex = quantity < 0f ? 0 : _reservedItems.FindIndex(x => x.UnitID == unit.UnitID);
            if (targetIndex >= 0)
            {
                // 壊す
                PushBackBehindItems(targetIndex);
            }
            // Only the unit's candidate is shifted. Its items still in the lane are not touched
            // here.
            ShiftNumeratorForUnit(unit, quantity);
            // 追加
            FillItemsCore(oldReservedItemList);
        }


        public void
        FreezeTickForUnit(CharacterUnit unit,
            IPersistentState stateCaused)
        {
            if (!unit.Exists)
            {
                return;
            }
            var oldReservedItemList = new List<ITimelineItem>(_reservedItems);
            var targetIndex = _reservedItems.FindIndex(x => x.UnitID == unit.UnitID);
            if (targetIndex >= 0)
            {
                PushBackBehindItems(targetIndex);
            }
            // Freezing parks the unit's candidate in its lane, so refilling skips the unit.
            SetFreezeNonReserverItemsForUnit(unit, stateCaused, true);

            FillItemsCore(oldReservedItemList);
        }
        public void
        UnfreezeTickForUnit(
            CharacterUnit unit,
            IPersistentState stateCaused)
        {
            // 凍結解除は先頭に挿入
            if (!unit.Exists)
            {
                return;
            }
            var oldReservedItemList = new List<ITimelineItem>(_reservedItems);
            // Every reservation is pushed back, so the unfrozen unit's new candidate can be sorted
            // ahead of all of them.
            PushBackBehindItems(0);
            SetFreezeNonReserverItemsForUnit(unit, stateCaused, false);

            FillItemsCore(oldReservedItemList);

        }

        public void
        FillItems()
        {
            // Passing a copy keeps refills from logging InitialDeploy events.
            FillItemsCore(new List<ITimelineItem>(_reservedItems));
        }

        /// <summary>
        /// 休息からの再開の場合
        /// </summary>
        public
        void
        ResetOnContinue()
        {
            // Reservations and candidates are dropped, but the tick history is kept, so restarted
            // lanes begin at the last recorded turn tick.
            _reservedItems.Clear();
            _nextCanditates = new List<ITimelineItem>();
            var lastTurnTicks = _tickAtTurn.Last();
            var player = ModelRoot.Instance.PlayerParty;
            var actives = player.ActiveUnits.ToList();
            var nonDeploynits = player.NonDeployedUnits.ToList();
            // NonDeployedにあるユニットのUnitLaneを削除 生きたユニットが5体以上の場合に行う
            if (actives.Count >= 5)
            {
                // This runs only with five or more active allies. It removes lanes belonging to
                // non-deployed party members.
                _unitLanes
                    .Where(pair => nonDeploynits.Any(u => u.UnitID == pair.Key))
                    .ToList()
                    .ForEach(unitLane => _unitLanes.Remove(unitLane.Key));
            }
            // Frozen lanes are skipped, so they produce no candidate until unfrozen.
            _unitLanes.Values.Where(x => !x.IsFreezed).Foreach(x =>
            {
                x.ClearOnContinue(lastTurnTicks);
                PrepareCandidateForStart(x);
            });
            // 毎ターンの始まりに治療行動する際の最適化のため行動候補を配置、開始時ターン消費のPushBackはしない。
            Events.Clear();
            // Events were cleared just before, so every refilled reservation logs a fresh
            // InitialDeploy event.
            FillItemsCore();
        }

        private void FillItemsCore(List<ITimelineItem> oldList = null)
        {
            // Exactly `left` attempts are made. Example: four reservations give two attempts.
            var left = MAX_RESERVED_ITEM_COUNT - _reservedItems.Count;
            Enumerable.Range(0, left).Foreach(_ =>
            {
                // A null result means no candidates remain, so the list can stay shorter than six.
                var reserved = ReserveNext();
                if (reserved == null)
                {
                    return;
                }

                // Callers that pass an old list suppress the InitialDeploy event.
                if (oldList == null)
                {
                    Events.AddEvent(reserved,TimelineEventType.InitialDeploy);
                }

            });
        }


        private
        int
        TurnForNextReserveItem
        {
            // Example: turn 3 with six reservations gives 9.
            get
            {
                // もし一ターンすべての予約が実施されて無かった場合(つまりCurrentTurn.Turn ==　_reservedItems.Count())は
                // リスト末尾のターン＋1
                return TurnSituation.Current.Turn + _reservedItems.Count;
            }
        }


        /// <summary>
        /// History covers early turns and reservations cover later ones. Example: five history
        /// entries and turn 6 give excess 1, so _reservedItems[1].Ticks is returned.
        /// </summary>
        public
        float
        GetTicksAtTurn(int turn)
        {
            if (turn < _tickAtTurn.Count)
            {
                return _tickAtTurn[turn];
            }
            var excess = turn - _tickAtTurn.Count;
            if (_reservedItems.Count > excess)
            {
                return _reservedItems[excess].Ticks;
            }
            // コーナーケース：まだ決定してないターンのアイテムを依頼された
            var message = string.Format ("未確定ターンのTicks取得要求です！ turn = {0}, count={2} > excess={1}", turn, excess, _reservedItems.Count);
            Debug.LogErrorFormat(message);
            // Beyond both lists, an error is logged and the furthest known tick is returned: the
            // last reservation if any, otherwise the last history value.
            return _reservedItems.Count > 0 ? _reservedItems.Last().Ticks : _tickAtTurn.LastOrDefault();
        }




        private
        ITimelineUnitLane
        CreateLaneOnInWaveDeploy(CharacterUnit unit)
        {
            // The lane starts from the last recorded turn tick, moved by the in-wave deploy value.
            var deploy = BattleFormulas.Instance.GetActOrderVariableInWaveDeployValue(unit);
            var lastTurnTicks = _tickAtTurn.Last();
            return new TimelineUnitLane(unit, lastTurnTicks, deploy);
        }

        private
        void
        RecalcAllNonReserverItemsForUnit(CharacterUnit unit)
        {
            // Without a turn in progress, a lane, or a candidate there is nothing to recalculate.
            // A missing lane is only logged as a warning.
            if (TurnSituation.Current == null)
            {
                return;
            }
            ITimelineUnitLane lane;
            if (!_unitLanes.TryGetValue(unit.UnitID,out lane))
            {
                BattleLogger.Log.Warn(() => "タイムライン不整合".magenta() + "UnitLaneなし！蘇生直後なら無視してよし", unit);
                return;
            }
            var target = _nextCanditates.FirstOrDefault(x => x.UnitID == unit.UnitID);
            if (target == null)
            {
                return;
            }
            lane.RecalcCandidate(target, TurnForNextReserveItem,true);
        }

        private void ShiftNumeratorForUnit(CharacterUnit unit, float quantity)
        {
            ITimelineUnitLane lane;
            if (!_unitLanes.TryGetValue(unit.UnitID, out lane))
            {
                BattleLogger.Log.Error(() => "タイムライン不整合".magenta() + "UnitLaneなし！", unit);
                return;
            }
            var target = _nextCanditates.FirstOrDefault(x => x.UnitID == unit.UnitID);
            if (target == null)
            {
                return;
            }
            // The shift is applied to the candidate's calculator before the lane recomputes it.
            target.Calculator.ShiftNumerator(quantity);
            lane.RecalcCandidate(target, TurnForNextReserveItem, true);
        }

        private
        void
        SetFreezeNonReserverItemsForUnit(CharacterUnit unit, IPersistentState state, bool freezed)
        {
            ITimelineUnitLane lane;
            if (!_unitLanes.TryGetValue(unit.UnitID, out lane))
            {
                return;
            }

            // Freezing acts only when the lane is not frozen yet. The candidate is removed, its
            // base ticks are moved 100000 later, and it is handed back to the lane.
            if (freezed && !lane.IsFreezed)
            {
                var target = _nextCanditates.FirstOrDefault(x => x.UnitID == unit.UnitID);
                if (target != null)
                {
                    _nextCanditates.Remove(target);
                    // 後ろに仮置
                    target.ResetBaseTicks(target.Ticks + 100000f);
                    lane.PushbackOnceReservedItem(target);
                }
                
            }
            lane.NotifyFreezeChanged(freezed, state);

            // After the lane is notified, a new candidate is made only if the lane no longer
            // reports itself frozen.
            if (!freezed && !lane.IsFreezed)
            {
                // フリーズ解除時
                var item = lane.NextItemToReserve(TurnForNextReserveItem);
                if (item == null)
                {
                    return;
                }
                var currentTurn = TurnSituation.Current;
                // Example: turn 7 with its action still unsettled uses turn 6's ticks, otherwise
                // turn 7's.
                var predictTurn = currentTurn.Turn - (currentTurn.TurnActionUnsettled ? 1 : 0);
                item.ResetBaseTicks(GetTicksAtTurn(predictTurn));
                _nextCanditates.Add(item);
            }
            
        }


        private
        void
        InsertWithProperOrder(ITimelineItem newItem, TimelineEventType eventType = TimelineEventType.InWaveDeploy)
        {
            // The new item goes before the first reservation that compares greater. If there is
            // none, it joins the candidates instead, and any candidate of the same unit goes back
            // to its lane.
            var targetIndex = _reservedItems.FindIndex(item =>
            {
                return item.CompareTo(newItem) > 0;
            });
            if (targetIndex < 0)
            {
                // 最後尾に補充
                InsertToCandidate(newItem);
                return;
            }

            // The copy is taken before insertion and passed on so refills log no InitialDeploy
            // event.
            var list = new List<ITimelineItem>(_reservedItems);
            _reservedItems.Insert(targetIndex, newItem);
            Events.AddEvent(newItem,eventType);
            ReorderOnInsertion(targetIndex+1, list);
        }


        private
        void
        ReorderOnInsertion(int fromIndex, List<ITimelineItem> oldList)
        {
            // Example: six reservations with an insert at 2 give seven. Indices 3 to 6 are pushed
            // back, leaving three, and then three candidates are added, giving six again.
            PushBackBehindItems(fromIndex);
            Enumerable.Range(0, MAX_RESERVED_ITEM_COUNT - fromIndex).Foreach(i =>
                        AddNextItemFromCandidates());
            FillItemsCore(oldList);
        }

        private
        ITimelineItem
        RecalcCandidate(ITimelineItem targetItem, int turn)
        {
            var lane = _unitLanes[targetItem.UnitID];
            lane.RecalcCandidate(targetItem, turn);

            return targetItem;
        }

        /// <summary>
        /// Uses the director's current turn plus the reservation count. TurnForNextReserveItem adds
        /// the same count to TurnSituation's turn instead.
        /// </summary>
        int
        LastReservedTurn
        {
            get
            {
                 return ModelRoot.Director.CurrentTurn + _reservedItems.Count;
            } 
        }



        private
        ITimelineItem
        ReserveNext()
        {
            ITimelineItem
            added = AddNextItemFromCandidates();
            return added;
        }


        private
        ITimelineItem
        AddNextItemFromCandidates()
        {
            // このメソッドではアイテムはReservedCandidateからReservedItemに加入するだけ！
            if (_nextCanditates.Count == 0)
            {
                return null;
            }

            // 次に行動予約するターンは現在のターン＋現リストサイズ
            var nextTurn = LastReservedTurn + 1;
            // Every candidate is recalculated for the same turn before sorting. Example: director
            // turn 4 with five reservations gives turn 10.
            _nextCanditates.Foreach(x => RecalcCandidate(x, nextTurn));

            // Candidates are ordered by their CompareTo, so the first one is the next actor.
            _nextCanditates.Sort();
            var nextItem = _nextCanditates[0];

            _nextCanditates.Remove(nextItem);
            // A candidate whose lane was removed, for example after death, is dropped and the
            // selection repeats.
            if (!_unitLanes.ContainsKey(nextItem.UnitID))
            {
                return AddNextItemFromCandidates();
            }
               
            _reservedItems.Add(nextItem);
            // The chosen unit's lane supplies its following candidate for the same turn number.
            var nextNext = _unitLanes[nextItem.UnitID].NextItemToReserve(nextTurn);
            if (nextNext != null)
            {
                _nextCanditates.Add(nextNext);
            }

            return nextItem;
        }


        private
        void
        PushBackBehindItems(int fromIndex)
        {
            // Pops from the end until fromIndex items remain. An index at or past the count does
            // nothing.
            while (_reservedItems.Count > fromIndex)
            {
                PushBackLastItem();
            }
        }


        private
        void
        PushBackLastItem()
        {
            // Each popped item becomes a candidate again and its event is removed from the view.
            var lastIndex = _reservedItems.Count - 1;
            if (lastIndex < 0)
            {
                return;
            }
            var item = _reservedItems[lastIndex];
            _reservedItems.RemoveAt(lastIndex);
            InsertToCandidate(item);
            _events.Remove(item);
        }

        private
        void
        InsertToCandidate(ITimelineItem item)
        {
            // A unit keeps one candidate here. Because items are popped from the end, the unit's
            // earliest pushed-back item ends as its candidate, and its later ones return to the
            // lane.
            var oldItem = _nextCanditates.FirstOrDefault(x => x.UnitID == item.UnitID);
            _nextCanditates.Add(item);
            if (oldItem == null)
            {
                return;
            }
            // プッシュした結果、ユニットレーンは存在し、不整合だけどItemは知っているのでは！
            _nextCanditates.Remove(oldItem);
            _unitLanes[item.UnitID].PushbackOnceReservedItem(oldItem);
        }


        /// <summary>
        /// Wraps the current reservations as Normal events, evaluated lazily.
        /// </summary>
        public 
        IEnumerable<TimelineEvent>
        GetReservedItemsForLogging()
        {
            return _reservedItems.Select((x) => new TimelineEvent(x,TimelineEventType.Normal));
        }

        // ログ用
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        [System.Diagnostics.Conditional("DEVELOPMENT_BUILD")]
        public
        void
        LogDump(string message = null, CharacterUnit target = null)
        {
        }
    }
}
