/*
 * Declares protobuf-net message contracts for listed game data: chapters, characters, guilds,
 * items, drops, units, matches and worlds. Each class pairs a private backing field with a public
 * property whose ProtoMember attribute fixes the wire tag, name, required flag and encoding. The
 * classes contain no logic, and protobuf-net reads and writes them from these attributes. They
 * nest: ListableUnit holds a ListableCharacter and a ListableCharacterStatus, ListableHavingItem
 * and ListableItemDrop hold a ListableItem, and ListableChapter holds an AchievementRate, an
 * optional Location and a list of ClearStatus. Every class implements IExtensible, so fields under
 * tags it does not declare are kept per instance and written back out.
 */
namespace App.Models {
  /// <summary>
  /// Carries a single required enum field. Because IsRequired is true, protobuf-net writes it even
  /// when it holds 0 (ReleaseImpossible), which is the value a new instance starts with.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitedQuest")]
  public class LimitedQuest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts at default(CardStatus), which is 0 and maps to ReleaseImpossible, until it is
    /// assigned or read from a message.
    /// </summary>
    private LimitedQuest.CardStatus _cardStatus;
    /// <summary>
    /// Holds data for tags this class does not declare. It stays null until protobuf-net asks for
    /// it with createIfMissing true, and its contents are serialized again, so unknown fields
    /// survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// TwosComplement writes the enum's integer as a plain varint, so each of the four members fits
    /// in one byte. For example, FinishedToday is written as key (1&lt;&lt;3)|0 = 0x08 followed by
    /// 0x03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public LimitedQuest.CardStatus cardStatus
    {
      get { return _cardStatus; }
      set { _cardStatus = value; }
    }
    
