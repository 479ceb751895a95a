/*
 * A protobuf-net message that holds a single ManaType value under tag 1, with the enum nested in
 * the class.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "QuestMana")]
  public class QuestMana : IExtensible {

    /// <summary>
    /// Required, so even None (0) is written. A newly created QuestMana holds None until type is
    /// set.
    /// </summary>
    private ManaType _type;
    [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ManaType type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// The values run without gaps from 0 to 11, so each fits in a single varint byte on the wire.
    /// The number is stored, not the name, so renumbering a member changes the meaning of data
    /// already written.
    /// </summary>
    [ProtoContract(Name = "ManaType")]
    public enum ManaType
    {

      [ProtoEnum(Name = "None", Value = 0)]
              None = 0,

      [ProtoEnum(Name = "Red", Value = 1)]
              Red = 1,

      [ProtoEnum(Name = "Blue", Value = 2)]
              Blue = 2,

      [ProtoEnum(Name = "Green", Value = 3)]
              Green = 3,

      [ProtoEnum(Name = "White", Value = 4)]
              White = 4,

      [ProtoEnum(Name = "Black", Value = 5)]
              Black = 5,

      [ProtoEnum(Name = "Normal", Value = 6)]
              Normal = 6,

      [ProtoEnum(Name = "Hp", Value = 7)]
              Hp = 7,

      [ProtoEnum(Name = "Attack", Value = 8)]
              Attack = 8,

      [ProtoEnum(Name = "Defense", Value = 9)]
              Defense = 9,

      [ProtoEnum(Name = "Agility", Value = 10)]
              Agility = 10,

      [ProtoEnum(Name = "Gold", Value = 11)]
              Gold = 11,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
