/*
 * Carries the values sent to begin a battle: chapter, quest and slot number as required ints, plus
 * an optional supportUserId. The first three are always written; supportUserId is written only
 * when it differs from 0.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BeginBattleParameter")]
    public class BeginBattleParameter :  global::ProtoBuf.IExtensible
  {
    private int _chapterId;
    private int _questId;
    private int _slotNumber;
    private int _supportUserId = 0;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterId
    {
      get { return _chapterId; }
      set { _chapterId = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int questId
    {
      get { return _questId; }
      set { _questId = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"slotNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slotNumber
    {
      get { return _slotNumber; }
      set { _slotNumber = value; }
    }

		/// <summary>
		/// The initial value and DefaultValue are both 0. A request built without setting this
		/// field omits tag 4, and a receiver reading such a message gets 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"supportUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int) 0)]
    public int supportUserId
    {
      get { return _supportUserId; }
      set { _supportUserId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
