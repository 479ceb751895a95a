/*
 * Turns a unit's agility into a tick count before it acts. The count lies between a fastest bound
 * that includes the full random term and a slowest bound without it, and the stored lottery value
 * picks the point between them. The formula constants are static and loaded by
 * InitializeConstants, which has to run before any calculator is built. TickCalculatorID numbers
 * instances from a static counter.
 */
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
    public class TickCalculator
    {
        public readonly TickCalculatorID ID = TickCalculatorID.New();

        public const float ACT_ORDER_VAR_NUMERATOR = 100f;
        static float _actOrderVar_RandomMultiplierTerm = 0;
        static float _actOrderVar_AgilityMulitplier;
        static float _actOrderVar_AveRandomRangeTerm;
        [Show] float _minTicks;
        [Show] float _ticksRange;
        [Show] float _agility;
        [Show] float _initialAgility;

        [Show] float _numerator;

        [Show] readonly float _ticksLotteryValue;
        [Show] float _finalTicks;

        internal TickCalculator(float agility, float randomizer, float actOrderNumerator = ACT_ORDER_VAR_NUMERATOR)
        {
            _initialAgility = _agility = agility;
            _ticksLotteryValue = randomizer;
            _numerator = actOrderNumerator;
            Caluculate();
        }

        internal static void InitializeConstants()
        {
            // Loads only once, since a positive agility multiplier means the constants are already
            // set.
            if (_actOrderVar_AgilityMulitplier > 0)
            {
                return;
            }

            var param = BattleFormulas.Instance;
            _actOrderVar_RandomMultiplierTerm = param.GetRandomRangeOfActOrderVariableIncrement();
            _actOrderVar_AgilityMulitplier = param.GetAgilityMultiplierOfActOrderVariableIncrement();

            // Half the random range is used as the average random term for forecasts.
            _actOrderVar_AveRandomRangeTerm = _actOrderVar_RandomMultiplierTerm * 0.5f;
        }

        /// <summary>
        /// Uses half the random term instead of a lottery value. For example, numerator 100,
        /// agility 10, multiplier 1 and random term 10 give 100 / 15 ≈ 6.67.
        /// </summary>
        internal static float CalcForcastTicks(float agility, float numerator)
        {
            return numerator / (agility * _actOrderVar_AgilityMulitplier + _actOrderVar_AveRandomRangeTerm);
        }

        public float Agility
        {
            get { return _agility; }
        }

        public float Ticks
        {
            get { return _finalTicks; }
        }

        internal void ApplyNewAgility(float newAgility)
        {
            if (newAgility == _agility)
            {
                return;
            }
            _agility = newAgility;
            Caluculate();
        }

        internal void ShiftNumerator(float offset)
        {
            _numerator += offset;
            Caluculate();
        }

        /// <summary>
        /// Example with numerator 100, agility 10, multiplier 1 and random term 10: the slowest
        /// bound is 10 and the fastest is 100 / 20 = 5. A lottery value of 0.4 then gives 5 + 5 ×
        /// 0.4 = 7.
        /// </summary>
        void Caluculate()
        {
            var maxOfTicks = _numerator / (Agility * _actOrderVar_AgilityMulitplier);

            _minTicks = _numerator / (Agility * _actOrderVar_AgilityMulitplier + _actOrderVar_RandomMultiplierTerm);
            _ticksRange = maxOfTicks - _minTicks;
            _finalTicks = _minTicks + (_ticksRange * _ticksLotteryValue);
        }
    }

    public class TickCalculatorID : IntIDValueObject
    {
        static int _idCounter = 0;

        TickCalculatorID(int IntIDValueObject) : base(IntIDValueObject)
        {
        }

        /// <summary>
        /// Each call takes the next counter value, so IDs rise from 0 in creation order. Clone
        /// copies the value without touching the counter.
        /// </summary>
        public static TickCalculatorID New()
        {
            return new TickCalculatorID(_idCounter++);
        }

        public TickCalculatorID Clone()
        {
            return new TickCalculatorID(Value);
        }
    }
}
