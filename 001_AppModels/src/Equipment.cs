/*
 * Represents one owned piece of equipment, serialized by protobuf-net: its id and holder, lock and
 * new flags, master data, three Effect slots, a Level and an acquisition value.
 * EnhancementEquipmentResult and EquipmentDrop embed it as a nested message, so changing its tags
 * affects those messages too. Only equipperId is optional; every other field is marked required.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"Equipment")]
  [global::System.Serializable]
  public class Equipment : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// equipperId starts at 0, which matches its DefaultValue, so 0 is never written and a message
    /// without field 1 reads back as 0.
    /// </summary>
    private int _equipperId = (int)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipperId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int equipperId
    {
      get { return _equipperId; }
      set { _equipperId = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private bool _isLocked;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isLocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLocked
    {
      get { return _isLocked; }
      set { _isLocked = value; }
    }

    private bool _isNew;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }

    /// <summary>
    /// master is a nested EquipmentMaster, which itself holds an EquipmentGroupMaster, so
    /// serializing one Equipment writes that whole chain.
    /// </summary>
    private App.Models.EquipmentMaster _master;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.EquipmentMaster master
    {
      get { return _master; }
      set { _master = value; }
    }

    /// <summary>
    /// main, sub and random share the Effect type and are told apart only by tags 6, 7 and 8.
    /// </summary>
    private App.Models.Effect _main;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Effect main
    {
      get { return _main; }
      set { _main = value; }
    }

    private App.Models.Effect _sub;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sub", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Effect sub
    {
      get { return _sub; }
      set { _sub = value; }
    }

    private App.Models.Effect _random;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Effect random
    {
      get { return _random; }
      set { _random = value; }
    }

    private App.Models.Level _level;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.Level level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// acquisitionAt is unsigned and written as a varint, so its size grows with the value, up to
    /// five bytes for a uint.
    /// </summary>
    private uint _acquisitionAt;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"acquisitionAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint acquisitionAt
    {
      get { return _acquisitionAt; }
      set { _acquisitionAt = value; }
    }

    /// <summary>
    /// Stores fields from the wire that match none of the tags above; GetExtensionObject creates it
    /// on first need.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
