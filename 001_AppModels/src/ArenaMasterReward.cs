/*
 * Holds the arena reward master data as two protobuf lists: ranking bonuses under tag 1 and arena
 * classes under tag 2. Protobuf-net fills both lists in place when it reads a message.
 */
using System;
using System.Collections.Generic;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaMasterReward")]
    public class ArenaMasterReward :  global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both lists are readonly and created with the object, so neither table is ever null. Reading
    /// into an instance that already has entries appends to them rather than replacing them.
    /// </summary>
    private readonly List<ArenaRankingBonus> _rankingBonusTable = new List<ArenaRankingBonus>();
    private readonly List<ArenaClass> _classTable = new List<ArenaClass>();

    [global::ProtoBuf.ProtoMember(1, Name = @"rankingBonusTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArenaRankingBonus> rankingBonusTable
    {
      get { return _rankingBonusTable; }
    }

		[global::ProtoBuf.ProtoMember(2, Name = @"classTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArenaClass> classTable
    {
      get { return _classTable; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
