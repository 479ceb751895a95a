/*
 * A protobuf-net message describing what a present contains: an item id, a resource id string, a
 * grade, a display name, a count and a PresentType kind, plus two optional strings. The six
 * required members are always written. unitType and equipmentSiteType are written only when they
 * differ from the empty string they start with. Present and PresentLog each embed one of these.
 */
using System;
using ProtoBuf;

namespace App.Models {
  [Serializable]
  [ProtoContract(Name = "PresentContent")]
  public class PresentContent : IExtensible {

    private int _itemID;
    [ProtoMember(1, IsRequired = true, Name = "itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemID {
      get { return _itemID; }
      set { _itemID = value; }
    }

    private string _resourceID;
    [ProtoMember(2, IsRequired = true, Name = "resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }

    private int _grade;
    [ProtoMember(3, IsRequired = true, Name = "grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grade {
      get { return _grade; }
      set { _grade = value; }
    }

    private string _name;
    [ProtoMember(4, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// A signed int written with TwosComplement, so a negative count takes ten bytes on the wire
    /// while small positive counts stay compact.
    /// </summary>
    private int _count;
    [ProtoMember(5, IsRequired = true, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private PresentType _type;
    [ProtoMember(6, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PresentType type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Both optional strings start empty and carry DefaultValue(""). An empty value is skipped when
    /// writing and comes back as empty when the tag is absent on read.
    /// </summary>
    private string _unitType = "";
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(7, IsRequired = false, Name = "unitType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unitType {
      get { return _unitType; }
      set { _unitType = value; }
    }

    private string _equipmentSiteType = "";
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(8, IsRequired = false, Name = "equipmentSiteType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string equipmentSiteType {
      get { return _equipmentSiteType; }
      set { _equipmentSiteType = value; }
    }

    /// <summary>
    /// The kind of content. Item is 0, so a PresentContent whose type was never set is serialized
    /// and read back as Item.
    /// </summary>
    [ProtoContract(Name = "PresentType")]
    public enum PresentType
    {

      [ProtoEnum(Name = "Item", Value = 0)]
              Item = 0,

      [ProtoEnum(Name = "Equipment", Value = 1)]
              Equipment = 1,

      [ProtoEnum(Name = "Character", Value = 2)]
              Character = 2,

      [ProtoEnum(Name = "SummonTicketItem", Value = 3)]
              SummonTicketItem = 3,

      [ProtoEnum(Name = "SelectableTicket", Value = 4)]
              SelectableTicket = 4,
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
