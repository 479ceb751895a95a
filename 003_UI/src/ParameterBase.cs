/*
 * Models a float stat as a plain base value plus three modifier sets: static, persistent and
 * temporal. Value goes through the hookable CalcValue, whose core sums the base and all three
 * totals, clamps the sum to the limits and caches it. Every add, remove or clear resets that
 * cache. Persistent additions and removals are announced through an observable carrying the
 * occasion ID, and the temporal set can be cleared on its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Hookable;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// 一番シンプルなステータスパラメータです
/// 
/// var attack = new ParameterBase(50,0);
/// attack.AddPersistentVariation(behaviour,35);
/// Debug.Log(attack.Value) // output 85
/// </summary>
[DebuggerDisplay("{Value}={PlainValue}+S:{StaticVariation}+P:{PersistentVariation}+T:{TemporalVariation}")]
[Serializable]
public class ParameterBase : IDisposable
{
    protected float _plainValue;

    protected ModifierCollection _staticModifiers;
    protected ModifierCollection _persistentModifiers;
    protected ModifierCollection _temporalModifiers;

    protected float _min;
    protected float _max;

    /// <summary>
    /// Wraps CalcValueCore, so Value goes through this Hookable rather than the core; it is built
    /// last in each constructor, after the limits and base are set.
    /// </summary>
    public readonly Hookable<float> CalcValue;

    /// <summary>
    /// Uses the Initialize defaults, giving limits of 0 to 10000.
    /// </summary>
    public ParameterBase(float plainValue)
    {
        this.Initialize(plainValue);
        AdjustPlainValue();
        CalcValue = new Hookable<float>(CalcValueCore);
    }

    /// <summary>
    /// Only the upper limit is given; the lower limit stays 0.
    /// </summary>
    public ParameterBase(float plainValue, float maxValue)
    {
        this.Initialize(plainValue, maxValue);
        AdjustPlainValue();
        CalcValue = new Hookable<float>(CalcValueCore);
    }

    public ParameterBase(float plainValue, float minValue, float maxValue)
    {
        // Initialize takes the maximum before the minimum, so the arguments are reordered here.
        this.Initialize(plainValue, maxValue, minValue);
        AdjustPlainValue();
        CalcValue = new Hookable<float>(CalcValueCore);
    }

    /// <summary>
    /// 元のパラメータの値を取得。
    /// 
    /// パラメータによっては、上限下限を無視した状態で計算される事に注意。
    /// </summary>
    public float PlainValue { get { return _plainValue; } }

    public List<Modifier> StaticModifiers { get { return _staticModifiers.Modifiers.ToList(); } }

    /// <summary>
    /// スキルによる修正量を取得
    /// </summary>
    public float StaticVariation { get { return _staticModifiers.TotalQuantity; } }

    public List<Modifier> PersistentModifiers { get { return _persistentModifiers.Modifiers.ToList(); } }


    public float PersistentVariation { get { return _persistentModifiers.TotalQuantity; } }

    public List<Modifier> TemporalModifiers { get { return _temporalModifiers.Modifiers.ToList(); } }

    public float TemporalVariation { get { return _temporalModifiers.TotalQuantity; } }


    public float LowerLimit { get { return _min; } }
    public float UpperLimit { get { return _max; } }

    protected void Initialize(float plainValue, float maxValue = 10000, float minValue = 0)
    {
        this._temporalModifiers = new ModifierCollection();
        this._persistentModifiers = new ModifierCollection();
        this._staticModifiers = new ModifierCollection();
        this._plainValue = plainValue;
        this._min = minValue;
        this._max = maxValue;
    }

    readonly Subject<OccasionID> _persistentChangeSubject = new Subject<OccasionID>();

    /// <summary>
    /// 永続的な修正値が追加された事を通知するObservable
    /// </summary>
    public IObservable<OccasionID> PersitentModifireChangeObservable { get { return _persistentChangeSubject; } }

    /// <summary>
    /// 最終的な値を取得
    /// </summary>
    public float Value
    {
        get { return CalcValue.Invoke(); }
    }

    /// <summary>
    /// Example: plain 50, static +10, persistent +35 and temporal -5 give 90; with an upper limit
    /// of 80 the cached result is 80.
    /// </summary>
    float CalcValueCore()
    {
        if (!_cachedValue.HasValue)
        {
            var value =
                (PlainValue
                 + StaticVariation
                 + PersistentVariation
                 + TemporalVariation);
            _cachedValue = Mathf.Clamp(value, LowerLimit, UpperLimit);
        }
        return _cachedValue.Value;
    }

    /// <summary>
    /// Excludes the persistent and temporal totals and is not clamped.
    /// </summary>
    public float BasicValue { get { return PlainValue + StaticVariation; } }

    float? _cachedValue;

    /// <summary>
    /// Only the base is clamped here; the full sum with modifiers is clamped later in
    /// CalcValueCore.
    /// </summary>
    void AdjustPlainValue()
    {
        var clamped = Mathf.Clamp(_plainValue, LowerLimit, UpperLimit);
        if (clamped != _plainValue)
        {
            Debug.LogWarningFormat("ステータスパラメーターが上限下限調整されました {0} -> {1}", _plainValue, clamped);
            _plainValue = clamped;
        }
    }

    /// <summary>
    /// Returns no ID and raises no event; RemoveVariation never touches the static set, so these
    /// stay until Dispose.
    /// </summary>
    public void AddStaticVariation(ISkillBehaviour behaviour, float quantity)
    {
        _cachedValue = default(float?);
        _staticModifiers.AddModifier(behaviour, quantity);
    }

    /// <summary>
    /// 持続効果による変動値を設定
    /// </summary>
    /// <param name="behaviour">適用されたスキル</param>
    /// <param name="quantity">変動量</param>
    /// <returns></returns>
    public OccasionID AddPersistentVariation(ISkillBehaviour behaviour, float quantity)
    {
        _cachedValue = default(float?);
        var occarionId = _persistentModifiers.AddModifier(behaviour, quantity);
        // Subscriber exceptions are logged, so the modifier stays added and its ID is still
        // returned.
        try
        {
            _persistentChangeSubject.OnNext(occarionId);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        return occarionId;
    }

    public OccasionID AddTemporalVariation(ISkillBehaviour behaviour, float quantity)
    {
        _cachedValue = default(float?);
        return _temporalModifiers.AddModifier(behaviour, quantity);
    }

    /// <summary>
    /// 一連のスキルが終了した時などに、永続効果による変動値を取り除く
    /// </summary>
    public void RemoveVariation(OccasionID occasionId)
    {
        // Checked before removal so the event fires only when a persistent modifier was present;
        // an ID found only among temporal modifiers is removed without notice.
        var persistentChange = _persistentModifiers.Contains(occasionId);
        _cachedValue = default(float?);
        _persistentModifiers.RemoveModifier(occasionId);
        _temporalModifiers.RemoveModifier(occasionId);

        if (persistentChange)
        {
            _persistentChangeSubject.OnNext(occasionId);
        }
    }

    public IEnumerable<Modifier> GetAllModifiers()
    {
        // Order is persistent, static, then temporal; each property returns a fresh list copy.
        return this.PersistentModifiers.Concat(StaticModifiers).Concat(TemporalModifiers);
    }

    public void ClearTemporalModifiers()
    {
        _cachedValue = default(float?);
        _temporalModifiers.Clear();
    }

    /// <summary>
    /// The copy gets cloned static and persistent sets, but a new empty temporal set, a new
    /// CalcValue and an observable with no subscribers.
    /// </summary>
    public ParameterBase Clone()
    {
        return new ParameterBase(this._plainValue, this._min, this._max)
        {
            _staticModifiers = this._staticModifiers.Clone(),
            _persistentModifiers = this._persistentModifiers.Clone(),
        };
    }

    /// <summary>
    /// Disposes the change subject and empties all three modifier sets.
    /// </summary>
    public void Dispose()
    {
        _persistentChangeSubject.Dispose();
        _temporalModifiers.Clear();
        _persistentModifiers.Clear();
        _staticModifiers.Clear();
    }

    public static implicit operator float (ParameterBase source)
    {
        return source.Value;
    }

    /// <summary>
    /// Rounds up, so 12.1 becomes 13, while the implicit float conversion keeps the fraction.
    /// </summary>
    public static explicit operator int (ParameterBase source)
    {
        return UnityEngine.Mathf.CeilToInt(source.Value);
    }
}
