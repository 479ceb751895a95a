/*
 * Declares protobuf-net message contracts for fourteen data classes and one nested enum, covering
 * character and voice entries, messages, scenarios, new characters and episodes, notification
 * flags, time-limited openings, parties, people and pickup equipment. None of the classes run
 * logic of their own. The serializer reads and writes each property by the numeric tag in its
 * ProtoMember attribute, and nested classes are written as length-prefixed sub-messages inside
 * their parent. Every class keeps a private extension object, so fields with tags it does not
 * declare are held on read and written back out instead of being lost.
 */
namespace App.Models {
  /// <summary>
  /// The tag numbers below identify each field on the wire, not the property names or their order.
  /// Changing a number breaks data exchanged with any peer that still uses the old one, while
  /// renaming a property does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MypageCharacter")]
  public class MypageCharacter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required with TwosComplement, so this uint is always written as a plain varint, even when it
    /// is 0. For example, 5 takes one byte and 300 takes two.
    /// </summary>
    private uint _characterGroupID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"characterGroupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint characterGroupID
    {
      get { return _characterGroupID; }
      set { _characterGroupID = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so the list exists from construction and is never null.
    /// Deserializing adds one element per tag-2 entry in wire order, and merging into an instance
    /// that already holds voices appends to them rather than replacing them. An empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MypageCharacterVoice> _mypageCharacterVoices = new global::System.Collections.Generic.List<MypageCharacterVoice>();
    [global::ProtoBuf.ProtoMember(2, Name=@"mypageCharacterVoices", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MypageCharacterVoice> mypageCharacterVoices
    {
      get { return _mypageCharacterVoices; }
    }
  
    /// <summary>
    /// Starts as the empty string, which matches its DefaultValue. An empty value is therefore left
    /// off the wire, and a message without tag 3 reads back as empty rather than null.
    /// </summary>
    private string _resourceID = "";
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    /// <summary>
    /// Store for fields whose tags this class does not declare, created on demand only when
    /// createIfMissing is true. Keeping it lets unknown data survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Tags here run 1 and 3 to 9, with 2 not assigned. Tags need not be contiguous, but each number
  /// must stay fixed to one meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MypageCharacterVoice")]
  public class MypageCharacterVoice : global::ProtoBuf.IExtensible
  {
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _faceID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"faceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint faceID
    {
      get { return _faceID; }
      set { _faceID = value; }
    }
    /// <summary>
    /// No initializer, so this is null on a new instance until it is set or read from a message.
    /// </summary>
    private string _voiceFileName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"voiceFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string voiceFileName
    {
      get { return _voiceFileName; }
      set { _voiceFileName = value; }
    }
    /// <summary>
    /// Held as free text, and the contract puts no format on it. Any parsing of the value is up to
    /// the code that reads it.
    /// </summary>
    private string _timing;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"timing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string timing
    {
      get { return _timing; }
      set { _timing = value; }
    }
    /// <summary>
    /// Optional with a default of 0. A value of 0 is not written, so a reader cannot tell an
    /// explicit 0 from an absent field, and both come back as 0.
    /// </summary>
    private uint _startAt = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"startAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint startAt
    {
      get { return _startAt; }
      set { _startAt = value; }
    }
    /// <summary>
    /// Same rule as startAt: 0 is omitted on write and restored as 0 on read. Nothing here checks
    /// that endAt is at least startAt.
    /// </summary>
    private uint _endAt = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endAt
    {
      get { return _endAt; }
      set { _endAt = value; }
    }
    /// <summary>
    /// Unlike startAt and endAt, this and remainingEnd are required, so they are written even when
    /// 0 and always appear on the wire.
    /// </summary>
    private uint _remainingStart;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"remainingStart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint remainingStart
    {
      get { return _remainingStart; }
      set { _remainingStart = value; }
    }
    private uint _remainingEnd;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"remainingEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint remainingEnd
    {
      get { return _remainingEnd; }
      set { _remainingEnd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Four required fields, tags 1 to 4. Three are uint varints and the last is a nested Messages
  /// sub-message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyPageMessages")]
  public class MyPageMessages : global::ProtoBuf.IExtensible
  {
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _from;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint from
    {
      get { return _from; }
      set { _from = value; }
    }
    private uint _to;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint to
    {
      get { return _to; }
      set { _to = value; }
    }
    /// <summary>
    /// Written as a length-prefixed nested message under tag 4. The fields inside Messages are
    /// numbered on their own, independent of this class.
    /// </summary>
    private Messages _messages;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Messages messages
    {
      get { return _messages; }
      set { _messages = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MypageScenario")]
  public class MypageScenario : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required string with no initializer, so it is null on a new instance until it is assigned or
    /// read.
    /// </summary>
    private string _resourceId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"resourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceId
    {
      get { return _resourceId; }
      set { _resourceId = value; }
    }
    /// <summary>
    /// A signed int with TwosComplement encoding. Values of 0 and above cost one to five bytes, but
    /// any negative value, for example -1, is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    private int _chapterId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterId
    {
      get { return _chapterId; }
      set { _chapterId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Tags run from 1 to 12 with 10 not assigned, and they are declared out of numeric order.
  /// groupID has tag 12 yet sits second, and worldID has tag 11. Declaration order has no effect on
  /// which field a value lands in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewCharacter")]
  public class NewCharacter : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _groupID;
    /// <summary>
    /// Tag 12 on the wire despite its place in the class. A key for tag 12 with varint wire type is
    /// 12 shifted left three bits, which is 96, so it still fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"groupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint groupID
    {
      get { return _groupID; }
      set { _groupID = value; }
    }
    private uint _grade;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _unitType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"unitType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unitType
    {
      get { return _unitType; }
      set { _unitType = value; }
    }
    private string _crownName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"crownName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string crownName
    {
      get { return _crownName; }
      set { _crownName = value; }
    }
    private string _affiliation;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"affiliation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string affiliation
    {
      get { return _affiliation; }
      set { _affiliation = value; }
    }
    private uint _worldID;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"worldID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint worldID
    {
      get { return _worldID; }
      set { _worldID = value; }
    }
    /// <summary>
    /// Each string is written as its own tag-7 entry in list order, and reading appends them to
    /// this list in the same order. Being getter-only, the list can only be changed in place, never
    /// swapped.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _messages = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(7, Name=@"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> messages
    {
      get { return _messages; }
    }
  
    /// <summary>
    /// Required string with no initializer, so it is null on a new instance.
    /// </summary>
    private string _resourceID;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    /// <summary>
    /// Shaped like messages but independent of it: nothing here ties the lengths or indexes of the
    /// two lists together. Entries are appended under tag 9 on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _voiceResourceIDs = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(9, Name=@"voiceResourceIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> voiceResourceIDs
    {
      get { return _voiceResourceIDs; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A single required signed int under tag 1. As with the other TwosComplement ints in this
  /// namespace, a negative id takes ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewEpisode")]
  public class NewEpisode : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewOpenCharacterEpisode")]
  public class NewOpenCharacterEpisode : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Defaults to null and is optional, so when no episode is set nothing is written and a reader
    /// gets null back. Callers must check it before use.
    /// </summary>
    private CharacterEpisode _newOpenEpisode = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newOpenEpisode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterEpisode newOpenEpisode
    {
      get { return _newOpenEpisode; }
      set { _newOpenEpisode = value; }
    }
    /// <summary>
    /// Optional with default 0. A groupID of 0 is left off the wire and reads back as 0, the same
    /// as a message that never carried tag 2.
    /// </summary>
    private uint _groupID = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint groupID
    {
      get { return _groupID; }
      set { _groupID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// All ten flags are required, so every boolean is written even when false. Each costs its key
  /// plus a one-byte varint holding 0 or 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationSummary")]
  public class NotificationSummary : global::ProtoBuf.IExtensible
  {
    private bool _receivablePresent;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"receivablePresent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool receivablePresent
    {
      get { return _receivablePresent; }
      set { _receivablePresent = value; }
    }
    private bool _unReadChat;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unReadChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool unReadChat
    {
      get { return _unReadChat; }
      set { _unReadChat = value; }
    }
    private bool _receivableGuildQuestWeeklyReward;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"receivableGuildQuestWeeklyReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool receivableGuildQuestWeeklyReward
    {
      get { return _receivableGuildQuestWeeklyReward; }
      set { _receivableGuildQuestWeeklyReward = value; }
    }
    /// <summary>
    /// Tag 7, declared before tag 16 but kept separate from it. The two flags are independent
    /// fields, and nothing enforces a relation between them.
    /// </summary>
    private bool _achievedButNoRewardReceiveNotBeginner;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"achievedButNoRewardReceiveNotBeginner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool achievedButNoRewardReceiveNotBeginner
    {
      get { return _achievedButNoRewardReceiveNotBeginner; }
      set { _achievedButNoRewardReceiveNotBeginner = value; }
    }
    /// <summary>
    /// Tag 16 sits among lower tags in declaration order. Tags of 16 and above need a two-byte key:
    /// 16 shifted left three bits with wire type 0 gives 128, which is too large for one varint
    /// byte, while tag 15 gives 120 and fits.
    /// </summary>
    private bool _achievedButNoRewardReceiveBeginner;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"achievedButNoRewardReceiveBeginner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool achievedButNoRewardReceiveBeginner
    {
      get { return _achievedButNoRewardReceiveBeginner; }
      set { _achievedButNoRewardReceiveBeginner = value; }
    }
    private bool _friendRequestIsComming;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"friendRequestIsComming", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool friendRequestIsComming
    {
      get { return _friendRequestIsComming; }
      set { _friendRequestIsComming = value; }
    }
    private bool _receivableCheer;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"receivableCheer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool receivableCheer
    {
      get { return _receivableCheer; }
      set { _receivableCheer = value; }
    }
    private bool _receivableActivationSphereReward;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"receivableActivationSphereReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool receivableActivationSphereReward
    {
      get { return _receivableActivationSphereReward; }
      set { _receivableActivationSphereReward = value; }
    }
    /// <summary>
    /// Tag 15 is the highest tag in this class whose key still fits in one byte.
    /// </summary>
    private bool _eventInSession;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"eventInSession", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool eventInSession
    {
      get { return _eventInSession; }
      set { _eventInSession = value; }
    }
    /// <summary>
    /// Tag 17 gives a key of 136, so like tag 16 it is written with a two-byte key.
    /// </summary>
    private bool _hasNewEpisode;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"hasNewEpisode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasNewEpisode
    {
      get { return _hasNewEpisode; }
      set { _hasNewEpisode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Only isOpen and openKey are required. The two second counts and eventID default to 0 and are
  /// dropped from the wire when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenTimeLimit")]
  public class OpenTimeLimit : global::ProtoBuf.IExtensible
  {
    private bool _isOpen;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOpen
    {
      get { return _isOpen; }
      set { _isOpen = value; }
    }
    /// <summary>
    /// Optional with default 0. For example, setting 0 writes no tag-2 bytes, and the reader sees 0
    /// either way. Setting 90 writes tag 2 followed by one varint byte.
    /// </summary>
    private uint _endRemainSeconds = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endRemainSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endRemainSeconds
    {
      get { return _endRemainSeconds; }
      set { _endRemainSeconds = value; }
    }
    /// <summary>
    /// Same rule as endRemainSeconds: a count of 0 and a missing field read back identically.
    /// </summary>
    private uint _nextStartRemainSeconds = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextStartRemainSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint nextStartRemainSeconds
    {
      get { return _nextStartRemainSeconds; }
      set { _nextStartRemainSeconds = value; }
    }
    /// <summary>
    /// Required, so even KeyType.None, value 0, is written. The enum goes on the wire as its
    /// numeric varint value, not its name.
    /// </summary>
    private OpenTimeLimit.KeyType _openKey;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"openKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OpenTimeLimit.KeyType openKey
    {
      get { return _openKey; }
      set { _openKey = value; }
    }
    /// <summary>
    /// Optional signed int with default 0. A negative eventID is still written and takes ten bytes,
    /// while 0 is omitted.
    /// </summary>
    private int _eventID = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"eventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventID
    {
      get { return _eventID; }
      set { _eventID = value; }
    }

    /// <summary>
    /// Each member's ProtoEnum Value equals its C# value, so wire numbers 0 to 3 and enum numbers
    /// agree. Renumbering a member would change what existing data decodes to.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"KeyType")]
    public enum KeyType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
      None = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=1)]
      Normal = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Extra", Value=2)]
      Extra = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EventLimitedQuest", Value=3)]
      EventLimitedQuest = 3
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Five required fields. Three are signed TwosComplement ints, one is a string, and the last is a
  /// nested Formation sub-message under tag 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Party")]
  public class Party : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _gameUserId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gameUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gameUserId
    {
      get { return _gameUserId; }
      set { _gameUserId = value; }
    }
    private int _slotNumber;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slotNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slotNumber
    {
      get { return _slotNumber; }
      set { _slotNumber = value; }
    }
    /// <summary>
    /// Held as a plain string under tag 4, with no set of allowed values checked here.
    /// </summary>
    private string _versusType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"versusType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string versusType
    {
      get { return _versusType; }
      set { _versusType = value; }
    }
    /// <summary>
    /// Written as a length-prefixed nested message. Its contents are encoded by Formation's own
    /// contract.
    /// </summary>
    private Formation _formation;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Only the tag-1 id is required. The four main slots, the sub slot and totalPower default to 0
  /// and are left off the wire when 0, so a slot holding 0 and a slot never sent look the same to a
  /// reader.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PartyUpdateParameter")]
  public class PartyUpdateParameter : global::ProtoBuf.IExtensible
  {
    private int _readerUnitUserUnitId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"readerUnitUserUnitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int readerUnitUserUnitId
    {
      get { return _readerUnitUserUnitId; }
      set { _readerUnitUserUnitId = value; }
    }
    /// <summary>
    /// Tags 2 to 5 map one-to-one to the four main slots in order. Swapping tags between these
    /// properties would move values between slots for any peer on the old numbering.
    /// </summary>
    private int _mainUnit1UserUnitId = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mainUnit1UserUnitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainUnit1UserUnitId
    {
      get { return _mainUnit1UserUnitId; }
      set { _mainUnit1UserUnitId = value; }
    }
    private int _mainUnit2UserUnitId = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mainUnit2UserUnitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainUnit2UserUnitId
    {
      get { return _mainUnit2UserUnitId; }
      set { _mainUnit2UserUnitId = value; }
    }
    private int _mainUnit3UserUnitId = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mainUnit3UserUnitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainUnit3UserUnitId
    {
      get { return _mainUnit3UserUnitId; }
      set { _mainUnit3UserUnitId = value; }
    }
    private int _mainUnit4UserUnitId = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mainUnit4UserUnitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainUnit4UserUnitId
    {
      get { return _mainUnit4UserUnitId; }
      set { _mainUnit4UserUnitId = value; }
    }
    private int _subUnitUserUnitId = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"subUnitUserUnitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int subUnitUserUnitId
    {
      get { return _subUnitUserUnitId; }
      set { _subUnitUserUnitId = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four raw bytes of wire type fixed32, whatever the magnitude,
    /// unlike the varint ints above. A value equal to the 0 default is omitted.
    /// </summary>
    private float _totalPower = default(float);
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalPower", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float totalPower
    {
      get { return _totalPower; }
      set { _totalPower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Four required fields, tags 1 to 4. Two are uint varints and two are strings with no
  /// initializer, so both strings are null on a new instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PersonGroupMaster")]
  public class PersonGroupMaster : global::ProtoBuf.IExtensible
  {
    private uint _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private uint _worldID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"worldID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint worldID
    {
      get { return _worldID; }
      set { _worldID = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _yomi;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"yomi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string yomi
    {
      get { return _yomi; }
      set { _yomi = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// main, sub and random are three separate nested Effect messages under tags 2 to 4. Each is
  /// encoded in full on its own, so pointing two of them at the same object writes its contents
  /// twice and reads back as two distinct objects.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PickupEquipment")]
  public class PickupEquipment : global::ProtoBuf.IExtensible
  {
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private Effect _main;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Effect main
    {
      get { return _main; }
      set { _main = value; }
    }
    private Effect _sub;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sub", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Effect sub
    {
      get { return _sub; }
      set { _sub = value; }
    }
    private Effect _random;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Effect random
    {
      get { return _random; }
      set { _random = value; }
    }
    /// <summary>
    /// Nested sub-message under tag 5, encoded by EquipmentMaster's own contract.
    /// </summary>
    private EquipmentMaster _equipment;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EquipmentMaster equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }
    /// <summary>
    /// Required, so false is written too. Tag 6 here is unrelated to the isPickup tag in
    /// PickupEquipmentGroup, because tags are scoped to each class.
    /// </summary>
    private bool _isPickup;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isPickup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isPickup
    {
      get { return _isPickup; }
      set { _isPickup = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries the same id and isPickup pair as PickupEquipment, but with an EquipmentGroupMaster
  /// under tag 2 and isPickup at tag 3 instead of 6.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PickupEquipmentGroup")]
  public class PickupEquipmentGroup : global::ProtoBuf.IExtensible
  {
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Nested sub-message under tag 2, written length-prefixed and encoded by
    /// EquipmentGroupMaster's own contract.
    /// </summary>
    private EquipmentGroupMaster _equipmentGroup;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"equipmentGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EquipmentGroupMaster equipmentGroup
    {
      get { return _equipmentGroup; }
      set { _equipmentGroup = value; }
    }
    private bool _isPickup;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isPickup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isPickup
    {
      get { return _isPickup; }
      set { _isPickup = value; }
    }
    /// <summary>
    /// As in every class here, this keeps unrecognised tags so a read-then-write round trip does
    /// not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