    /// <summary>
    /// The wire values come from the explicit ProtoEnum Value entries. Reordering members in source
    /// leaves the encoding unchanged, but changing a Value changes what peers see.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CardStatus")]
    public enum CardStatus
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"ReleaseImpossible", Value=0)]
      ReleaseImpossible = 0,
      
      [global::ProtoBuf.ProtoEnum(Name=@"ReleasePossible", Value=1)]
      ReleasePossible = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"Released", Value=2)]
      Released = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FinishedToday", Value=3)]
      FinishedToday = 3
    }
    
    /// <summary>
    /// Explicit IExtensible implementation. It passes the private field by ref to
    /// Extensible.GetExtensionObject, which creates and stores the extension object on demand when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Uses tags 1–4, 10–11 and 20–23. Tags 1–15 fit a one-byte key, while 16 and above need two
  /// bytes. For example, hasOpenQuest's key is (21&lt;&lt;3)|0 = 168, which exceeds 127 and so
  /// takes two varint bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableChapter")]
  public class ListableChapter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the only optional field. The null initializer matches DefaultValue(null), so a null
    /// location is not written, and a message lacking tag 11 leaves it null. Readers must check for
    /// null before reaching into worldMapResourceID or the other Location members.
    /// </summary>
    private ListableChapter.Location _location = null;
    /// <summary>
    /// The list is created with the object. On deserialization protobuf-net adds entries to
    /// this existing instance, so merging into a populated object appends rather than overwrites.
    /// </summary>
    private global::System.Collections.Generic.List<ListableChapter.ClearStatus> _ChapterStatus = new global::System.Collections.Generic.List<ListableChapter.ClearStatus>();
    private int _id;
    private string _name;
    private int _number;
    private string _synopsis;
    private string _cardResourceID;
    private ListableChapter.AchievementRate _achievementRate;
    private bool _hasOpenQuest;
    private bool _isNew;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Signed TwosComplement int. Non-negative ids take one to five bytes, but a negative id such
    /// as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"synopsis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string synopsis
    {
      get { return _synopsis; }
      set { _synopsis = value; }
    }
    
    /// <summary>
    /// Tag numbers, not property order, identify fields on the wire. Tags 5–9 are not declared
    /// here, so a message carrying them puts that data in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"cardResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cardResourceID
    {
      get { return _cardResourceID; }
      set { _cardResourceID = value; }
    }
    
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListableChapter.Location location
    {
      get { return _location; }
      set { _location = value; }
    }
    
    /// <summary>
    /// Written as a length-delimited sub-message under tag 20, whose key (20&lt;&lt;3)|2 = 162
    /// needs two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"achievementRate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableChapter.AchievementRate achievementRate
    {
      get { return _achievementRate; }
      set { _achievementRate = value; }
    }
    
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"hasOpenQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasOpenQuest
    {
      get { return _hasOpenQuest; }
      set { _hasOpenQuest = value; }
    }
    
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }
    
    /// <summary>
    /// Repeated field with no IsRequired. Each ClearStatus is written as its own tag-23 entry, and
    /// an empty list writes nothing. A message with no tag-23 entries leaves the list as it was
    /// constructed, which is empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, Name=@"ChapterStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ListableChapter.ClearStatus> ChapterStatus
    {
      get { return _ChapterStatus; }
      set { _ChapterStatus = value; }
    }
    /// <summary>
    /// Same extension-object forwarding as in the other contracts, backed by this instance's own
    /// field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  
    /// <summary>
    /// Three required ints under tags 1–3, each written even when 0. An all-zero rate therefore
    /// still takes six bytes: three one-byte keys and three one-byte zero values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementRate")]
    public class AchievementRate : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Plain int with TwosComplement, so a negative value costs ten bytes. Nothing here restricts
      /// the range.
      /// </summary>
      private int _easy;
      private int _normal;
      private int _hard;
      private global::ProtoBuf.IExtension extensionObject;
      
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"easy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int easy
      {
        get { return _easy; }
        set { _easy = value; }
      }
      
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"normal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int normal
      {
        get { return _normal; }
        set { _normal = value; }
      }
      
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int hard
      {
        get { return _hard; }
        set { _hard = value; }
      }
      
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Three required strings. DataFormat.Default writes each as a length-prefixed UTF-8 string.
    /// For example, a five-character ASCII vignetteName is written as key (3&lt;&lt;3)|2 = 0x1A,
    /// length 0x05, then five bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Location")]
    public class Location : global::ProtoBuf.IExtensible
    {
      private string _worldMapResourceID;
      private string _vignetteResourceID;
      private string _vignetteName;
      private global::ProtoBuf.IExtension extensionObject;
      
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"worldMapResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string worldMapResourceID
      {
        get { return _worldMapResourceID; }
        set { _worldMapResourceID = value; }
      }
      
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"vignetteResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string vignetteResourceID
      {
        get { return _vignetteResourceID; }
        set { _vignetteResourceID = value; }
      }
      
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"vignetteName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string vignetteName
      {
        get { return _vignetteName; }
        set { _vignetteName = value; }
      }
      
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Pairs a free-text difficulty with a flag. Because difficulty is a string rather than an
    /// enum, whatever text the peer sends is kept as is.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClearStatus")]
    public class ClearStatus : global::ProtoBuf.IExtensible
    {
      private string _difficulty;
      private bool _isClear;
      private global::ProtoBuf.IExtension extensionObject;
      
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string difficulty
      {
        get { return _difficulty; }
        set { _difficulty = value; }
      }
      
      /// <summary>
      /// The bool is written as a varint 0 or 1 under key 0x10. Since it is required, it appears on
      /// the wire even when false.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isClear", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isClear
      {
        get { return _isClear; }
        set { _isClear = value; }
      }
      
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Declares tags 1, 3 and 102 only. Anything a peer sends under tag 2 ends up in the extension
  /// object rather than a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableCharacter")]
  public class ListableCharacter : global::ProtoBuf.IExtensible
  {
    private int _id;
    private uint _grade;
    private CharacterGroupMaster _group;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    
    /// <summary>
    /// The group key is (102&lt;&lt;3)|2 = 818, a two-byte varint. The @ prefix lets the contextual
    /// query keyword group serve as the property name. The wire name comes from Name, not from the
    /// identifier.
    /// </summary>
    [global::ProtoBuf.ProtoMember(102, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterGroupMaster @group
    {
      get { return _group; }
      set { _group = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Four required uint stats. A uint with TwosComplement is an unsigned varint: values up to 127
  /// take one byte, and 300 is written as 0xAC 0x02. None of these values can be negative.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableCharacterStatus")]
  public class ListableCharacterStatus : global::ProtoBuf.IExtensible
  {
    private uint _hp;
    private uint _attack;
    private uint _defence;
    private uint _agility;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defence
    {
      get { return _defence; }
      set { _defence = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"agility", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint agility
    {
      get { return _agility; }
      set { _agility = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Guild summary with uint id and counts and three required strings. No check here relates
  /// totalMemberCount to maxMemberCount, so each is stored as received.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableGuild")]
  public class ListableGuild : global::ProtoBuf.IExtensible
  {
    private uint _ID;
    private string _name;
    private string _masterName;
    private string _iconResourceId;
    private uint _totalMemberCount;
    private uint _maxMemberCount;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"masterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string masterName
    {
      get { return _masterName; }
      set { _masterName = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"iconResourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string iconResourceId
    {
      get { return _iconResourceId; }
      set { _iconResourceId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"totalMemberCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalMemberCount
    {
      get { return _totalMemberCount; }
      set { _totalMemberCount = value; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxMemberCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxMemberCount
    {
      get { return _maxMemberCount; }
      set { _maxMemberCount = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Only expiredDate is optional. It is declared first among the fields but carries tag 4, and the
  /// tag is what decides its place on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableHavingItem")]
  public class ListableHavingItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The 0 initializer matches DefaultValue(default(uint)). A 0 is therefore not written, and a
    /// missing tag 4 reads back as 0, so the two cases cannot be told apart.
    /// </summary>
    private uint _expiredDate = (uint)0;
    private uint _id;
    private ListableItem _master;
    private uint _count;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// Embeds the full ListableItem record as a length-delimited sub-message under tag 2 for each
    /// held entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableItem master
    {
      get { return _master; }
      set { _master = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expiredDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint expiredDate
    {
      get { return _expiredDate; }
      set { _expiredDate = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Item record with required id, name, description, iconId, endDate and resourceID, plus an
  /// optional rarity. category is declared between name and description in source but uses tag 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableItem")]
  public class ListableItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional with a matching 0 initializer and DefaultValue, so a rarity of 0 is never written
    /// and reads back as 0 when the tag is absent.
    /// </summary>
    private uint _rarity = (uint)0;
    private uint _id;
    private string _name;
    /// <summary>
    /// default(ItemCategory) is 0, which matches no member because the enum starts at 1. A newly
    /// constructed item therefore holds an unnamed category until one is assigned.
    /// </summary>
    private ListableItem.ItemCategory _category;
    private string _description;
    private string _iconId;
    private uint _endDate;
    private string _resourceID;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ListableItem.ItemCategory category
    {
      get { return _category; }
      set { _category = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string iconId
    {
      get { return _iconId; }
      set { _iconId = value; }
    }
    
    /// <summary>
    /// Required uint varint. It is written even when it is 0, unlike the optional rarity.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"endDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endDate
    {
      get { return _endDate; }
      set { _endDate = value; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
  
    /// <summary>
    /// Wire values 1 to 7 are fixed explicitly by ProtoEnum. There is no zero member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ItemCategory")]
    public enum ItemCategory
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"FREE_PAYMENT_CURRENCY", Value=1)]
      FREE_PAYMENT_CURRENCY = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"CURRENCY", Value=2)]
      CURRENCY = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"EVOLUTION_MATERIAL", Value=3)]
      EVOLUTION_MATERIAL = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"LOTTERY_ITEM", Value=4)]
      LOTTERY_ITEM = 4,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SELECTABLE_ITEM", Value=5)]
      SELECTABLE_ITEM = 5,
      
      [global::ProtoBuf.ProtoEnum(Name=@"ITEM_PACK", Value=6)]
      ITEM_PACK = 6,
      
      [global::ProtoBuf.ProtoEnum(Name=@"COMMON_ITEM", Value=7)]
      COMMON_ITEM = 7
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Drop entry wrapping a ListableItem with an int count and a string rarity. This rarity is text
  /// and is separate from the uint rarity inside the wrapped ListableItem.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableItemDrop")]
  public class ListableItemDrop : global::ProtoBuf.IExtensible
  {
    private ListableItem _item;
    private int _count;
    private string _rarity;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    
    /// <summary>
    /// Signed int with TwosComplement, so any negative count would take ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Holds one required uint, matchID, under tag 1. A match id below 128 encodes in two bytes
  /// total: key 0x08 plus one value byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableMatch")]
  public class ListableMatch : global::ProtoBuf.IExtensible
  {
    private uint _matchID;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"matchID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint matchID
    {
      get { return _matchID; }
      set { _matchID = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Bundles a GameUser, a Unit and a friend flag. The first two are written as nested fields under
  /// tags 1 and 2, and all three fields are required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableSupportUserCandidate")]
  public class ListableSupportUserCandidate : global::ProtoBuf.IExtensible
  {
    private GameUser _gameUser;
    private Unit _unit;
    private bool _isFriend;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameUser gameUser
    {
      get { return _gameUser; }
      set { _gameUser = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Unit unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFriend
    {
      get { return _isFriend; }
      set { _isFriend = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Unit record with required core fields, three optional flags under tags 8–10, and the status
  /// sub-message under tag 100.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableUnit")]
  public class ListableUnit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each flag's false initializer matches DefaultValue(default(bool)). False is not written and
    /// an absent tag reads as false, so only true costs bytes: for isOwner, key (8&lt;&lt;3)|0 =
    /// 0x40 followed by 0x01.
    /// </summary>
    private bool _isOwner = (bool)false;
    private bool _isCanEvolution = (bool)false;
    private bool _isNew = (bool)false;
    private int _id;
    private ListableCharacter _character;
    private uint _breakLimit;
    private uint _level;
    private uint _experience;
    private bool _favorite;
    /// <summary>
    /// Required uint, so it is written even when 0.
    /// </summary>
    private uint _acquisitionAt;
    private ListableCharacterStatus _status;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"character", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableCharacter character
    {
      get { return _character; }
      set { _character = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"breakLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint breakLimit
    {
      get { return _breakLimit; }
      set { _breakLimit = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint experience
    {
      get { return _experience; }
      set { _experience = value; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"favorite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool favorite
    {
      get { return _favorite; }
      set { _favorite = value; }
    }
    
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"acquisitionAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint acquisitionAt
    {
      get { return _acquisitionAt; }
      set { _acquisitionAt = value; }
    }
    
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isOwner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOwner
    {
      get { return _isOwner; }
      set { _isOwner = value; }
    }
    
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isCanEvolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCanEvolution
    {
      get { return _isCanEvolution; }
      set { _isCanEvolution = value; }
    }
    
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }
    
    /// <summary>
    /// The key for tag 100 with length-delimited wire type is (100&lt;&lt;3)|2 = 802, which takes
    /// two varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableCharacterStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Drop entry like ListableItemDrop, but its unit member is typed Character rather than
  /// ListableCharacter or ListableUnit. count and rarity follow the same int and string encodings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableUnitDrop")]
  public class ListableUnitDrop : global::ProtoBuf.IExtensible
  {
    private Character _unit;
    private int _count;
    private string _rarity;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Character unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Holds one required signed id under tag 1. A negative id would take ten bytes, and ids from 0
  /// to 127 take one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListableWorld")]
  public class ListableWorld : global::ProtoBuf.IExtensible
  {
    private int _id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// Forwards to Extensible.GetExtensionObject with this world's private extension field, the
    /// same as every other contract here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
