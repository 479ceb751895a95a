/*
 * A timeline item whose tick count is given directly rather than computed. It has no calculator,
 * its base ticks stay 0, Recalc reports no change, ResetBaseTicks does nothing and Bake returns
 * the same object. The unit is held through a weak reference, so Unit and UnitID depend on the
 * unit still being reachable elsewhere.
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
    public class TimelineImmediateItem : ITimelineItem
    {
        [Show] float _baseTicks;

        readonly WeakReference<CharacterUnit> _unit;

        internal TimelineImmediateItem(CharacterUnit unit, int turn, int turnOfUnit, float ticks)
        {
            ID = TickCalculatorID.New();
            _unit = new WeakReference<CharacterUnit>(unit);
            _baseTicks = 0;
            Turn = turn;
            TurnOfUnit = turnOfUnit;
            Ticks = ticks;
            var slotIndex = unit.FellowParty.IndexOfCharacterUnit(unit);
            // Enemy slots are shifted by 5, which places them after party indices 0 to 4 in the
            // final tie-break.
            if (unit.IsEnemy)
            {
                slotIndex += 5;
            }
            SlotIndex = slotIndex;
            Agility = unit.Status.Agility;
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

        [Show]
        public int Turn { get; set; }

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
            // Orders by fewer ticks first, then higher agility, then lower slot index. For
            // example, equal ticks with agility 30 against 20 gives Sign(20 - 30) = -1, so the
            // faster unit sorts earlier.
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
                // Any exception while reading the other item's agility is logged, and ordering
                // falls through to the slot index.
                Debug.LogException(ex);
            }

            return Math.Sign(SlotIndex - other.SlotIndex);
        }

        public bool Recalc(bool forceAgilityUpdate)
        {
            return false;
        }

        public void ResetBaseTicks(float value)
        {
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
