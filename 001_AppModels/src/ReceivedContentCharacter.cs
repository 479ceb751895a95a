/*
 * A protobuf-net message describing a received character: its id, resource id, name, count and
 * grade, followed by four unsigned stats. All nine fields are required, so the serializer writes
 * every one of them even when a value is 0 or an empty string.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "ReceivedContentCharacter")]
  public class ReceivedContentCharacter : IExtensible {

    private int _id;
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private string _resourceId;
    [ProtoMember(2, IsRequired = true, Name = "resourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceId {
      get { return _resourceId; }
      set { _resourceId = value; }
    }

    private string _name;
    [ProtoMember(3, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// count and grade are signed ints, so unlike the stats below they can hold negative values.
    /// Each negative value costs ten bytes as a varint.
    /// </summary>
    private int _count;
    [ProtoMember(4, IsRequired = true, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private int _grade;
    [ProtoMember(5, IsRequired = true, Name = "grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grade {
      get { return _grade; }
      set { _grade = value; }
    }

    /// <summary>
    /// The four stats are uint with TwosComplement, which here means a plain unsigned varint. A
    /// value below 128 takes one byte, and 1000, for example, takes two bytes because it lies
    /// between 128 and 16383.
    /// </summary>
    private uint _hp;
    [ProtoMember(6, IsRequired = true, Name = "hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private uint _attack;
    [ProtoMember(7, IsRequired = true, Name = "attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attack {
      get { return _attack; }
      set { _attack = value; }
    }

    private uint _defence;
    [ProtoMember(8, IsRequired = true, Name = "defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defence {
      get { return _defence; }
      set { _defence = value; }
    }

    private uint _agility;
    [ProtoMember(9, IsRequired = true, Name = "agility", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint agility {
      get { return _agility; }
      set { _agility = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
