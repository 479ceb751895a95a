using System;
using UnityEngine;

/// <summary>
/// A decimal that the inspector can keep: Unity serializes no decimal, so the value is stored as
/// the four ints of decimal.GetBits.
/// </summary>
[Serializable]
public class SerializableDecimal
{
    [SerializeField] private int[] _data;

    public SerializableDecimal(decimal value)
    {
        this.value = value;
    }

    /// <summary>
    /// A copy that does not share the stored value with this one.
    /// </summary>
    public SerializableDecimal Clone()
    {
        return new SerializableDecimal(value);
    }

    public decimal value
    {
        get { return _data == null ? 0m : new decimal(_data); }
        set { _data = decimal.GetBits(value); }
    }
}
