/*
 * A protobuf-net price: the kind of payment needed (PaidType), how much, and optionally which item
 * id and resource id it refers to. The members are declared out of tag order, but only the tag
 * numbers 1 to 4 define the wire layout. Reordering the declarations therefore changes nothing,
 * while renumbering a tag breaks compatibility with data already written.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "Pricing")]
  public class Pricing : IExtensible {

    /// <summary>
    /// Optional with a default of 0, so an itemID of 0 is not written. resourceID follows the same
    /// rule with the empty string.
    /// </summary>
    private uint _itemID = 0;
    [global::System.ComponentModel.DefaultValue(0L)]
    [ProtoMember(2, IsRequired = false, Name = "itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemID {
      get { return _itemID; }
      set { _itemID = value; }
    }

    private string _resourceID = "";
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name = "resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }

    private PaidType _type;
    [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PaidType type {
      get { return _type; }
      set { _type = value; }
    }

    private uint _amount;
    [ProtoMember(3, IsRequired = true, Name = "amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint amount {
      get { return _amount; }
      set { _amount = value; }
    }

    /// <summary>
    /// REAL_MONEY is 0, so a Pricing whose type was never set is written and read as REAL_MONEY.
    /// </summary>
    [ProtoContract(Name = "PaidType")]
    public enum PaidType
    {

      [ProtoEnum(Name = "REAL_MONEY", Value = 0)]
              REAL_MONEY = 0,

      [ProtoEnum(Name = "CURRENCY_PAID_ONLY", Value = 1)]
              CURRENCY_PAID_ONLY = 1,

      [ProtoEnum(Name = "CURRENCY", Value = 2)]
              CURRENCY = 2,

      [ProtoEnum(Name = "SUB_CURRENCY", Value = 3)]
              SUB_CURRENCY = 3,

      [ProtoEnum(Name = "GOLD", Value = 4)]
              GOLD = 4,

      [ProtoEnum(Name = "ITEM", Value = 5)]
              ITEM = 5,

      [ProtoEnum(Name = "PVP_POINT", Value = 6)]
              PVP_POINT = 6,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
