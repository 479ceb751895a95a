/*
 * Describes a battle as a protobuf message with a required integer id and two repeated members:
 * Wave entries under tag 2 and Enemy entries under tag 3. Nothing in this class links a wave to
 * particular enemies; the two lists are independent.
 */
using System;
using System.Collections.Generic;

namespace App.Models {

    [Serializable, global::ProtoBuf.ProtoContract(Name = @"Battle")]
    public class Battle :  global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both lists are readonly and created with the object, so they are never null and protobuf-net
    /// appends decoded items into them.
    /// </summary>
    private readonly List<Wave> _waves = new List<Wave>();
    private int _id;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

		[global::ProtoBuf.ProtoMember(2, Name = @"waves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Wave> waves
    {
      get { return _waves; }
    }

    private readonly List<Enemy> _enemies = new List<Enemy>();
		[global::ProtoBuf.ProtoMember(3, Name = @"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Enemy> enemies
    {
      get { return _enemies; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
