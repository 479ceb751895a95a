/*
 * Defines protobuf-net message contracts for character data: episodes and the result of reading
 * one, flavor text, request parameters that list character ids, group master records, library
 * contents, dialogue messages, scenarios, and battle status values with their master counterparts.
 * Each class is a property bag whose ProtoMember tags fix the wire layout. protobuf-net reads
 * those attributes to serialize and deserialize, so the classes hold no logic of their own.
 * Classes nest one another: CharacterScenario holds CharacterEpisode lists,
 * CharacterEpisodeReadResult holds a CharacterEpisode, and CharacterGroupMaster holds a
 * CharacterFlavor. Every class implements IExtensible with a private store, so fields with
 * undeclared tags survive a read and are written back out; there is no shared state or required
 * call order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace App.Models {
  /// <summary>
  /// Message for one character episode. All five members are marked required, so protobuf-net
  /// writes each of them on every serialization, including an id of 0 and false booleans.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterEpisode")]
  public class CharacterEpisode : IExtensible {
    /// <summary>
    /// TwosComplement on an int encodes a plain varint: an id such as 5 takes one byte, while any
    /// negative id is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _id;

    /// <summary>
    /// Stored as the enum's number. Kind defines no member for 0, so a newly constructed episode
    /// holds 0 here until the setter or the deserializer assigns 1, 2 or 3.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"kind", DataFormat = DataFormat.TwosComplement)]
    public global::App.Models.CharacterEpisode.Kind kind {
      get { return _kind; }
      set { _kind = value; }
    }
    private global::App.Models.CharacterEpisode.Kind _kind;

    /// <summary>
    /// Written as a length-delimited UTF-8 string under tag 3.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = DataFormat.Default)]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _title;

    /// <summary>
    /// Booleans go on the wire as a one-byte varint, 0 or 1. Because the member is required, false
    /// is still written rather than omitted.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"isOpen", DataFormat = DataFormat.Default)]
    public bool isOpen {
      get { return _isOpen; }
      set { _isOpen = value; }
    }
    private bool _isOpen;

    /// <summary>
    /// Independent of isOpen; this class does not tie the two flags to each other, so any pairing
    /// of values round-trips as sent.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"hasViewed", DataFormat = DataFormat.Default)]
    public bool hasViewed {
      get { return _hasViewed; }
      set { _hasViewed = value; }
    }
    private bool _hasViewed;

    /// <summary>
    /// The wire number for each member comes from its ProtoEnum Value, which here equals the C#
    /// value. Changing a ProtoEnum Value changes which stored number maps to that member when older
    /// payloads are decoded.
    /// </summary>
    [ProtoContract(Name=@"Kind")]
    public enum Kind
    {
            
      [ProtoEnum(Name=@"Episode1", Value=1)]
      Episode1 = 1,
            
      [ProtoEnum(Name=@"Episode2", Value=2)]
      Episode2 = 2,
            
      [ProtoEnum(Name=@"Secret", Value=3)]
      Secret = 3
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a
    /// deserialize-then-serialize round trip. It stays null until protobuf-net asks for it with
    /// createIfMissing set.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation called by protobuf-net. With createIfMissing false it can
    /// return null; with true, Extensible allocates the store on first use and saves it through the
    /// ref field.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Result of reading an episode. Both members are optional, so either may be null after
  /// deserialization when the payload omits it.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterEpisodeReadResult")]
  public class CharacterEpisodeReadResult : IExtensible {
    /// <summary>
    /// The null initializer matches the DefaultValue attribute. A null reference is not written,
    /// and an absent tag 1 reads back as null.
    /// </summary>
    private App.Models.CharacterEpisode _newOpenEpisode = null;
    [ProtoMember(1, IsRequired = false, Name=@"newOpenEpisode", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public  App.Models.CharacterEpisode newOpenEpisode {
      get { return _newOpenEpisode; }
      set { _newOpenEpisode = value; }
    }
    /// <summary>
    /// Carried as a nested, length-prefixed EpisodeReward message under tag 2 when non-null.
    /// </summary>
    private App.Models.EpisodeReward _episodeReward = null;
    [ProtoMember(2, IsRequired = false, Name=@"episodeReward", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public  App.Models.EpisodeReward episodeReward {
      get { return _episodeReward; }
      set { _episodeReward = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A pair of required strings. CharacterGroupMaster nests it under tag 12, so it reaches the wire
  /// as a sub-message there.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterFlavor")]
  public class CharacterFlavor : IExtensible {
    [ProtoMember(1, IsRequired = true, Name=@"eponym", DataFormat = DataFormat.Default)]
    public string eponym {
      get { return _eponym; }
      set { _eponym = value; }
    }
    private string _eponym;

    [ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = DataFormat.Default)]
    public string text {
      get { return _text; }
      set { _text = value; }
    }
    private string _text;
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request parameters that name characters by id, plus an optional filter that defaults to All.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterGetParameter")]
  public class CharacterGetParameter : IExtensible {
    /// <summary>
    /// The list is readonly and exposed without a setter. protobuf-net fills the existing instance
    /// by adding each decoded element, so callers populate it with Add. An empty list writes
    /// nothing under tag 1.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _characterIdList = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Not marked packed, so each id is written as its own key-and-varint pair. Three ids in the
    /// range 0 to 127 cost six bytes.
    /// </summary>
    [ProtoMember(1, Name=@"characterIdList", DataFormat = DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> characterIdList {
      get { return _characterIdList; }
    }
  
    /// <summary>
    /// Filter selector nested in this parameter type. All is the zero member, which matches the
    /// value an unset enum field holds.
    /// </summary>
    [ProtoContract(Name=@"CharacterFilterType")]
    public enum CharacterFilterType
    {
            
      [ProtoEnum(Name=@"All", Value=0)]
      All = 0,
            
      [ProtoEnum(Name=@"Enhance", Value=1)]
      Enhance = 1,
            
      [ProtoEnum(Name=@"Evolution", Value=2)]
      Evolution = 2,
            
      [ProtoEnum(Name=@"BreakLimit", Value=3)]
      BreakLimit = 3
    }

    /// <summary>
    /// Initialized to All, so an instance read from a payload without tag 2 reports All.
    /// </summary>
    private global::App.Models.CharacterGetParameter.CharacterFilterType _type = CharacterGetParameter.CharacterFilterType.All;
    /// <summary>
    /// The member is optional and its DefaultValue is All, so a value of All writes nothing, while
    /// Enhance writes tag 2 with varint 1. A reader cannot tell an explicit All from an omitted
    /// field.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterGetParameter.CharacterFilterType.All)]
    public global::App.Models.CharacterGetParameter.CharacterFilterType type {
      get { return _type; }
      set { _type = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Master record for a character group. All thirteen members are required, so each is written
  /// every time. PersonGroupMaster, Relic and CharacterFlavor values go inline as length-prefixed
  /// sub-messages.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterGroupMaster")]
  public class CharacterGroupMaster : IExtensible {
    /// <summary>
    /// A uint with TwosComplement is a plain unsigned varint: values below 128 take one byte, and
    /// 300 takes two.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public uint ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private uint _ID;

    [ProtoMember(2, IsRequired = true, Name = @"personGroup", DataFormat = DataFormat.Default)]
    public global::App.Models.PersonGroupMaster personGroup {
      get { return _personGroup; }
      set { _personGroup = value; }
    }
    private global::App.Models.PersonGroupMaster _personGroup;

    /// <summary>
    /// Carried as free text under tag 3, so any string value round-trips without this class
    /// checking it.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"element", DataFormat = DataFormat.Default)]
    public string element {
      get { return _element; }
      set { _element = value; }
    }
    private string _element;

    /// <summary>
    /// Encoded as the enum's number; DEFENDER, for example, goes on the wire as varint 1.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"unitType", DataFormat = DataFormat.TwosComplement)]
    public global::App.Models.CharacterGroupMaster.UnitType unitType {
      get { return _unitType; }
      set { _unitType = value; }
    }
    private global::App.Models.CharacterGroupMaster.UnitType _unitType;

    /// <summary>
    /// Because the member is required, CHARACTER (0) is still written explicitly rather than left
    /// out.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"materialType", DataFormat = DataFormat.TwosComplement)]
    public global::App.Models.CharacterGroupMaster.MaterialType materialType {
      get { return _materialType; }
      set { _materialType = value; }
    }
    private global::App.Models.CharacterGroupMaster.MaterialType _materialType;

    [ProtoMember(6, IsRequired = true, Name=@"graduate", DataFormat = DataFormat.Default)]
    public string graduate {
      get { return _graduate; }
      set { _graduate = value; }
    }
    private string _graduate;

    [ProtoMember(7, IsRequired = true, Name=@"affiliation", DataFormat = DataFormat.Default)]
    public string affiliation {
      get { return _affiliation; }
      set { _affiliation = value; }
    }
    private string _affiliation;

    [ProtoMember(8, IsRequired = true, Name=@"relic", DataFormat = DataFormat.Default)]
    public Relic relic {
      get { return _relic; }
      set { _relic = value; }
    }
    private Relic _relic;

    /// <summary>
    /// Unsigned 32-bit varint. This class attaches no unit or range to it.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name = @"publishedAt", DataFormat = DataFormat.TwosComplement)]
    public uint publishedAt {
      get { return _publishedAt; }
      set { _publishedAt = value; }
    }
    private uint _publishedAt;

    /// <summary>
    /// rarity and valuation are separate unsigned varints. No bounds on either are checked here.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name = @"rarity", DataFormat = DataFormat.TwosComplement)]
    public uint rarity {
      get { return _rarity; }
      set { _rarity = value; }
    }
    private uint _rarity;

    [ProtoMember(11, IsRequired = true, Name = @"valuation", DataFormat = DataFormat.TwosComplement)]
    public uint valuation {
      get { return _valuation; }
      set { _valuation = value; }
    }
    private uint _valuation;

    /// <summary>
    /// Sub-message built from the CharacterFlavor class above, nested under tag 12.
    /// </summary>
    [ProtoMember(12, IsRequired = true, Name=@"flavor", DataFormat = DataFormat.Default)]
    public CharacterFlavor flavor {
      get { return _flavor; }
      set { _flavor = value; }
    }
    private CharacterFlavor _flavor;

    [ProtoMember(13, IsRequired = true, Name=@"resourceID", DataFormat = DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private string _resourceID;

    /// <summary>
    /// Zero-based, so a fresh CharacterGroupMaster reports CHARACTER until it is set or
    /// deserialized.
    /// </summary>
    [ProtoContract(Name=@"MaterialType")]
    public enum MaterialType
    {
            
      [ProtoEnum(Name=@"CHARACTER", Value=0)]
      CHARACTER = 0,
            
      [ProtoEnum(Name=@"MATERIAL", Value=1)]
      MATERIAL = 1
    }

    /// <summary>
    /// Five unit roles numbered 0 to 4. A fresh instance reports ATTACKER, the zero member.
    /// </summary>
    [ProtoContract(Name=@"UnitType")]
    public enum UnitType
    {
            
      [ProtoEnum(Name=@"ATTACKER", Value=0)]
      ATTACKER = 0,
            
      [ProtoEnum(Name=@"DEFENDER", Value=1)]
      DEFENDER = 1,
            
      [ProtoEnum(Name=@"HEALER", Value=2)]
      HEALER = 2,
            
      [ProtoEnum(Name=@"TRICKY", Value=3)]
      TRICKY = 3,
            
      [ProtoEnum(Name=@"BALANCE", Value=4)]
      BALANCE = 4
    }
      
    /// <summary>
    /// Seven values from 0 to 6, with NONE as the zero member.
    /// </summary>
    [ProtoContract(Name=@"Element")]
    public enum Element
    {
            
      [ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [ProtoEnum(Name=@"RED", Value=1)]
      RED = 1,
            
      [ProtoEnum(Name=@"BLUE", Value=2)]
      BLUE = 2,
            
      [ProtoEnum(Name=@"GREEN", Value=3)]
      GREEN = 3,
            
      [ProtoEnum(Name=@"WHITE", Value=4)]
      WHITE = 4,
            
      [ProtoEnum(Name=@"BLACK", Value=5)]
      BLACK = 5,
            
      [ProtoEnum(Name=@"NORMAL", Value=6)]
      NORMAL = 6
    }
  
    /// <summary>
    /// Same extension pattern as the other classes. A tag above 13 in a group master payload is
    /// kept here.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
  
  /// <summary>
  /// Groups the acquisition records of one character group under that group's id.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterLibraryContent")]
  public class CharacterLibraryContent : IExtensible {
    [ProtoMember(1, IsRequired = true, Name=@"groupID", DataFormat = DataFormat.TwosComplement)]
    public uint groupID {
      get { return _groupID; }
      set { _groupID = value; }
    }
    private uint _groupID;
    /// <summary>
    /// Readonly list filled in place. Repeated tag 2 entries are appended in wire order, each
    /// decoded as a CharacterAcquisition sub-message. Deserializing into an instance that already
    /// holds items appends to them rather than replacing them.
    /// </summary>
    private readonly System.Collections.Generic.List<App.Models.CharacterAcquisition> _characterAcquisitions = new System.Collections.Generic.List<App.Models.CharacterAcquisition>();
    [ProtoMember(2, Name=@"characterAcquisitions", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<App.Models.CharacterAcquisition> characterAcquisitions {
      get { return _characterAcquisitions; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One line of dialogue. Only content is required; the other members are optional strings that
  /// default to empty.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterMessage")]
  public class CharacterMessage : IExtensible {
    [ProtoMember(1, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    private string _content;

    /// <summary>
    /// The initializer and DefaultValue both use the empty string. An empty value is not written,
    /// and an absent tag reads back as empty rather than null.
    /// </summary>
    private string _characterResourceIDLeft = "";
    [ProtoMember(2, IsRequired = false, Name=@"characterResourceIDLeft", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string characterResourceIDLeft {
      get { return _characterResourceIDLeft; }
      set { _characterResourceIDLeft = value; }
    }
    
    /// <summary>
    /// The left, right and center resource ids are independent; any of them may be empty while the
    /// others are set.
    /// </summary>
    private string _characterResourceIDRight = "";
    [ProtoMember(3, IsRequired = false, Name=@"characterResourceIDRight", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string characterResourceIDRight {
      get { return _characterResourceIDRight; }
      set { _characterResourceIDRight = value; }
    }
    /// <summary>
    /// Same empty-string default rule as the resource ids: an empty name is omitted from the wire.
    /// </summary>
    private string _characterName = "";
    [ProtoMember(4, IsRequired = false, Name=@"characterName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string characterName {
      get { return _characterName; }
      set { _characterName = value; }
    }
    private string _characterResourceIDCenter = "";
    [ProtoMember(5, IsRequired = false, Name=@"characterResourceIDCenter", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string characterResourceIDCenter {
      get { return _characterResourceIDCenter; }
      set { _characterResourceIDCenter = value; }
    }
    private string _voiceResourceID = "";
    /// <summary>
    /// This class declares no tag 6, so a payload carrying tag 6 lands in the extension store
    /// instead of a property. The voice id uses tag 7.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"voiceResourceID", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string voiceResourceID {
      get { return _voiceResourceID; }
      set { _voiceResourceID = value; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Episode listing for one character, split into normal and secret lists, with the character
  /// itself required.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterScenario")]
  public class CharacterScenario : IExtensible {
    /// <summary>
    /// Both lists have no setter and are appended to during deserialization, so episode order
    /// follows the payload. Which list an episode lands in depends only on its tag, 1 or 2; its
    /// kind field is decoded as sent.
    /// </summary>
    private readonly System.Collections.Generic.List<App.Models.CharacterEpisode> _normalEpisodes = new System.Collections.Generic.List<App.Models.CharacterEpisode>();
    [ProtoMember(1, Name=@"normalEpisodes", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<App.Models.CharacterEpisode> normalEpisodes {
      get { return _normalEpisodes; }
    }
    private readonly System.Collections.Generic.List<App.Models.CharacterEpisode> _secretEpisodes = new System.Collections.Generic.List<App.Models.CharacterEpisode>();
    [ProtoMember(2, Name=@"secretEpisodes", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<App.Models.CharacterEpisode> secretEpisodes {
      get { return _secretEpisodes; }
    }
    /// <summary>
    /// Required ListableCharacter, nested as a sub-message under tag 3.
    /// </summary>
    private App.Models.ListableCharacter _character;
    [ProtoMember(3, IsRequired = true, Name = @"character", DataFormat = DataFormat.Default)]
    public App.Models.ListableCharacter character {
      get { return _character; }
      set { _character = value; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same id list shape as CharacterGetParameter but with no filter member. The ids are written
  /// unpacked under tag 1.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterSeeParameter")]
  public class CharacterSeeParameter : IExtensible {
    /// <summary>
    /// Readonly and filled with Add, as in CharacterGetParameter; duplicates are kept in the order
    /// given.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _characterIdList = new System.Collections.Generic.List<int>();
    [ProtoMember(1, Name=@"characterIdList", DataFormat = DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> characterIdList {
      get { return _characterIdList; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Computed battle stats. Whole-number stats are varints, rate stats are 32-bit floats, and
  /// equipment follows under tag 100.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterStatus")]
  public class CharacterStatus : IExtensible {
    /// <summary>
    /// Every scalar here is required, so even an hp of 0 is written.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
    public uint hp {
      get { return _hp; }
      set { _hp = value; }
    }
    private uint _hp;

    [ProtoMember(2, IsRequired = true, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
    public uint attack {
      get { return _attack; }
      set { _attack = value; }
    }
    private uint _attack;

    [ProtoMember(3, IsRequired = true, Name = @"defence", DataFormat = DataFormat.TwosComplement)]
    public uint defence {
      get { return _defence; }
      set { _defence = value; }
    }
    private uint _defence;

    [ProtoMember(4, IsRequired = true, Name = @"agility", DataFormat = DataFormat.TwosComplement)]
    public uint agility {
      get { return _agility; }
      set { _agility = value; }
    }
    private uint _agility;

    /// <summary>
    /// FixedSize floats take exactly four bytes after a one-byte key for tags below 16. Each of the
    /// nine rate members therefore costs five bytes whatever its value.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"guardRate", DataFormat = DataFormat.FixedSize)]
    public float guardRate {
      get { return _guardRate; }
      set { _guardRate = value; }
    }
    private float _guardRate;

    [ProtoMember(6, IsRequired = true, Name = @"criticalRate", DataFormat = DataFormat.FixedSize)]
    public float criticalRate {
      get { return _criticalRate; }
      set { _criticalRate = value; }
    }
    private float _criticalRate;

    [ProtoMember(7, IsRequired = true, Name = @"additionalAttackRate", DataFormat = DataFormat.FixedSize)]
    public float additionalAttackRate {
      get { return _additionalAttackRate; }
      set { _additionalAttackRate = value; }
    }
    private float _additionalAttackRate;

    [ProtoMember(8, IsRequired = true, Name = @"unexpectedAttackRate", DataFormat = DataFormat.FixedSize)]
    public float unexpectedAttackRate {
      get { return _unexpectedAttackRate; }
      set { _unexpectedAttackRate = value; }
    }
    private float _unexpectedAttackRate;

    [ProtoMember(9, IsRequired = true, Name = @"counterAttackRate", DataFormat = DataFormat.FixedSize)]
    public float counterAttackRate {
      get { return _counterAttackRate; }
      set { _counterAttackRate = value; }
    }
    private float _counterAttackRate;

    [ProtoMember(10, IsRequired = true, Name = @"criticalAttackDamageRate", DataFormat = DataFormat.FixedSize)]
    public float criticalAttackDamageRate {
      get { return _criticalAttackDamageRate; }
      set { _criticalAttackDamageRate = value; }
    }
    private float _criticalAttackDamageRate;

    [ProtoMember(11, IsRequired = true, Name = @"hate", DataFormat = DataFormat.TwosComplement)]
    public uint hate {
      get { return _hate; }
      set { _hate = value; }
    }
    private uint _hate;

    [ProtoMember(12, IsRequired = true, Name = @"debuffEffectiveRate", DataFormat = DataFormat.FixedSize)]
    public float debuffEffectiveRate {
      get { return _debuffEffectiveRate; }
      set { _debuffEffectiveRate = value; }
    }
    private float _debuffEffectiveRate;

    [ProtoMember(13, IsRequired = true, Name = @"debuffTolerant", DataFormat = DataFormat.FixedSize)]
    public float debuffTolerant {
      get { return _debuffTolerant; }
      set { _debuffTolerant = value; }
    }
    private float _debuffTolerant;

    [ProtoMember(14, IsRequired = true, Name = @"avoidRate", DataFormat = DataFormat.FixedSize)]
    public float avoidRate {
      get { return _avoidRate; }
      set { _avoidRate = value; }
    }
    private float _avoidRate;

    /// <summary>
    /// The property and the protobuf field name are both spelled unitChageTime, so renaming only
    /// the Name would break reading by name-based tools.
    /// </summary>
    [ProtoMember(15, IsRequired = true, Name = @"unitChageTime", DataFormat = DataFormat.TwosComplement)]
    public uint unitChageTime {
      get { return _unitChageTime; }
      set { _unitChageTime = value; }
    }
    private uint _unitChageTime;
  
    /// <summary>
    /// Tag 100 needs a two-byte key, unlike tags 1 to 15, which fit in one. The list has no setter
    /// and is filled by appending Equipment sub-messages.
    /// </summary>
    private readonly System.Collections.Generic.List<App.Models.Equipment> _equipments = new System.Collections.Generic.List<App.Models.Equipment>();
    [ProtoMember(100, Name=@"equipments", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<App.Models.Equipment> equipments {
      get { return _equipments; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Master-data counterpart of CharacterStatus. Each stat is a required sub-message:
  /// StatusIntParameterMaster for whole-number stats and StatusRateParameterMaster for rates.
  /// </summary>
  [System.Serializable, ProtoContract(Name=@"CharacterStatusMaster")]
  public class CharacterStatusMaster : IExtensible {
    /// <summary>
    /// Tags here follow the alphabetical order of the names, so they differ from CharacterStatus:
    /// hp is tag 13 here but tag 1 there. One message's bytes cannot be decoded as the other.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"additionalAttackRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster additionalAttackRate {
      get { return _additionalAttackRate; }
      set { _additionalAttackRate = value; }
    }
    private App.Models.StatusRateParameterMaster _additionalAttackRate;

    [ProtoMember(2, IsRequired = true, Name=@"agility", DataFormat = DataFormat.Default)]
    public App.Models.StatusIntParameterMaster agility {
      get { return _agility; }
      set { _agility = value; }
    }
    private App.Models.StatusIntParameterMaster _agility;

    [ProtoMember(3, IsRequired = true, Name=@"attack", DataFormat = DataFormat.Default)]
    public App.Models.StatusIntParameterMaster attack {
      get { return _attack; }
      set { _attack = value; }
    }
    private App.Models.StatusIntParameterMaster _attack;

    [ProtoMember(4, IsRequired = true, Name=@"avoidRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster avoidRate {
      get { return _avoidRate; }
      set { _avoidRate = value; }
    }
    private App.Models.StatusRateParameterMaster _avoidRate;

    [ProtoMember(5, IsRequired = true, Name=@"counterAttackRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster counterAttackRate {
      get { return _counterAttackRate; }
      set { _counterAttackRate = value; }
    }
    private App.Models.StatusRateParameterMaster _counterAttackRate;

    [ProtoMember(6, IsRequired = true, Name=@"criticalAttackDamageRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster criticalAttackDamageRate {
      get { return _criticalAttackDamageRate; }
      set { _criticalAttackDamageRate = value; }
    }
    private App.Models.StatusRateParameterMaster _criticalAttackDamageRate;

    [ProtoMember(7, IsRequired = true, Name=@"criticalRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster criticalRate {
      get { return _criticalRate; }
      set { _criticalRate = value; }
    }
    private App.Models.StatusRateParameterMaster _criticalRate;

    [ProtoMember(8, IsRequired = true, Name=@"debuffEffectiveRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster debuffEffectiveRate {
      get { return _debuffEffectiveRate; }
      set { _debuffEffectiveRate = value; }
    }
    private App.Models.StatusRateParameterMaster _debuffEffectiveRate;

    [ProtoMember(9, IsRequired = true, Name=@"debuffTolerant", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster debuffTolerant {
      get { return _debuffTolerant; }
      set { _debuffTolerant = value; }
    }
    private App.Models.StatusRateParameterMaster _debuffTolerant;

    [ProtoMember(10, IsRequired = true, Name=@"defence", DataFormat = DataFormat.Default)]
    public App.Models.StatusIntParameterMaster defence {
      get { return _defence; }
      set { _defence = value; }
    }
    private App.Models.StatusIntParameterMaster _defence;

    [ProtoMember(11, IsRequired = true, Name=@"guardRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster guardRate {
      get { return _guardRate; }
      set { _guardRate = value; }
    }
    private App.Models.StatusRateParameterMaster _guardRate;

    [ProtoMember(12, IsRequired = true, Name=@"hate", DataFormat = DataFormat.Default)]
    public App.Models.StatusIntParameterMaster hate {
      get { return _hate; }
      set { _hate = value; }
    }
    private App.Models.StatusIntParameterMaster _hate;

    /// <summary>
    /// hp takes the StatusIntParameterMaster form, like attack, defence, agility and hate; the
    /// remaining nine members use the rate form.
    /// </summary>
    [ProtoMember(13, IsRequired = true, Name=@"hp", DataFormat = DataFormat.Default)]
    public App.Models.StatusIntParameterMaster hp {
      get { return _hp; }
      set { _hp = value; }
    }
    private App.Models.StatusIntParameterMaster _hp;

    [ProtoMember(14, IsRequired = true, Name=@"unexpectedAttackRate", DataFormat = DataFormat.Default)]
    public App.Models.StatusRateParameterMaster unexpectedAttackRate {
      get { return _unexpectedAttackRate; }
      set { _unexpectedAttackRate = value; }
    }
    private App.Models.StatusRateParameterMaster _unexpectedAttackRate;

    /// <summary>
    /// Same extension store as the other classes. Any tag above 14 in a status master payload is
    /// preserved here.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
