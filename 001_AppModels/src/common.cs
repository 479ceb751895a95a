/*
 * Defines plain protobuf-net message classes for equipment enhancement and sale data, request
 * parameters that list equipment ids, an error payload, ether records, and several event, episode
 * and limited-quest payloads. None of the classes computes anything. Each keeps its values in
 * private fields behind properties, and the ProtoContract and ProtoMember attributes alone decide
 * how protobuf-net reads and writes them. Larger messages hold smaller ones by reference:
 * EventLimitedQuest holds EventLimitedQuestItem, EventNotification and SubtutorialInfo,
 * EquipmentSale holds EquipmentSaleItem, and EventOpenList and EventScenario hold lists of
 * EventOpenInfo and EventEpisode. Every class implements IExtensible, so fields it does not
 * declare survive a decode and re-encode.
 */
namespace App.Models
{
  /// <summary>
  /// Pairs a valuation with a gold cost, as two unsigned varint fields at tags 1 and 2. Both are
  /// marked required, so protobuf-net writes them even when they are zero. A row with valuation 0
  /// and consumeGold 0 still produces two key/value pairs rather than an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentMaterialEnhancementGoldTable")]
  public class EquipmentMaterialEnhancementGoldTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing fields start at zero until they are set or decoded. The properties add no checks, so
    /// any uint value is accepted.
    /// </summary>
    private uint _valuation;
    private uint _consumeGold;
    /// <summary>
    /// Stays null until protobuf-net meets an unknown tag during a read, or until a caller asks for
    /// the extension with createIfMissing set. It then holds those unrecognized fields, so writing
    /// the object back emits them again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// TwosComplement on a uint writes a plain base-128 varint: 5 takes one byte, 300 takes two
    /// bytes (0xAC 0x02), and uint.MaxValue takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"valuation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint valuation
    {
      get { return _valuation; }
      set { _valuation = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"consumeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeGold
    {
      get { return _consumeGold; }
      set { _consumeGold = value; }
    }
    /// <summary>
    /// This is an explicit interface implementation, so it can be reached only through an
    /// IExtensible reference. It passes the private field by ref to Extensible.GetExtensionObject,
    /// which can create the extension object and store it in place.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Describes a sale entry keyed by rarity, with a base gold amount, a per-level float and a
  /// nested EquipmentSaleItem. The tag numbers are not contiguous: increaseGoldPerLevel uses tag 20
  /// while saleItem uses tag 3. Only the tag identifies a field on the wire, not where a property
  /// sits in the class, so moving properties around is harmless but renumbering a tag is not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSale")]
  public class EquipmentSale : global::ProtoBuf.IExtensible
  {
    private int _rarity;
    private int _baseGold;
    private float _increaseGoldPerLevel;
    private EquipmentSaleItem _saleItem;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// For a signed int with TwosComplement, non-negative values are ordinary varints. A negative
    /// value such as -1 is sign-extended and costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"baseGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int baseGold
    {
      get { return _baseGold; }
      set { _baseGold = value; }
    }
    /// <summary>
    /// FixedSize on a float writes exactly four bytes under wire type 5, whatever the value. With
    /// tag 20 the key is (20 &lt;&lt; 3) | 5 = 165, which itself needs two varint bytes (0xA5
    /// 0x01), unlike the one-byte keys of tags 1 to 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"increaseGoldPerLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float increaseGoldPerLevel
    {
      get { return _increaseGoldPerLevel; }
      set { _increaseGoldPerLevel = value; }
    }
    /// <summary>
    /// A nested message written length-prefixed under tag 3. It is held by reference, so if two
    /// EquipmentSale instances are given the same EquipmentSaleItem, a change made through one is
    /// seen through the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"saleItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EquipmentSaleItem saleItem
    {
      get { return _saleItem; }
      set { _saleItem = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Names an item by id, with a signed count and a float per-level increment, and is the type
  /// EquipmentSale nests under saleItem. Its integers are signed, unlike those of
  /// EquipmentSaleResponseItem. Copying count into EquipmentSaleResponseItem.count therefore needs
  /// a cast, and an int of -1 cast unchecked to uint becomes 4294967295.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSaleItem")]
  public class EquipmentSaleItem : global::ProtoBuf.IExtensible
  {
    private int _itemId;
    private int _count;
    /// <summary>
    /// Unlike the integer fields, this float always occupies four fixed bytes, so 0.5f and 1000.25f
    /// take the same space.
    /// </summary>
    private float _increaseCountPerLevel;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"increaseCountPerLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float increaseCountPerLevel
    {
      get { return _increaseCountPerLevel; }
      set { _increaseCountPerLevel = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries an item master id and a count as unsigned varints at tags 1 and 2. Both are required,
  /// so a count of 0 is still written as a key plus a single zero byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSaleResponseItem")]
  public class EquipmentSaleResponseItem : global::ProtoBuf.IExtensible
  {
    private uint _itemMasterId;
    private uint _count;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemMasterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemMasterId
    {
      get { return _itemMasterId; }
      set { _itemMasterId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a single repeated list of equipment ids under tag 1 and has no other fields.
  /// EquipmentSellParameter has the same tag and format, so bytes written from either type decode
  /// as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSeeParameter")]
  public class EquipmentSeeParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created with the object and is readonly with only a getter. Callers fill it with
    /// Add rather than assigning a new list, and protobuf-net appends decoded ids to this same
    /// instance. Decoding into an object that already holds ids keeps the old ones and adds the new
    /// ones after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _equipmentIdList = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// The field is neither required nor packed. An empty list writes nothing at all, and each id
    /// gets its own key, so the ids 7, 8 and 9 become three separate tag-1 entries of two bytes
    /// each (0x08 then the value).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"equipmentIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equipmentIdList
    {
      get { return _equipmentIdList; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private global::ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Has the same single repeated id list as EquipmentSeeParameter, at the same tag and in the same
  /// format. The two types differ only in their contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSellParameter")]
  public class EquipmentSellParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created up front, as in EquipmentSeeParameter: callers add to it, and a decode
    /// appends to whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _equipmentIdList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"equipmentIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equipmentIdList
    {
      get { return _equipmentIdList; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private global::ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Holds an error code, a message and an id string, all three required. Strings go out as a
  /// length prefix followed by UTF-8 bytes, so an empty message still produces a key and a zero
  /// length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Error")]
  public class Error : global::ProtoBuf.IExtensible
  {
    private uint _code;
    private string _message;
    private string _id;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Unsigned varint; codes from 0 to 127 take a single byte after the key, and 128 and above
    /// take two or more.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint code
    {
      get { return _code; }
      set { _code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Combines an id, a nested ListableHavingItem message, a CharacterGroupMaster.Element value and
  /// a rank. All four are required. The item is length-prefixed, while the other three use the
  /// TwosComplement varint format.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ether")]
  public class Ether : global::ProtoBuf.IExtensible
  {
    private uint _etherID;
    private ListableHavingItem _item;
    /// <summary>
    /// Declared with the type CharacterGroupMaster.Element exactly as written. The mana property
    /// below reads and writes it unchanged.
    /// </summary>
    private CharacterGroupMaster.Element _mana;
    private uint _rank;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"etherID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint etherID
    {
      get { return _etherID; }
      set { _etherID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ListableHavingItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mana", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CharacterGroupMaster.Element mana
    {
      get { return _mana; }
      set { _mana = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A minimal pair of a signed id and a title string, both required, at tags 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Event")]
  public class Event : global::ProtoBuf.IExtensible
  {
    private int _id;
    private string _title;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Describes one episode with its own id and index, a title and a section title, plus eventTypeId
  /// and eventId. EventScenario collects these in its episodes list. The same eventTypeId/eventId
  /// pair sits at tags 1 and 2 in EventOpenInfo but at tags 5 and 6 here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventEpisode")]
  public class EventEpisode : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _index;
    private string _title;
    private string _sectionTitle;
    private int _eventTypeId;
    private int _eventId;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sectionTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sectionTitle
    {
      get { return _sectionTitle; }
      set { _sectionTitle = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"eventTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventTypeId
    {
      get { return _eventTypeId; }
      set { _eventTypeId = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries a signed gifted amount and a bool flag. EventLimitedQuest embeds it under tag 10.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventNotification")]
  public class EventNotification : global::ProtoBuf.IExtensible
  {
    private int _keyItemGiftedAmount;
    private bool _questUnlocked;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"keyItemGiftedAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int keyItemGiftedAmount
    {
      get { return _keyItemGiftedAmount; }
      set { _keyItemGiftedAmount = value; }
    }
    /// <summary>
    /// A bool with the Default format goes out as a varint 0 or 1. Because the field is required,
    /// false is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"questUnlocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool questUnlocked
    {
      get { return _questUnlocked; }
      set { _questUnlocked = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Pairs a page count with a resource id string. EventLimitedQuest embeds it under tag 15.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubtutorialInfo")]
  public class SubtutorialInfo : global::ProtoBuf.IExtensible
  {
    private int _popupPages;
    private string _popupResourceId;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"popupPages", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int popupPages
    {
      get { return _popupPages; }
      set { _popupPages = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"popupResourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string popupResourceId
    {
      get { return _popupResourceId; }
      set { _popupResourceId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The largest message here. It holds an event id, the period state, two reward counters,
  /// resourceId and bgmId strings, two second counts, two EventLimitedQuestItem values, a
  /// notification, two Chapter values, a subtutorial and two lists. Tags run from 1 to 17 with no
  /// gaps, so every key fits in one byte except those for tags 16 and 17, which need two.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventLimitedQuest")]
  public class EventLimitedQuest : global::ProtoBuf.IExtensible
  {
    private int _eventId;
    /// <summary>
    /// Uses the EventPeriod enum nested at the end of this class; it defaults to Inactive, the zero
    /// member, until set or decoded.
    /// </summary>
    private EventLimitedQuest.EventPeriod _period;
    private int _claimableMissionRewardsNum;
    private int _claimableShopRewardsNum;
    private string _resourceId;
    private string _bgmId;
    private int _limitedQuestLockedRemainSecond;
    private EventLimitedQuestItem _eventQuestKey;
    private EventLimitedQuestItem _eventCurrency;
    private EventNotification _notification;
    private Chapter _eventQuestChapter;
    private Chapter _limitedQuestsChapter;
    /// <summary>
    /// Both lists start empty and are readonly. Callers add to them, and a decode appends to their
    /// current contents rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LimitedQuest> _limitedQuestInfo = new global::System.Collections.Generic.List<LimitedQuest>();
    private int _eventShowCaseId;
    private SubtutorialInfo _subtutorial;
    private readonly global::System.Collections.Generic.List<QuestEpisode> _lockedQuestEpisodes = new global::System.Collections.Generic.List<QuestEpisode>();
    private int _currentPeriodRemainingSeconds;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    /// <summary>
    /// Required even though its default is the zero member, so Inactive is still written explicitly
    /// as 0 rather than being left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"period", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EventLimitedQuest.EventPeriod period
    {
      get { return _period; }
      set { _period = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"claimableMissionRewardsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int claimableMissionRewardsNum
    {
      get { return _claimableMissionRewardsNum; }
      set { _claimableMissionRewardsNum = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"claimableShopRewardsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int claimableShopRewardsNum
    {
      get { return _claimableShopRewardsNum; }
      set { _claimableShopRewardsNum = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceId
    {
      get { return _resourceId; }
      set { _resourceId = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bgmId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bgmId
    {
      get { return _bgmId; }
      set { _bgmId = value; }
    }
    /// <summary>
    /// A plain int count of seconds. Nothing in the class updates it, so it keeps the decoded value
    /// until a caller changes it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"limitedQuestLockedRemainSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitedQuestLockedRemainSecond
    {
      get { return _limitedQuestLockedRemainSecond; }
      set { _limitedQuestLockedRemainSecond = value; }
    }
    /// <summary>
    /// eventQuestKey and eventCurrency share the EventLimitedQuestItem type and differ only by tag,
    /// 8 and 9. Swapping those tag numbers would swap the two values on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"eventQuestKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EventLimitedQuestItem eventQuestKey
    {
      get { return _eventQuestKey; }
      set { _eventQuestKey = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"eventCurrency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EventLimitedQuestItem eventCurrency
    {
      get { return _eventCurrency; }
      set { _eventCurrency = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"notification", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EventNotification notification
    {
      get { return _notification; }
      set { _notification = value; }
    }
    /// <summary>
    /// eventQuestChapter and limitedQuestsChapter are separate Chapter messages at tags 11 and 12.
    /// Each is held by reference and written length-prefixed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"eventQuestChapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Chapter eventQuestChapter
    {
      get { return _eventQuestChapter; }
      set { _eventQuestChapter = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"limitedQuestsChapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Chapter limitedQuestsChapter
    {
      get { return _limitedQuestsChapter; }
      set { _limitedQuestsChapter = value; }
    }
    /// <summary>
    /// Repeated and not required, so an empty list adds no bytes. Each LimitedQuest becomes its own
    /// length-prefixed tag-13 entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, Name=@"limitedQuestInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LimitedQuest> limitedQuestInfo
    {
      get { return _limitedQuestInfo; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"eventShowCaseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventShowCaseId
    {
      get { return _eventShowCaseId; }
      set { _eventShowCaseId = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"subtutorial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SubtutorialInfo subtutorial
    {
      get { return _subtutorial; }
      set { _subtutorial = value; }
    }
    /// <summary>
    /// Tag 16 makes each entry's key two bytes. As with limitedQuestInfo, an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"lockedQuestEpisodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<QuestEpisode> lockedQuestEpisodes
    {
      get { return _lockedQuestEpisodes; }
    }

    /// <summary>
    /// Another plain int count of seconds, under tag 17, with a two-byte key for the same reason as
    /// tag 16.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"currentPeriodRemainingSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentPeriodRemainingSeconds
    {
      get { return _currentPeriodRemainingSeconds; }
      set { _currentPeriodRemainingSeconds = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Three states written by their numbers: Inactive as 0, PlayPeriod as 1 and LootPeriod as 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EventPeriod")]
    public enum EventPeriod
    {
            
      /// <summary>
      /// ProtoEnum fixes both the name and the number. Renaming the C# member would leave the wire
      /// value 0 unchanged, while changing Value would break decoding of stored bytes.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Inactive", Value=0)]
      Inactive = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PlayPeriod", Value=1)]
      PlayPeriod = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LootPeriod", Value=2)]
      LootPeriod = 2
    }
  
  }

  /// <summary>
  /// Holds an id, name, count and resource id, all required. Both EventLimitedQuest and
  /// EventLimitedQuestOpenQuest use it for their eventQuestKey, and EventLimitedQuest also uses it
  /// for eventCurrency.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventLimitedQuestItem")]
  public class EventLimitedQuestItem : global::ProtoBuf.IExtensible
  {
    private int _id;
    private string _name;
    private int _count;
    private string _resourceId;
    private global::ProtoBuf.IExtension extensionObject;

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
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceId
    {
      get { return _resourceId; }
      set { _resourceId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Repeats five of EventLimitedQuest's members under different tags. eventId stays at 1, but
  /// limitedQuestLockedRemainSecond moves from 7 to 2, eventQuestKey from 8 to 3,
  /// limitedQuestsChapter from 12 to 4, and limitedQuestInfo from 13 to 5. The two messages are
  /// therefore not byte-compatible: values must be copied property by property, not by decoding one
  /// type's bytes as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventLimitedQuestOpenQuest")]
  public class EventLimitedQuestOpenQuest : global::ProtoBuf.IExtensible
  {
    private int _eventId;
    private int _limitedQuestLockedRemainSecond;
    private EventLimitedQuestItem _eventQuestKey;
    private Chapter _limitedQuestsChapter;
    /// <summary>
    /// Readonly and created with the object. A decode appends LimitedQuest entries to it, and an
    /// empty list writes nothing under tag 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LimitedQuest> _limitedQuestInfo = new global::System.Collections.Generic.List<LimitedQuest>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"limitedQuestLockedRemainSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitedQuestLockedRemainSecond
    {
      get { return _limitedQuestLockedRemainSecond; }
      set { _limitedQuestLockedRemainSecond = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"eventQuestKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EventLimitedQuestItem eventQuestKey
    {
      get { return _eventQuestKey; }
      set { _eventQuestKey = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"limitedQuestsChapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Chapter limitedQuestsChapter
    {
      get { return _limitedQuestsChapter; }
      set { _limitedQuestsChapter = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"limitedQuestInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LimitedQuest> limitedQuestInfo
    {
      get { return _limitedQuestInfo; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds only a repeated list of Mission messages under tag 1, with no count or other fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventMissionList")]
  public class EventMissionList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly list filled with Add; reading into a reused instance appends to the entries already
    /// present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Mission> _accumulation = new global::System.Collections.Generic.List<Mission>();
    [global::ProtoBuf.ProtoMember(1, Name=@"accumulation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Mission> accumulation
    {
      get { return _accumulation; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private global::ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// A pair of signed ids, eventTypeId and eventId, at tags 1 and 2. EventOpenList gathers these in
  /// its info list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventOpenInfo")]
  public class EventOpenInfo : global::ProtoBuf.IExtensible
  {
    private int _eventTypeId;
    private int _eventId;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventTypeId
    {
      get { return _eventTypeId; }
      set { _eventTypeId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventOpenList")]
  public class EventOpenList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each EventOpenInfo goes out as its own length-prefixed tag-1 entry. The readonly list is
    /// appended to on decode, and nothing is written when it is empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EventOpenInfo> _info = new global::System.Collections.Generic.List<EventOpenInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EventOpenInfo> info
    {
      get { return _info; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private global::ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Combines a list of EventEpisode with a chapter id, index, title and resourceID. Here each
  /// backing field sits next to its property, but field order in the class has no effect on the
  /// wire: the tags 1 to 5 decide it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventScenario")]
  public class EventScenario : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Not required and appended to on decode, so reading into a reused EventScenario keeps the
    /// earlier episodes in front of the new ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EventEpisode> _episodes = new global::System.Collections.Generic.List<EventEpisode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"episodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EventEpisode> episodes
    {
      get { return _episodes; }
    }

    private int _chapterId;
    /// <summary>
    /// Required signed varint: a chapterId of 0 is still written as the one-byte key 0x10 followed
    /// by a zero byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterId
    {
      get { return _chapterId; }
      set { _chapterId = value; }
    }
    private int _chapterIndex;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chapterIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterIndex
    {
      get { return _chapterIndex; }
      set { _chapterIndex = value; }
    }
    private string _chapterTitle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"chapterTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chapterTitle
    {
      get { return _chapterTitle; }
      set { _chapterTitle = value; }
    }
    private string _resourceID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    /// <summary>
    /// Declared after the members, unlike most classes here, but it serves GetExtensionObject the
    /// same way. It stays null until unknown fields arrive or an extension is requested.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
  }

}
