/*
 * Schedules one future action of a unit as a tick count, chaining each action to the unit's
 * previous one. The first item of a chain takes a fixed base offset. Each later item starts from
 * the previous item's ticks and turn and subscribes to its change property, so a change anywhere
 * flows down the chain through ApplyPreviousChange and Recalc. Ticks come from a TickCalculator
 * fed with the agility that AgilityForcaster predicts for the item's turn of unit. Bake ends the
 * subscriptions and returns a frozen copy.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BattleStage.Scripts.Utils;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class TimelineItem : ITimelineItem
    {
        [Show]
        public float Ticks { get; private set; }

        [Show] float _baseTicks;
        public float BaseTicks
        {
            get { return _baseTicks; }
        }

        /// <summary>
        /// When true, base ticks ignore the previous item's ticks. It is set for chain heads and by
        /// ResetBaseTicks.
        /// </summary>
        bool _absoluteBaseTick = false;

        /// <summary>
        /// Pins the base ticks to an absolute value, recomputes, and always notifies after a real
        /// change so that following items re-read this one.
        /// </summary>
        public void ResetBaseTicks(float value)
        {
            if (_baseTicks == value)
            {
                return;
            }
            _baseTicks = value;
            _absoluteBaseTick = true;
            Recalc();
            _ticksChangeProperty.SetValueAndForceNotify(this);
        }

        [Show]
        public float Agility { get; private set; }

        [Show]
        public int SlotIndex { get; private set; }

        [Show]
        public int Turn { get; set; }

        [Show]
        public int TurnOfUnit { get; private set; }

        [Show]
        public TickCalculatorID ID { get; private set; }

        [Show]
        public TickCalculator Calculator { get; private set; }

        [Show]
        public CharacterUnit Unit
        {
            get { return _unit.GetTarget(); }
        }

        public UnitID UnitID
        {
            get { return Unit.UnitID; }
        }

        [Show]
        readonly AgilityForcaster _forcaster;

        readonly CompositeDisposable _disposable;
        readonly ReactiveProperty<TimelineItem> _ticksChangeProperty;

        readonly WeakReference<CharacterUnit> _unit;
        readonly WeakReference<TimelineItem> _prevItem;

        internal TimelineItem(CharacterUnit unit, int turn, float randomizer, float offset = 0)
        {
            _unit = new WeakReference<CharacterUnit>(unit);

            _baseTicks = offset;
            _absoluteBaseTick = true;
            Turn = turn;
            // A chain head is for the turn after the unit's current one.
            TurnOfUnit = TimelineModel.Instance.GetCurrentTurnOfUnit(unit.UnitID) + 1;

            _forcaster = new AgilityForcaster(unit, TurnOfUnit);
            _prevItem = new WeakReference<TimelineItem>(null);
            _ticksChangeProperty = new ReactiveProperty<TimelineItem>(this);
            _disposable = new CompositeDisposable { _ticksChangeProperty };

            Initialize(unit, randomizer);
        }

        internal TimelineItem(TimelineItem previous, int turn, float randomizer)
        {
            var unit = previous.Unit;
            _unit = new WeakReference<CharacterUnit>(unit);

            _baseTicks = previous.Ticks;
            Turn = turn;
            TurnOfUnit = previous.TurnOfUnit + 1;

            _forcaster = new AgilityForcaster(unit, TurnOfUnit);
            _prevItem = new WeakReference<TimelineItem>(previous);
            _ticksChangeProperty = new ReactiveProperty<TimelineItem>(this);
            _disposable = new CompositeDisposable { _ticksChangeProperty };

            Initialize(unit, randomizer);

            // UniRx ReactiveProperty pushes its current value on Subscribe, so this handler runs
            // once straight away. Base ticks and turn were just copied from previous, so nothing
            // changes then. Later changes to previous re-notify from this item, passing them down
            // the chain.
            _disposable.Add(
                previous._ticksChangeProperty.Subscribe(
                    x =>
                    {
                        if (ApplyPreviousChange(x))
                        {
                            _ticksChangeProperty.SetValueAndForceNotify(this);
                        }
                    }));
        }

        void Initialize(CharacterUnit unit, float randomizer)
        {
            var slotIndex = unit.FellowParty.IndexOfCharacterUnit(unit);
            if (unit.IsEnemy)
            {
                slotIndex += 5;
            }
            SlotIndex = slotIndex;
            // The calculator starts from the constructor-time agility and then receives the
            // forecast for this turn, so ApplyNewAgility recomputes only when the two differ.
            Calculator = new TickCalculator(_forcaster.InitialAgility, randomizer);
            // The item carries a copy of the calculator's ID value, and timeline events are keyed
            // by this ID.
            ID = Calculator.ID.Clone();

            Agility = _forcaster.AgilityAtTurn(TurnOfUnit);
            Calculator.ApplyNewAgility(Agility);
            Ticks = Calculator.Ticks + BaseTicks;
        }

        bool ApplyPreviousChange(TimelineItem prev)
        {
            var changed = false;

            if (!_absoluteBaseTick)
            {
                if (_baseTicks != prev.Ticks)
                {
                    changed = true;
                    _baseTicks = prev.Ticks;
                }
            }

            // The turn always follows from the previous item, so a previous turn of 3 makes this
            // one 4.
            var turn = prev.TurnOfUnit + 1;
            if (turn != TurnOfUnit)
            {
                changed = true;
                TurnOfUnit = turn;
            }

            if (changed)
            {
                Recalc();
            }

            return changed;
        }

        void Recalc()
        {
            _forcaster.UpdateForcast(Unit, TurnOfUnit);
            Agility = _forcaster.AgilityAtTurn(TurnOfUnit);
            Calculator.ApplyNewAgility(Agility);
            Ticks = Calculator.Ticks + BaseTicks;
            // A negative total is divided by 101, so -202 becomes -2, keeping it negative but
            // close to zero.
            if (Ticks < 0)
            {
                Ticks /= TickCalculator.ACT_ORDER_VAR_NUMERATOR + 1;
            }
        }

        [SuppressMessage("ReSharper", "RedundantCatchClause")]
        public int CompareTo(ITimelineItem other)
        {
            var ticksSign = Math.Sign(Ticks - other.Ticks);
            if (ticksSign != 0)
            {
                return ticksSign;
            }

            try
            {
                var agilityPriority = Math.Sign(other.Agility - Agility);
                if (agilityPriority != 0)
                {
                    return agilityPriority;
                }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }

            return Math.Sign(SlotIndex - other.SlotIndex);
        }

        /// <summary>
        /// Returns whether this item changed. With a living previous item, only that item's changes
        /// count unless forceAgilityUpdate is set. Without one (a chain head or a collected
        /// previous item), the item always recomputes and reports a change only if its ticks moved.
        /// </summary>
        public bool Recalc(bool forceAgilityUpdate)
        {
            var orgTicks = Ticks;

            var prevItem = _prevItem.GetTarget();
            var change = false;
            if (prevItem != null)
            {
                change = ApplyPreviousChange(prevItem);
            }

            if (!change)
            {
                if (prevItem == null ||
                    forceAgilityUpdate)
                {
                    Recalc();
                    change = orgTicks != Ticks;
                }
            }

            if (change)
            {
                _ticksChangeProperty.SetValueAndForceNotify(this);
            }

            return change;
        }

        public ITimelineItem Bake()
        {
            // Disposing drops this item's property and its subscription to the previous item, so
            // later changes stop flowing through it.
            _disposable.Dispose();
            return new TimelineItemBaked(this);
        }

        public override string ToString()
        {
            return this.Dump();
        }
    }
}
