/*
 * Ties a battle formation to a game user as a protobuf message. It has a required integer
 * gameUserID and a required BattleFormation sub-message.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleParty")]
    public class BattleParty :  global::ProtoBuf.IExtensible
  {
    private int _gameUserID;
    private BattleFormation _formation;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameUserID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gameUserID
    {
      get { return _gameUserID; }
      set { _gameUserID = value; }
    }

		/// <summary>
		/// Starts null until set or read. The formation itself may still have empty slots, since
		/// its six members are optional.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BattleFormation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
