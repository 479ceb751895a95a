/*
 * Records four integer battle statistics as required protobuf fields under tags 1 to 4:
 * userUnitsDeadCount, clearTurn, playerOracleAssistCount and largestDamageOnce.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleStatistics")]
    public class BattleStatistics :  global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All four are signed ints in TwosComplement format. A count of 3 takes one byte, while any
    /// negative value takes ten bytes because it is widened to 64 bits before varint encoding.
    /// </summary>
    private int _userUnitsDeadCount;
    private int _clearTurn;
    private int _playerOracleAssistCount;
    private int _largestDamageOnce;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userUnitsDeadCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userUnitsDeadCount
    {
      get { return _userUnitsDeadCount; }
      set { _userUnitsDeadCount = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"clearTurn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clearTurn
    {
      get { return _clearTurn; }
      set { _clearTurn = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"playerOracleAssistCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int playerOracleAssistCount
    {
      get { return _playerOracleAssistCount; }
      set { _playerOracleAssistCount = value; }
    }

		/// <summary>
		/// Stored as int, so a value above 2147483647 cannot be represented here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"largestDamageOnce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int largestDamageOnce
    {
      get { return _largestDamageOnce; }
      set { _largestDamageOnce = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
