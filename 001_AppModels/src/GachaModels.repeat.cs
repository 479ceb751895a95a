/*
 * Declares three protobuf-net contracts: GachaCategory groups listed items, equipment groups,
 * units and gachas with dates and IDs, GachaCost pairs a payment kind with an amount, and
 * GachaResult reports success, an optional error and the received contents. Each property has an
 * explicit private backing field, and its ProtoMember tag, not its place in the class, decides
 * where it sits on the wire. Members flagged IsRequired are always written. Optional ones carry a
 * DefaultValue that matches their field initializer, because protobuf-net skips writing a value
 * equal to that default, and a reader that finds nothing keeps the initializer. Collections are
 * get-only, so the serializer adds into the lists created at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace App.Models
{
  /// <summary>
  /// Serializable also opens the class to .NET runtime serialization, and the global:: prefixes
  /// resolve from the root namespace so no type in App.Models can shadow them.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"GachaCategory")]
  public class GachaCategory : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing list is readonly and created once, so itemsList is never null and can only have
    /// entries added or removed, never be replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ListableItem> _itemsList = new global::System.Collections.Generic.List<ListableItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ListableItem> itemsList
    {
      get { return _itemsList; }
    }
  
    private readonly global::System.Collections.Generic.List<PickupEquipmentGroup> _equipmentsList = new global::System.Collections.Generic.List<PickupEquipmentGroup>();
    [global::ProtoBuf.ProtoMember(4, Name=@"equipmentsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PickupEquipmentGroup> equipmentsList
    {
      get { return _equipmentsList; }
    }
  
    private readonly global::System.Collections.Generic.List<PickupUnit> _charactersList = new global::System.Collections.Generic.List<PickupUnit>();
    [global::ProtoBuf.ProtoMember(5, Name=@"charactersList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PickupUnit> charactersList
    {
      get { return _charactersList; }
    }
  
    /// <summary>
    /// In protobuf an empty repeated field writes nothing, so after a round trip an empty list and
    /// an absent one both read back as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Gacha> _gachasList = new global::System.Collections.Generic.List<Gacha>();
    [global::ProtoBuf.ProtoMember(6, Name=@"gachasList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Gacha> gachasList
    {
      get { return _gachasList; }
    }
  
    private uint _expiryDate = default(uint);
    /// <summary>
    /// With a default of 0, an expiryDate of 0 is left off the wire, and a reader missing tag 7
    /// keeps 0 from the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"expiryDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint expiryDate
    {
      get { return _expiryDate; }
      set { _expiryDate = value; }
    }
    /// <summary>
    /// GachaKind members start at 1, so a new GachaCategory holds 0, which no member names, until
    /// gachaKind is set; tag 8 is required and is written whatever its value.
    /// </summary>
    private GachaCategory.GachaKind _gachaKind;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"gachaKind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GachaCategory.GachaKind gachaKind
    {
      get { return _gachaKind; }
      set { _gachaKind = value; }
    }
    /// <summary>
    /// bannerID and imageResouceID are required strings with no initializer, so both are null on a
    /// freshly built object.
    /// </summary>
    private string _bannerID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"bannerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bannerID
    {
      get { return _bannerID; }
      set { _bannerID = value; }
    }
    private uint _startDate;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"startDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint startDate
    {
      get { return _startDate; }
      set { _startDate = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue agree; if one changed without the other, an omitted
    /// emissionRateID would read back as a value different from the one the writer held.
    /// </summary>
    private string _emissionRateID = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"emissionRateID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string emissionRateID
    {
      get { return _emissionRateID; }
      set { _emissionRateID = value; }
    }
  /// <summary>
  /// Declared after tags 2 to 11 yet carrying tag 1: moving the declaration changes nothing on the
  /// wire, but renumbering it would.
  /// </summary>
  private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
  
    private string _imageResouceID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"imageResouceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string imageResouceID
    {
      get { return _imageResouceID; }
      set { _imageResouceID = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare;
    /// Extensible.GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      /// <summary>
      /// Numbers 1 to 4 line up with GachaResult.GachaKind member for member, but they are separate
      /// types and need a cast to convert.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"GachaKind")]
      public enum GachaKind
      {
        [global::ProtoBuf.ProtoEnum(Name=@"Unit", Value=1)]
        Unit = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"Equipment", Value=2)]
        Equipment = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"UnitAndEquipment", Value=3)]
        UnitAndEquipment = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"UnitAndEquipmentAndItem", Value=4)]
        UnitAndEquipmentAndItem = 4
      }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"GachaCost")]
  public class GachaCost : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// kind and amount are both required, so they are written even when they hold None (0) and 0.
    /// </summary>
    private GachaCost.CostKind _kind;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GachaCost.CostKind kind
    {
      get { return _kind; }
      set { _kind = value; }
    }
    private uint _amount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// An empty resourceID equals its default and is omitted when writing, and the initializer
    /// restores it on reading.
    /// </summary>
    private string _resourceID = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      /// <summary>
      /// None is 0, the value a fresh GachaCost holds before kind is set.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"CostKind")]
      public enum CostKind
      {
        
        [global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
        None = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"FreeCurrency", Value=1)]
        FreeCurrency = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"BillingCurrency", Value=2)]
        BillingCurrency = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"Gold", Value=3)]
        Gold = 3
      }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"GachaResult")]
  public class GachaResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The empty constructor still runs the field initializers, so a new GachaResult starts as
    /// ONESHOT, UNIT_AND_EQUIPMENT_AND_ITEM, false, a null error and an empty list.
    /// </summary>
    public GachaResult() {}
    
    /// <summary>
    /// Worked case: left at ONESHOT (2), the field equals its DefaultValue and is not written, and
    /// the reader keeps ONESHOT from this initializer; set to SINGLE (0), it differs and is written
    /// as 0.
    /// </summary>
    private GachaResult.GachaTimesType _gachaTimesType = GachaResult.GachaTimesType.ONESHOT;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gachaTimesType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(GachaResult.GachaTimesType.ONESHOT)]
    public GachaResult.GachaTimesType gachaTimesType
    {
      get { return _gachaTimesType; }
      set { _gachaTimesType = value; }
    }
    private GachaResult.GachaKind _gachaKind = GachaResult.GachaKind.UNIT_AND_EQUIPMENT_AND_ITEM;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gachaKind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(GachaResult.GachaKind.UNIT_AND_EQUIPMENT_AND_ITEM)]
    public GachaResult.GachaKind gachaKind
    {
      get { return _gachaKind; }
      set { _gachaKind = value; }
    }
    /// <summary>
    /// Tags run 1, 2, 6, 7 and 10; isSuccess is the only required member here and is sent even when
    /// false.
    /// </summary>
    private bool _isSuccess;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    /// <summary>
    /// A null error equals its DefaultValue and is not written, so a reader sees null unless tag 7
    /// arrives.
    /// </summary>
    private Error _error = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    private readonly global::System.Collections.Generic.List<GachaReceivedContent> _receivedContents = new global::System.Collections.Generic.List<GachaReceivedContent>();
    [global::ProtoBuf.ProtoMember(10, Name=@"receivedContents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GachaReceivedContent> receivedContents
    {
      get { return _receivedContents; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      /// <summary>
      /// SINGLE is 0, but the default here is ONESHOT, so a missing gachaTimesType yields 2, not 0.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"GachaTimesType")]
      public enum GachaTimesType
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"SINGLE", Value=0)]
        SINGLE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CONTINUITY", Value=1)]
        CONTINUITY = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ONESHOT", Value=2)]
        ONESHOT = 2
      }
  
      [global::ProtoBuf.ProtoContract(Name=@"GachaKind")]
      public enum GachaKind
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"UNIT", Value=1)]
        UNIT = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT", Value=2)]
        EQUIPMENT = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"UNIT_AND_EQUIPMENT", Value=3)]
        UNIT_AND_EQUIPMENT = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"UNIT_AND_EQUIPMENT_AND_ITEM", Value=4)]
        UNIT_AND_EQUIPMENT_AND_ITEM = 4
      }
  
  }
}
