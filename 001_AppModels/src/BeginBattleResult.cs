/*
 * Returns what is needed to start a battle: a progress ID, the party, the battle with its waves
 * and enemies, a 64-bit seed, a continue count and a difficulty. All six members are required
 * protobuf fields. Party and battle are nested messages, and Difficulty is an enum declared inside
 * this class.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BeginBattleResult")]
    public class BeginBattleResult :  global::ProtoBuf.IExtensible
  {
    private uint _progressId;
    private BattleParty _party;
    private Battle _battle;
    private ulong _battleSeed;
    private int _continueCount;
    private global::App.Models.BeginBattleResult.Difficulty _difficulty;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"progressId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint progressId
    {
      get { return _progressId; }
      set { _progressId = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BattleParty party
    {
      get { return _party; }
      set { _party = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Battle battle
    {
      get { return _battle; }
      set { _battle = value; }
    }

		/// <summary>
		/// A ulong varint covers the full 64-bit range, and large seeds take up to ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"battleSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong battleSeed
    {
      get { return _battleSeed; }
      set { _battleSeed = value; }
    }

		/// <summary>
		/// ZigZag maps signed values to small unsigned ones (0 to 0, -1 to 1, 1 to 2), so a small
		/// negative count takes one byte instead of ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"continueCount", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int continueCount
    {
      get { return _continueCount; }
      set { _continueCount = value; }
    }

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::App.Models.BeginBattleResult.Difficulty difficulty
    {
      get { return _difficulty; }
      set { _difficulty = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Each ProtoEnum value matches its C# value, so Easy, Normal and Hard are written as
		/// varints 0, 1 and 2. Reordering the members is harmless, but changing a number changes
		/// what goes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"Difficulty")]
    public enum Difficulty
    {
      
			[global::ProtoBuf.ProtoEnum(Name = @"Easy", Value = 0)]
      Easy = 0,
			
			[global::ProtoBuf.ProtoEnum(Name = @"Normal", Value = 1)]
      Normal = 1,
			
			[global::ProtoBuf.ProtoEnum(Name = @"Hard", Value = 2)]
      Hard = 2
    }

  }

}
