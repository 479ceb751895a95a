/*
 * Gives each attack animation timing a rank and compares timings by that rank, in order from turn
 * start to turn end. Example: AfterAction (20) is later than BeginTurn (0). Equal timings are
 * neither earlier nor later, and a timing missing from the table throws on lookup.
 */
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    public static class AttackAnimationTimingExtensions
    {
        private static Dictionary<AttackAnimationTiming, int> _orderValue = new Dictionary<AttackAnimationTiming, int>
        {
            { AttackAnimationTiming.BeginTurn, 0 },
            { AttackAnimationTiming.SameDamageKey, 10},
            { AttackAnimationTiming.AfterAction, 20},
            { AttackAnimationTiming.BeforeExtraStateEffect, 30},
            { AttackAnimationTiming.AfterUnitDead, 40},
            { AttackAnimationTiming.AfterExtraStateEffect, 50},
            { AttackAnimationTiming.BeforeEndTurn, 60}
        };

        public static bool IsLaterThan(this AttackAnimationTiming one, AttackAnimationTiming another)
        {
            return _orderValue[one] > _orderValue[another];
        }

        public static bool IsEarlierThan(this AttackAnimationTiming one, AttackAnimationTiming another)
        {
            return _orderValue[one] < _orderValue[another];
        }
    }

}
