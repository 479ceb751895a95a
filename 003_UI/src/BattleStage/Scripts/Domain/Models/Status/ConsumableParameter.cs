/*
 * Models a consumable integer stat such as HP as a committed value plus reserved changes that stay
 * pending until committed. AddVariation records a rounded-up reservation, clears the cached value
 * and publishes the before and after values to subscribers. Value adds the reservation total to
 * the committed value and clamps it between the lower limit and the integer part of an upper
 * ParameterBase. CommitAllReservations folds the reservations into the committed value and clears
 * them, and Maximize raises the committed value to the upper limit.
 */
using BattleStage.Scripts.Domain.Models.Skill;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Status
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// 消費される値である可能性を持つステータスです。
    /// 
    /// 一番シンプルな利用方法
    /// var hp = new ConsumableParameter(50,0);
    /// hp.AddVariation(behaviour, -10);
    /// Debug.Log(hp.Value) // output 40
    /// </summary>
    public class ConsumableParameter
    {
        /// <summary>
        /// Shown in the inspector with a slider; the constructor and commits clamp it between _min
        /// and the upper limit.
        /// </summary>
        [Show, Whitespace(0, Left = -25), iSlider(0, 1000000)] protected int _commitedValue;
        [Show, Whitespace(0, Left = -25), iSlider(0, 1000000)] protected int _min;

        /// <summary>
        /// The upper limit is a full ParameterBase, so it can carry its own modifiers; it is cast
        /// to int, truncating, wherever it bounds a value.
        /// </summary>
        protected ParameterBase _max; // とりあえそのまま利用

        public ConsumableParameter(int initialValue, int minValue = 0)
        {
            _commitedValue = initialValue;
            // The upper ParameterBase takes the initial value as its base, minValue as its floor
            // and 999999 as its ceiling, so new ConsumableParameter(50) gets an upper limit of 50.
            _max = new ParameterBase(initialValue, minValue, 999999);
            _min = minValue;
            // Runs after _max and _min are set because the clamp reads both; e.g. (-5, 0) builds
            // an upper limit clamped to 0, then the committed -5 is clamped to 0 with a warning.
            AdjustCommitedValue();
        }

        /// <summary>
        /// 予約された消費量、増加量が含まない値を取得
        /// </summary>
        public int CommittedValue { get { return _commitedValue; } }

        public int LowerLimit { get { return _min; } }

        public ParameterBase UpperLimit { get { return _max; } }

        /// <summary>
        /// 消費量
        /// </summary>
        [Show, Whitespace(0, Left = -25)]
        public System.Collections.Generic.IEnumerable<Modifier> ReservedModifiers { get { return _reservedModifiers.Modifiers; } }

        /// <summary>
        /// 消費量
        /// </summary>
        [Show, Whitespace(0, Left = -25), iSlider(0, 1000000)]
        public int ReservedVariation { get { return Mathf.CeilToInt(_reservedModifiers.TotalQuantity); } }

        /// <summary>
        /// 予約された消費量、増加量が含まれた値を取得
        /// 
        /// エフェクトにより別の値として計算される場合は、この値は正確ではなくて
        /// ヒントとして使用される事に注意してください。
        /// </summary>
        public int Value
        {
            get
            {
                // The cache is cleared only by AddVariation and set directly by
                // CommitAllReservations and Maximize.
                if (!_cachedValue.HasValue)
                {
                    var value = CommittedValue + ReservedVariation;
                    // Example: committed 50 with reservations -10 and -3 gives 37, then is clamped
                    // to the range from the lower limit to the upper limit.
                    _cachedValue = Mathf.Clamp(value, LowerLimit, (int)UpperLimit);
                }
                return _cachedValue.Value;
            }
        }

        /// <summary>
        /// Same sum as Value without clamp or cache, so it can leave the limits; committed 5 with
        /// -8 reserved gives -3.
        /// </summary>
        public int NonAdjustedValue
        {
            get { return CommittedValue + ReservedVariation; }
        }


        /// <summary>
        /// Null means Value must recompute on its next read.
        /// </summary>
        int? _cachedValue;

        /// <summary>
        /// Pending reservations; ReservedVariation is the ceiling of their total.
        /// </summary>
        readonly ModifierCollection _reservedModifiers = new ModifierCollection();

        void AdjustCommitedValue()
        {
            var clamped = Mathf.Clamp(_commitedValue, LowerLimit, (int)UpperLimit);
            if (clamped != _commitedValue)
            {
                Debug.LogWarningFormat("ステータスパラメーターが上限下限調整されました {0} -> {1}", _commitedValue, clamped);
                _commitedValue = clamped;
            }
        }

        Subject<ConsumableParameterValiationAddedEvent> _modifierAddedSubject = new Subject<ConsumableParameterValiationAddedEvent>();

        internal IObservable<ConsumableParameterValiationAddedEvent> ModifierAddedObservable { get { return _modifierAddedSubject; } }

        /// <summary>
        /// 消費量（増加量）を追加します
        /// </summary>
        /// <param name="behaviour">適用されたスキル</param>
        /// <param name="quantity">量</param>
        /// <returns>修正を識別するId</returns>
        public OccasionID AddVariation(ISkillBehaviour behaviour, float quantity)
        {
            // Read before the cache is cleared, so it includes earlier reservations and becomes
            // the event's previous value.
            var prev = Value;
            _cachedValue = default(int?);

            // Quantities are rounded up before storing: -0.5 becomes 0 and 2.1 becomes 3.
            quantity = Mathf.CeilToInt(quantity);

            var id = _reservedModifiers.AddModifier(behaviour, quantity);

            // A zero quantity is still stored and gets an ID, but no event is published for it;
            // the event's new value is read after the cache was cleared.
            if (quantity != 0)
            {
                var modifierInfo = new ConsumableParameterValiationAddedEvent(prev, this.Value, id,behaviour);
                _modifierAddedSubject.OnNext(modifierInfo);
            }

            return id;
        }

        /// <summary>
        /// 全ての修正値をコミット。ターンの始まりなどに呼び出されます
        /// </summary>
        public void CommitAllReservations()
        {
            // Adds the rounded reservation total, then clamps with a warning if needed: 50 with
            // -60 reserved becomes -10, then 0 with a lower limit of 0.
            _commitedValue += ReservedVariation;
            _reservedModifiers.Clear();
            AdjustCommitedValue();
            // Set directly because no reservations remain after the clear.
            _cachedValue = _commitedValue;
        }

        /// <summary>
        /// HP回復以下のコマンドを使った時、現在HPを最大値にする
        /// </summary>
        public void Maximize()
        {
            // Raises the committed value to the truncated upper limit but never lowers it.
            if (_commitedValue < _max) _commitedValue = (int)_max;
            _cachedValue = _commitedValue;
        }

        public ConsumableParameter Clone()
        {
            // The constructor builds a fresh upper limit from the committed value, then the
            // initializer replaces it with a copy of the current one; the copy starts with no
            // reservations and no subscribers.
            return new ConsumableParameter(_commitedValue, _min)
            {
                _max = _max.Clone()
            };
        }

        /// <summary>
        /// Both conversions return the clamped Value, which includes reservations.
        /// </summary>
        public static implicit operator float (ConsumableParameter source)
        {
            return source.Value;
        }

        public static implicit operator int (ConsumableParameter source)
        {
            return source.Value;
        }
    }
}
