/*
 * Holds one party layout as a protobuf-net message: a partyId and six UnitSlot members, which are
 * readerUnit, four main slots and subUnit. Each slot is a nested message with its own field number
 * from 2 through 7. All members are required, and the slots are separate properties rather than a
 * list, so the class fixes the number of slots.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Formation")]
  public class Formation : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// partyId is a signed int in varint form, so a negative id would take ten bytes.
    /// </summary>
    private int _partyId;
    private UnitSlot _readerUnit;
    private UnitSlot _mainUnit1;
    private UnitSlot _mainUnit2;
    private UnitSlot _mainUnit3;
    private UnitSlot _mainUnit4;
    private UnitSlot _subUnit;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"partyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int partyId
    {
      get { return _partyId; }
      set { _partyId = value; }
    }
    /// <summary>
    /// Each UnitSlot is written as a length-delimited nested message: tag 0x12 here, then its byte
    /// length, then its own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"readerUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnitSlot readerUnit
    {
      get { return _readerUnit; }
      set { _readerUnit = value; }
    }
    /// <summary>
    /// mainUnit1 to mainUnit4 are bound to field numbers 3 to 6. Changing these numbers would make
    /// previously encoded data land in different slots.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mainUnit1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnitSlot mainUnit1
    {
      get { return _mainUnit1; }
      set { _mainUnit1 = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mainUnit2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnitSlot mainUnit2
    {
      get { return _mainUnit2; }
      set { _mainUnit2 = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mainUnit3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnitSlot mainUnit3
    {
      get { return _mainUnit3; }
      set { _mainUnit3 = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"mainUnit4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnitSlot mainUnit4
    {
      get { return _mainUnit4; }
      set { _mainUnit4 = value; }
    }
    /// <summary>
    /// subUnit uses field 7, which gives tag byte 0x3A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"subUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnitSlot subUnit
    {
      get { return _subUnit; }
      set { _subUnit = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
