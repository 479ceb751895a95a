/*
 * Defines the message contracts that protobuf-net converts to and from the protocol-buffer wire
 * format: request parameters, results, and the nested data they carry. In each class, private
 * backing fields sit behind properties tagged with ProtoMember. The ProtoMember number identifies
 * a field on the wire; the property name and the declaration order do not. Result messages such as
 * BeginMatchResult and BeginBoutResult hold other contracts (MatchPlayer, BattleParty, Wave,
 * Error) and are read back as a tree: the serializer sets scalar and message properties through
 * their setters and appends repeated elements into the read-only lists. Each class also implements
 * IExtensible, so fields with numbers it does not declare are kept in a per-instance extension
 * object and written out again on re-serialization. No class shares state with another, and no
 * call order is needed beyond creating an instance before serializing it or reading into it.
 */
namespace App.Models
{
  /// <summary>
  /// Carries two required int fields, numbered 1 and 2. The Serializable attribute separately lets
  /// .NET's own runtime serializers handle the type; it has no effect on the protobuf encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BeginBoutParameter")]
  public class BeginBoutParameter : global::ProtoBuf.IExtensible
  {
    private int _playerPartyID;

    /// <summary>
    /// IsRequired = true makes protobuf-net write field 1 even when it holds 0, so the receiver
    /// always gets an explicit value. TwosComplement writes the int as a plain varint. For example,
    /// 5 takes one byte, but -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerPartyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int playerPartyID
    {
      get { return _playerPartyID; }
      set { _playerPartyID = value; }
    }
    private int _friendPartyID;

    /// <summary>
    /// Field number 2 is what the peer matches on. Renumbering it would make the peer read this
    /// value into a different field or drop it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendPartyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendPartyID
    {
      get { return _friendPartyID; }
      set { _friendPartyID = value; }
    }
    /// <summary>
    /// Starts null. It stays null until the library has to keep unknown fields read from the wire,
    /// or a caller asks for the object with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through an
    /// IExtensible reference. Extensible.GetExtensionObject returns the stored object. When the
    /// field is empty and createIfMissing is true, it allocates one into the field through the ref
    /// parameter, so later calls see the same instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same members as BeginMatchResult minus matchID and isSuccess, but the numbers are
  /// shifted: battleSeed is 5 here and 6 there, and error is 6 here and 8 there. The two messages
  /// therefore cannot be read as each other on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BeginBoutResult")]
  public class BeginBoutResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no initializer, so it is null until it is assigned or filled from a received message.
    /// </summary>
    private MatchPlayer _myself;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"myself", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MatchPlayer myself
    {
      get { return _myself; }
      set { _myself = value; }
    }
    private MatchPlayer _opponent;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MatchPlayer opponent
    {
      get { return _opponent; }
      set { _opponent = value; }
    }
    private BattleParty _party;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BattleParty party
    {
      get { return _party; }
      set { _party = value; }
    }
    /// <summary>
    /// The list is created with the instance, and the property has no setter. protobuf-net
    /// therefore appends each repeated field-4 element to this list. Reading into an object that
    /// already holds waves adds to them instead of replacing them. An empty list writes nothing, so
    /// an empty list and an absent field decode the same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Wave> _waves = new global::System.Collections.Generic.List<Wave>();

