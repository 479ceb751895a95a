/*
 * Describes one material entry as a protobuf-net message: a numeric item_master_id and amount,
 * plus three strings. Every member is required, so each is written on every serialization,
 * including zero values and empty strings.
 */
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EvolutionMaterial")]
  public class EvolutionMaterial : global::ProtoBuf.IExtensible
  {
    private uint _item_master_id;
    private string _name;
    private string _description;
    private string _icon_id;
    private uint _amount;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Varint field 1: an item_master_id of 1 encodes as 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_master_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_master_id
    {
      get { return _item_master_id; }
      set { _item_master_id = value; }
    }
    /// <summary>
    /// Strings travel as length-delimited UTF-8: a name of "ab" encodes as 12 02 61 62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    /// <summary>
    /// icon_id is a string on the wire under tag byte 0x22, not a varint like item_master_id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    /// <summary>
    /// amount is unsigned, so a negative count cannot be represented; any value up to 127 takes one
    /// byte after the tag 0x28.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint amount
    {
      get { return _amount; }
      set { _amount = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
