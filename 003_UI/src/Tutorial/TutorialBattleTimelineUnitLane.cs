/*
 * A per-unit timeline lane for the tutorial that serves scripted items instead of computed ones.
 * At construction it takes the unit's next tick list from TutorialBattleController.Instance, turns
 * each tick into an item, and stacks them so they are reserved in list order. Freeze, death,
 * continue and recalculation hooks do nothing and report no change.
 */
using System;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Timeline;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using System.Collections;
using UnityEngine;

namespace Tutorial
{
    public class TutorialBattleTimelineUnitLane : ITimelineUnitLane
    {
        public UnitID UnitID { get; private set; }
        public ITimelineItem LatestDeployedItem { get; set; }
        private CharacterUnit _unit;
        /// <summary>
        /// Counter used as TurnOfUnit; the first item gets 1.
        /// </summary>
        private int _serialNumber = 0;

        private readonly Stack<ITimelineItem> _nonReservedStocks = new Stack<ITimelineItem>();

        public TutorialBattleTimelineUnitLane(CharacterUnit unit) {
            _unit = unit;
            UnitID = unit.UnitID;
            var tutorialBattleController = TutorialBattleController.Instance;
            var ticks = unit.IsEnemy ? tutorialBattleController.GetNextEnemyUnitTimeline() : tutorialBattleController.GetNextPlayerUnitTimeline();
            _nonReservedStocks = new Stack<ITimelineItem>();
            // Items are numbered 1, 2, 3 in list order, then reversed before pushing so the first
            // tick is on top. For example, ticks [10, 25] push 25 then 10, so the tick-10 item is
            // reserved first.
            ticks
                .Select(tick => new TutorialBattleTimelineItem(unit, tick, _serialNumber += 1))
                .Reverse()
                .ToList()
                .ForEach(_nonReservedStocks.Push);
            UnitID = unit.UnitID;
        }

        public ITimelineItem NextItemToReserve(int turn) {
            // When the scripted items run out, it logs and returns a new item at tick 99 with the
            // next serial number rather than failing.
            if (_nonReservedStocks.Count == 0) {
                Debug.Log("Not enough timeline entries set in the inspector");
                return new TutorialBattleTimelineItem(_unit, 99f, _serialNumber += 1);
            }

            return _nonReservedStocks.Pop();
        }

        public void PushbackOnceReservedItem(ITimelineItem item) {
            // Puts a released item back on top, so the next reservation returns it again.
            _nonReservedStocks.Push(item);
        }

        public void ClearAsDead() {
        }

        public void ClearOnContinue(float startTick) {
        }

        public bool RecalcCandidate(ITimelineItem targetIem, int turn, bool forceAgilityUpdate = false) {
            return false;
        }

        public void NotifyFreezeChanged(bool freezed, IPersistentState state) {
        }

        public bool IsFreezed { get { return false; } }
    }
}