    [global::ProtoBuf.ProtoMember(4, Name=@"waves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Wave> waves
    {
      get { return _waves; }
    }

    private ulong _battleSeed;

    /// <summary>
    /// The ulong is written as an unsigned varint. Values below 128 take one byte, while a value
    /// with the top bit set takes ten bytes, because 64 bits need ten 7-bit groups.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"battleSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong battleSeed
    {
      get { return _battleSeed; }
      set { _battleSeed = value; }
    }
    /// <summary>
    /// The null initializer matches DefaultValue(null), which makes the field optional. A null
    /// error is not written, and when field 6 is absent the reader leaves it null. A null value
    /// therefore means no error was sent, and callers must check for null before using it.
    /// </summary>
    private Error _error = null;

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The request carries a required slot number and an optional flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BeginMatchParameter")]
  public class BeginMatchParameter : global::ProtoBuf.IExtensible
  {
    private int _slotNumber;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slotNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slotNumber
    {
      get { return _slotNumber; }
      set { _slotNumber = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue are both false, so false is never written and only true
    /// travels on the wire. The receiver cannot tell false from absent. The two must stay equal:
    /// with an initializer of true and a DefaultValue of false, a value of false set by the sender
    /// would be skipped, and the reader would keep true.
    /// </summary>
    private bool _force = false;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool force
    {
      get { return _force; }
      set { _force = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BeginMatchResult")]
  public class BeginMatchResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The uint is encoded as an unsigned varint. For example, 300 becomes the two bytes 0xAC 0x02.
    /// </summary>
    private uint _matchID;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"matchID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint matchID
    {
      get { return _matchID; }
      set { _matchID = value; }
    }
    private MatchPlayer _myself;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"myself", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MatchPlayer myself
    {
      get { return _myself; }
      set { _myself = value; }
    }
    private MatchPlayer _opponent;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MatchPlayer opponent
    {
      get { return _opponent; }
      set { _opponent = value; }
    }
    private BattleParty _party;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BattleParty party
    {
      get { return _party; }
      set { _party = value; }
    }
    /// <summary>
    /// Repeated field 5 follows the same append rule as in BeginBoutResult: deserializing into a
    /// reused instance adds to the waves already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Wave> _waves = new global::System.Collections.Generic.List<Wave>();

    [global::ProtoBuf.ProtoMember(5, Name=@"waves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Wave> waves
    {
      get { return _waves; }
    }

    private ulong _battleSeed;

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"battleSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong battleSeed
    {
      get { return _battleSeed; }
      set { _battleSeed = value; }
    }
    /// <summary>
    /// Always written, because IsRequired is true. Nothing in the class ties isSuccess to whether
    /// error (field 8) is set, so readers have to check both.
    /// </summary>
    private bool _isSuccess;

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    /// <summary>
    /// Optional and null by default. When no Error is sent, it reads back as null.
    /// </summary>
    private Error _error = null;

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one required flag and six optional nested messages, each starting as null. The class
  /// does not limit how many of the six are set in one message, so a reader has to null-check each
  /// property on its own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoughtContent")]
  public class BoughtContent : global::ProtoBuf.IExtensible
  {
    private bool _isNewlyAcquired;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isNewlyAcquired", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isNewlyAcquired
    {
      get { return _isNewlyAcquired; }
      set { _isNewlyAcquired = value; }
    }
    /// <summary>
    /// A null value is skipped when writing. When field 2 is absent, the reader leaves it null
    /// because the initializer and DefaultValue agree.
    /// </summary>
    private CurrencyMaster _currency = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CurrencyMaster currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    /// <summary>
    /// Follows the same optional pattern as currency. Field numbers 3 to 7 let each nested message
    /// type keep its own slot.
    /// </summary>
    private Equipment _havingEquipment = null;

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"havingEquipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Equipment havingEquipment
    {
      get { return _havingEquipment; }
      set { _havingEquipment = value; }
    }
    private ListableHavingItem _havingItem = null;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"havingItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListableHavingItem havingItem
    {
      get { return _havingItem; }
      set { _havingItem = value; }
    }
    private ListableUnit _havingUnit = null;

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"havingUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListableUnit havingUnit
    {
      get { return _havingUnit; }
      set { _havingUnit = value; }
    }
    private NewCharacter _newCharacter = null;

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"newCharacter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NewCharacter newCharacter
    {
      get { return _newCharacter; }
      set { _newCharacter = value; }
    }
    private NewEpisode _newEpisode = null;

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"newEpisode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NewEpisode newEpisode
    {
      get { return _newEpisode; }
      set { _newEpisode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three required uint fields, numbered 1 to 3, each always written. The class enforces no
  /// relation between the values, such as an ordering between bp and maxBp.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BP")]
  public class BP : global::ProtoBuf.IExtensible
  {
    private uint _bp;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bp
    {
      get { return _bp; }
      set { _bp = value; }
    }
    /// <summary>
    /// Being unsigned, this value can't be negative. A value below 128 encodes as one varint byte.
    /// </summary>
    private uint _maxBp;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxBp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxBp
    {
      get { return _maxBp; }
      set { _maxBp = value; }
    }
    /// <summary>
    /// Required, so a value of 0 is still written explicitly and is distinguishable from a message
    /// that omits it.
    /// </summary>
    private uint _recoverSeconds;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"recoverSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint recoverSeconds
    {
      get { return _recoverSeconds; }
      set { _recoverSeconds = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BPRecoverParameter")]
  public class BPRecoverParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Strings are written as length-prefixed UTF-8 under field 1. The property name does not
    /// affect the encoded bytes.
    /// </summary>
    private string _type;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BreakLimitCharacterParameter")]
  public class BreakLimitCharacterParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The wire identifies this value only by number 1, so the spelling in the property and Name
    /// strings does not change the encoded bytes. The Name string does appear in schemas built from
    /// the contract.
    /// </summary>
    private int _materialHavingChatacterID;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"materialHavingChatacterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int materialHavingChatacterID
    {
      get { return _materialHavingChatacterID; }
      set { _materialHavingChatacterID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BreakLimitCharacterResult")]
  public class BreakLimitCharacterResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A required nested message written length-prefixed under field 1. It stays null until
    /// assigned or read.
    /// </summary>
    private Unit _character;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"character", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Unit character
    {
      get { return _character; }
      set { _character = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BreakLimitGold")]
  public class BreakLimitGold : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields of BreakLimitGold are required uints, so each is always written, even when it
    /// holds 0.
    /// </summary>
    private uint _grade;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    private uint _consumeAmount;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"consumeAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeAmount
    {
      get { return _consumeAmount; }
      set { _consumeAmount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BreakLimitItem")]
  public class BreakLimitItem : global::ProtoBuf.IExtensible
  {
    private uint _itemID;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    private uint _consumeCount;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"consumeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeCount
    {
      get { return _consumeCount; }
      set { _consumeCount = value; }
    }
    /// <summary>
    /// A required string under field 3, written length-prefixed, after the two varint fields of the
    /// same message.
    /// </summary>
    private string _resourceID;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The declaration order differs from the numbering. valuation is field 10, while items, declared
  /// after it, is field 3. Numbers 4 to 9 are undeclared, so any such fields a peer sends are kept
  /// in the extension object rather than lost.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BreakLimitItems")]
  public class BreakLimitItems : global::ProtoBuf.IExtensible
  {
    private string _mana;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mana", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mana
    {
      get { return _mana; }
      set { _mana = value; }
    }
    private uint _grade;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    private uint _valuation;

    /// <summary>
    /// Because this field is number 10, its wire key is (10&lt;&lt;3)|0 = 80, which still fits in
    /// one varint byte. Keys stay one byte up to field 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"valuation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint valuation
    {
      get { return _valuation; }
      set { _valuation = value; }
    }
    /// <summary>
    /// Repeated field 3. Each BreakLimitItem is written as its own length-prefixed sub-message, and
    /// on read the elements are appended to this read-only list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BreakLimitItem> _items = new global::System.Collections.Generic.List<BreakLimitItem>();

    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BreakLimitItem> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BreakLimitMaterials")]
  public class BreakLimitMaterials : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each BreakLimitGold element is written as a separate length-prefixed entry under field 1.
    /// Deserializing into a reused instance adds to the existing entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BreakLimitGold> _golds = new global::System.Collections.Generic.List<BreakLimitGold>();

    [global::ProtoBuf.ProtoMember(1, Name=@"golds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BreakLimitGold> golds
    {
      get { return _golds; }
    }

    /// <summary>
    /// Repeated field 2, read the same way as golds. Both lists may be empty, and then nothing is
    /// written for them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BreakLimitItems> _items = new global::System.Collections.Generic.List<BreakLimitItems>();

    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BreakLimitItems> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeLimit")]
  public class ChallengeLimit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both counts are required uints. Nothing here keeps currentCount at or below maxCount.
    /// </summary>
    private uint _currentCount;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currentCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currentCount
    {
      get { return _currentCount; }
      set { _currentCount = value; }
    }
    private uint _maxCount;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxCount
    {
      get { return _maxCount; }
      set { _maxCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeGuildResult")]
  public class ChangeGuildResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Always written, so a false result still appears on the wire. The optional error in field 2
    /// is null whenever none was sent.
    /// </summary>
    private bool _isSuccess;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    private Error _error = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds scalar chapter data under fields 1 to 4 and 12 to 14, plus three optional QuestList
  /// messages under fields 20 to 22. Those keys take two bytes: field 20 with wire type 2 gives
  /// (20&lt;&lt;3)|2 = 162, which is above 127, while field 4 gives 34 and takes one byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Chapter")]
  public class Chapter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A nested contract that Chapter reuses for its three quest list properties. Each instance is
    /// serialized as its own length-prefixed sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestList")]
    public class QuestList : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The read-only list is appended to on read. An empty list writes nothing for field 1.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Quest> _quests = new global::System.Collections.Generic.List<Quest>();

      [global::ProtoBuf.ProtoMember(1, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Quest> quests
      {
        get { return _quests; }
      }

      /// <summary>
      /// A required int with no range check in this class. A negative value would take ten bytes
      /// under TwosComplement.
      /// </summary>
      private int _achievementRate;

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"achievementRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int achievementRate
      {
        get { return _achievementRate; }
        set { _achievementRate = value; }
      }
      /// <summary>
      /// Optional. It stays null when field 3 is absent, so callers must null-check it before use.
      /// </summary>
      private PresentContent _completeReward = null;

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"completeReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public PresentContent completeReward
      {
        get { return _completeReward; }
        set { _completeReward = value; }
      }
      /// <summary>
      /// Required field 4, written after completeReward's number 3 but declared after it as well.
      /// Nothing links its value to achievementRate.
      /// </summary>
      private int _clearedRate;

      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"clearedRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int clearedRate
      {
        get { return _clearedRate; }
        set { _clearedRate = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private int _id;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _number;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private string _synopsis;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"synopsis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string synopsis
    {
      get { return _synopsis; }
      set { _synopsis = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue match, so a value equal to the initializer is not written
    /// and reads back unchanged when field 14 is absent.
    /// </summary>
    private string _episodeResourceID = "";

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"episodeResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string episodeResourceID
    {
      get { return _episodeResourceID; }
      set { _episodeResourceID = value; }
    }
    /// <summary>
    /// Field 12, declared after field 14. The wire relies only on these numbers, so reordering the
    /// declarations changes nothing in the encoding.
    /// </summary>
    private string _questBgResourceID;

    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"questBgResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string questBgResourceID
    {
      get { return _questBgResourceID; }
      set { _questBgResourceID = value; }
    }
    private bool _showMaterialPage;

    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"showMaterialPage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool showMaterialPage
    {
      get { return _showMaterialPage; }
      set { _showMaterialPage = value; }
    }
    /// <summary>
    /// Optional field 20. Each of the three quest list properties is independent and may be null,
    /// so a chapter can carry any subset of them.
    /// </summary>
    private QuestList _easyQuestList = null;

    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"easyQuestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public QuestList easyQuestList
    {
      get { return _easyQuestList; }
      set { _easyQuestList = value; }
    }
    private QuestList _normalQuestList = null;

    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"normalQuestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public QuestList normalQuestList
    {
      get { return _normalQuestList; }
      set { _normalQuestList = value; }
    }
    private QuestList _hardQuestList = null;

    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"hardQuestList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public QuestList hardQuestList
    {
      get { return _hardQuestList; }
      set { _hardQuestList = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Character")]
  public class Character : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field numbers in this class run 1, 3, 102, 500 to 502, 600 and 800. Number 2 is not
    /// declared, so a peer's field 2 goes to the extension object.
    /// </summary>
    private int _id;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _grade;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    private CharacterGroupMaster _group;

    /// <summary>
    /// A required nested message. Its key is (102&lt;&lt;3)|2 = 818, which encodes as two varint
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(102, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterGroupMaster group
    {
      get { return _group; }
      set { _group = value; }
    }
    /// <summary>
    /// Optional field 500. It is null when absent and is not written when null.
    /// </summary>
    private Skill _defaultSkill = null;

    [global::ProtoBuf.ProtoMember(500, IsRequired = false, Name=@"defaultSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Skill defaultSkill
    {
      get { return _defaultSkill; }
      set { _defaultSkill = value; }
    }
    /// <summary>
    /// Repeated field 501. Skills are appended on read, and a reused instance keeps its earlier
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Skill> _activeSkills = new global::System.Collections.Generic.List<Skill>();

    [global::ProtoBuf.ProtoMember(501, Name=@"activeSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Skill> activeSkills
    {
      get { return _activeSkills; }
    }

    /// <summary>
    /// Repeated field 502, separate from activeSkills. A Skill appears in whichever list its field
    /// number puts it in.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Skill> _autoSkills = new global::System.Collections.Generic.List<Skill>();

    [global::ProtoBuf.ProtoMember(502, Name=@"autoSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Skill> autoSkills
    {
      get { return _autoSkills; }
    }

    /// <summary>
    /// Repeated field 600. Each EvolutionMaterial element is a separate length-prefixed entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EvolutionMaterial> _evolutionMaterial = new global::System.Collections.Generic.List<EvolutionMaterial>();

    [global::ProtoBuf.ProtoMember(600, Name=@"evolutionMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EvolutionMaterial> evolutionMaterial
    {
      get { return _evolutionMaterial; }
    }

    private CharacterStatusMaster _statusMaster;

    /// <summary>
    /// A required nested message. Its key is (800&lt;&lt;3)|2 = 6402, which is still two varint
    /// bytes since it is below 16384.
    /// </summary>
    [global::ProtoBuf.ProtoMember(800, IsRequired = true, Name=@"statusMaster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterStatusMaster statusMaster
    {
      get { return _statusMaster; }
      set { _statusMaster = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CharacterAcquisition")]
  public class CharacterAcquisition : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The required nested Character is written as one length-prefixed sub-message under field 1.
    /// </summary>
    private Character _character;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"character", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Character character
    {
      get { return _character; }
      set { _character = value; }
    }
    /// <summary>
    /// default(uint) is 0, and it matches the initializer. A value of 0 is never written, so a
    /// reader cannot tell an acquiredAt of 0 from one that was not sent.
    /// </summary>
    private uint _acquiredAt = 0;

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"acquiredAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint acquiredAt
    {
      get { return _acquiredAt; }
      set { _acquiredAt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
