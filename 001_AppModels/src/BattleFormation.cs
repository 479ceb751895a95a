/*
 * Holds a battle formation as six separately tagged, optional BattleCharacter slots, member1 to
 * member6 under tags 1 to 6. Each slot starts null and has a null DefaultValue, so only filled
 * slots are written: a formation with characters in slots 1 and 4 sends just tags 1 and 4. After
 * reading, any slot whose tag was absent stays null, so code walking the formation has to check
 * each member.
 */
using System;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleFormation")]
    public class BattleFormation :  global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Six fixed fields rather than a list, so slot positions are kept on the wire even when
    /// earlier slots are empty.
    /// </summary>
    private BattleCharacter _member1 = null;
    private BattleCharacter _member2 = null;
    private BattleCharacter _member3 = null;
    private BattleCharacter _member4 = null;
    private BattleCharacter _member5 = null;
    private BattleCharacter _member6 = null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"member1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleCharacter))]
    public BattleCharacter member1
    {
      get { return _member1; }
      set { _member1 = value; }
    }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"member2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleCharacter))]
    public BattleCharacter member2
    {
      get { return _member2; }
      set { _member2 = value; }
    }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"member3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleCharacter))]
    public BattleCharacter member3
    {
      get { return _member3; }
      set { _member3 = value; }
    }

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"member4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleCharacter))]
    public BattleCharacter member4
    {
      get { return _member4; }
      set { _member4 = value; }
    }

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"member5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleCharacter))]
    public BattleCharacter member5
    {
      get { return _member5; }
      set { _member5 = value; }
    }

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"member6", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleCharacter))]
    public BattleCharacter member6
    {
      get { return _member6; }
      set { _member6 = value; }
    }

    /// <summary>
    /// Unknown fields read with the formation, such as tags above 6, are kept in extensionObject
    /// and written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
