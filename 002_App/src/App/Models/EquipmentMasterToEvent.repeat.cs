#pragma warning disable CS1591, CS0612, CS3021
namespace App.Models {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentMaster")]
  public partial class EquipmentMaster : global::ProtoBuf.IExtensible {
    private int _id;
    /// <summary>
    /// Field 2 on the wire. TwosComplement means a plain varint, so a negative id costs ten bytes,
    /// while a small positive id needs one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private App.Models.EquipmentGroupMaster _group = null;
    /// <summary>
    /// Nested message at field 9. On read, the current group is handed to the nested Read, and the
    /// result is stored only when that Read returns non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public App.Models.EquipmentGroupMaster group {
      get { return _group; }
      set { _group = value; }
    }
    private App.Models.Effect _randomEffect = null;
    /// <summary>
    /// Field 10 is read the same way as group, as a bounded sub-item. If field 10 is absent from
    /// the input, randomEffect stays null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"randomEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public App.Models.Effect randomEffect {
      get { return _randomEffect; }
      set { _randomEffect = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare.
    /// Extensible.GetExtensionObject creates it on demand only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference
    /// and not as a public member of the class.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentMaterialEnhancementExperience")]
  public partial class EquipmentMaterialEnhancementExperience : global::ProtoBuf.IExtensible {
    private uint _valuation;
    /// <summary>
    /// valuation is field 1 both here and in EquipmentMaterialEnhancementGoldTable. Write emits it
    /// as an unsigned varint, so 300 goes out as tag byte 08 followed by AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"valuation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint valuation {
      get { return _valuation; }
      set { _valuation = value; }
    }
    private bool _isMaterial;
    /// <summary>
    /// A bool travels as a varint of 0 or 1. Because it is required, it is written even when false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isMaterial {
      get { return _isMaterial; }
      set { _isMaterial = value; }
    }
    private uint _experience;
    /// <summary>
    /// Required like the other two members, so Write always emits all three fields, zeros included.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint experience {
      get { return _experience; }
      set { _experience = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentMaterialEnhancementGoldTable")]
  public partial class EquipmentMaterialEnhancementGoldTable : global::ProtoBuf.IExtensible {
    private uint _valuation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"valuation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint valuation {
      get { return _valuation; }
      set { _valuation = value; }
    }
    private uint _consumeGold;
    /// <summary>
    /// Unsigned, so it cannot carry a negative amount. A value above int.MaxValue still
    /// round-trips, as a varint of up to five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"consumeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeGold {
      get { return _consumeGold; }
      set { _consumeGold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSale")]
  public partial class EquipmentSale : global::ProtoBuf.IExtensible {
    private int _rarity;
    /// <summary>
    /// rarity and baseGold are signed ints, unlike the unsigned values in the enhancement tables.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rarity {
      get { return _rarity; }
      set { _rarity = value; }
    }
    private int _baseGold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"baseGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int baseGold {
      get { return _baseGold; }
      set { _baseGold = value; }
    }
    private App.Models.EquipmentSaleItem _saleItem = null;
    /// <summary>
    /// Optional nested message. Write omits field 3 entirely when this is null, and Read leaves it
    /// null unless field 3 is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"saleItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public App.Models.EquipmentSaleItem saleItem {
      get { return _saleItem; }
      set { _saleItem = value; }
    }
    private float _increaseGoldPerLevel;
    /// <summary>
    /// Field 20 with FixedSize is always four bytes of IEEE single. Because the number is above 15,
    /// its tag takes two bytes instead of one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"increaseGoldPerLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float increaseGoldPerLevel {
      get { return _increaseGoldPerLevel; }
      set { _increaseGoldPerLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSaleItem")]
  public partial class EquipmentSaleItem : global::ProtoBuf.IExtensible {
    private int _itemId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private float _increaseCountPerLevel;
    /// <summary>
    /// Same fixed four-byte float encoding as increaseGoldPerLevel, but at field 3, so its tag fits
    /// in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"increaseCountPerLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float increaseCountPerLevel {
      get { return _increaseCountPerLevel; }
      set { _increaseCountPerLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSaleResponseItem")]
  public partial class EquipmentSaleResponseItem : global::ProtoBuf.IExtensible {
    private uint _itemMasterId;
    /// <summary>
    /// Unsigned, unlike EquipmentSaleItem, whose itemId and count are signed ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemMasterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemMasterId {
      get { return _itemMasterId; }
      set { _itemMasterId = value; }
    }
    private uint _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSeeParameter")]
  public partial class EquipmentSeeParameter : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Readonly with no setter, so deserialization appends into this same list. To reuse an
    /// instance, clear the list first, or decoded ids are added to the old ones. An empty list
    /// writes nothing at field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _equipmentIdList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"equipmentIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equipmentIdList {
      get { return _equipmentIdList; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSellParameter")]
  public partial class EquipmentSellParameter : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Same layout and same append-on-read behaviour as the list in EquipmentSeeParameter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _equipmentIdList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"equipmentIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equipmentIdList {
      get { return _equipmentIdList; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Error")]
  public partial class Error : global::ProtoBuf.IExtensible {
    private uint _code;
    /// <summary>
    /// Required numeric code at field 1, always written even when zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint code {
      get { return _code; }
      set { _code = value; }
    }
    private string _message = "";
    /// <summary>
    /// Defaults to the empty string rather than null. The shown Write emits field 2 whenever it is
    /// non-null, so an empty message still goes on the wire as a zero-length string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private string _id = "";
    /// <summary>
    /// A string id here, unlike the integer ids on the other classes. A null set by a caller is
    /// skipped on write, and a missing field 3 on read leaves the empty default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ether")]
  public partial class Ether : global::ProtoBuf.IExtensible {
    private uint _etherID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"etherID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint etherID {
      get { return _etherID; }
      set { _etherID = value; }
    }
    private App.Models.ListableHavingItem _item = null;
    /// <summary>
    /// Optional nested message at field 2. When it is null, field 2 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public App.Models.ListableHavingItem item {
      get { return _item; }
      set { _item = value; }
    }
    private App.Models.CharacterGroupMaster.Element _mana = default(App.Models.CharacterGroupMaster.Element);
    /// <summary>
    /// Starts at the enum's zero value. Write maps each member by name to a wire number from 0 to 6
    /// and sends anything else to ThrowEnumException, so a value cast from an out-of-range integer
    /// cannot be serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mana", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public App.Models.CharacterGroupMaster.Element mana {
      get { return _mana; }
      set { _mana = value; }
    }
    private uint _rank;
    /// <summary>
    /// Required and unsigned, so rank is written as a varint even when zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Event")]
  public partial class Event : global::ProtoBuf.IExtensible {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private string _title = "";
    /// <summary>
    /// Optional title defaulting to empty. The shown Write emits it whenever it is non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
