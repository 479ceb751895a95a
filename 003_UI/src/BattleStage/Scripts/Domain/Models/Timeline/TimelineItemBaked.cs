/*
 * A frozen snapshot of a timeline item. The constructor copies the source's ID, unit, base ticks,
 * turn, turn of unit, ticks, slot index and agility, and afterwards every setter and mutating
 * method throws InvalidOperationException. It has no calculator, and Bake returns the same object.
 * Ordering matches the live items, so baked and live entries can be sorted together.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BattleStage.Scripts.Utils;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class TimelineItemBaked : ITimelineItem
    {
        [Show] float _baseTicks;

        [Show] readonly int _turn;

        readonly WeakReference<CharacterUnit> _unit;

        internal TimelineItemBaked(ITimelineItem source)
        {
            // The baked item carries the same ID value as the item it replaces.
            ID = source.ID.Clone();
            // Only a weak reference to the unit is kept, so Unit and UnitID rely on the unit
            // staying reachable elsewhere.
            _unit = new WeakReference<CharacterUnit>(source.Unit);
            _baseTicks = source.BaseTicks;
            _turn = source.Turn;
            TurnOfUnit = source.TurnOfUnit;
            Ticks = source.Ticks;
            SlotIndex = source.SlotIndex;
            Agility = source.Agility;
        }

        [Show]
        public float Ticks { get; }

        public float BaseTicks
        {
            get { return _baseTicks; }
            set { throw new InvalidOperationException("Don't change me."); }
        }

        [Show]
        public float Agility { get; }

        [Show]
        public int SlotIndex { get; }

        public int Turn
        {
            get { return _turn; }
            set { throw new InvalidOperationException("Don't change me."); }
        }

        [Show]
        public int TurnOfUnit { get; }

        [Show]
        public TickCalculatorID ID { get; }

        [Show]
        public TickCalculator Calculator
        {
            get { return null; }
        }

        [Show]
        public CharacterUnit Unit
        {
            get { return _unit.GetTarget(); }
        }

        public UnitID UnitID
        {
            get { return Unit.UnitID; }
        }

        [SuppressMessage("ReSharper", "RedundantCatchClause")]
        public int CompareTo(ITimelineItem other)
        {
            // Uses the same ordering as the live items: fewer ticks first, then higher agility,
            // then lower slot index.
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
                // A failure reading the other item's agility is logged, and the slot index decides
                // the order.
                Debug.LogException(ex);
            }

            return Math.Sign(SlotIndex - other.SlotIndex);
        }

        public bool Recalc(bool forceAgilityUpdate)
        {
            throw new InvalidOperationException("Don't change me.");
        }

        public void ResetBaseTicks(float value)
        {
            throw new InvalidOperationException("Don't change me.");
        }

        public ITimelineItem Bake()
        {
            return this;
        }

        public override string ToString()
        {
            return this.Dump();
        }
    }
}
