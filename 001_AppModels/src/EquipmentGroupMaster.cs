/*
 * Holds master data for a group of equipment as a protobuf-net contract: identity, name, rarity,
 * maximum level, site, main and sub effect masters, texts, sale info and a valuation.
 * EquipmentMaster and EquipmentLibraryContent embed it as a nested message. Every field except
 * valuation is marked required, and the nested equipmentSiteType enum fixes four wire values for
 * body sites.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace App.Models
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentGroupMaster")]
  [global::System.Serializable]
  public class EquipmentGroupMaster : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each ProtoEnum Value sets the integer written on the wire, so reordering the members is
    /// harmless but changing a Value breaks existing data. 0 is SITE_HEAD, the value an unset enum
    /// holds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"equipmentSiteType")]
    public enum equipmentSiteType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SITE_HEAD", Value=0)]
      SITE_HEAD = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SITE_ARM", Value=1)]
      SITE_ARM = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SITE_BODY", Value=2)]
      SITE_BODY = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SITE_LEG", Value=3)]
      SITE_LEG = 3
    }
  
    private uint _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private uint _rarity;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    private uint _maxLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxLevel
    {
      get { return _maxLevel; }
      set { _maxLevel = value; }
    }
    /// <summary>
    /// site is a string rather than equipmentSiteType, so it is serialized as text and no enum
    /// mapping applies to it.
    /// </summary>
    private string _site;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"site", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string site
    {
      get { return _site; }
      set { _site = value; }
    }
    /// <summary>
    /// mainEffect and subEffect use separate master types, MainEffectMaster and SubEffectMaster,
    /// and each is written as a nested length-delimited message.
    /// </summary>
    private App.Models.MainEffectMaster _mainEffect;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"mainEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.MainEffectMaster mainEffect
    {
      get { return _mainEffect; }
      set { _mainEffect = value; }
    }
    private App.Models.SubEffectMaster _subEffect;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"subEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.SubEffectMaster subEffect
    {
      get { return _subEffect; }
      set { _subEffect = value; }
    }
    private string _flavorText;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"flavorText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string flavorText
    {
      get { return _flavorText; }
      set { _flavorText = value; }
    }
    private uint _publishedAt;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"publishedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint publishedAt
    {
      get { return _publishedAt; }
      set { _publishedAt = value; }
    }
    private string _resourceID;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }

    /// <summary>
    /// isMaterial and valuation also appear in EquipmentMaterialEnhancementExperience under tags 2
    /// and 1, where valuation is required; here valuation is optional at tag 13.
    /// </summary>
    private bool _isMaterial;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"isMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isMaterial
    {
      get { return _isMaterial; }
      set { _isMaterial = value; }
    }

    private App.Models.EquipmentSale _saleInfo;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"saleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public App.Models.EquipmentSale saleInfo
    {
      get { return _saleInfo; }
      set { _saleInfo = value; }
    }
    /// <summary>
    /// valuation defaults to 0 in both the initializer and DefaultValue, so 0 is omitted on write
    /// and a missing field reads back as 0.
    /// </summary>
    private uint _valuation = (uint)0;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"valuation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)0*1)]
    public uint valuation
    {
      get { return _valuation; }
      set { _valuation = value; }
    }
    /// <summary>
    /// Tag 21 skips 14 to 20, which protobuf allows. Its key, (21 &lt;&lt; 3) | 2 = 170, exceeds
    /// 127, so it takes two varint bytes, while tags 1 to 15 fit in one.
    /// </summary>
    private string _yomi;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"yomi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string yomi
    {
      get { return _yomi; }
      set { _yomi = value; }
    }

    /// <summary>
    /// Fields under tags 14 to 20, or any other unknown tag, land in this extension store on read
    /// and are emitted again on write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
