/*
 * Pairs a ranking bonus ID with a bonus rate in a protobuf message. Both fields are required, so
 * zero values are still sent.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRankingBonus")]
    public class ArenaRankingBonus :  global::ProtoBuf.IExtensible
  {
    private uint _rankingBonusID;
    private float _bonusRate;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rankingBonusID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankingBonusID
    {
      get { return _rankingBonusID; }
      set { _rankingBonusID = value; }
    }

		/// <summary>
		/// FixedSize writes the float as a 32-bit fixed field, which takes four bytes whatever its
		/// value, instead of as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bonusRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float bonusRate
    {
      get { return _bonusRate; }
      set { _bonusRate = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
