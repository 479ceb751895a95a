/*
 * Defines protobuf-net message contracts: plain classes whose properties wrap private fields and
 * carry ProtoMember tag numbers, and those numbers are all the binary format records about each
 * field. protobuf-net reads these attributes to serialize. It walks the tags, writes numbers and
 * bools as varints and strings as length-prefixed values, and recurses into nested contract types,
 * for example LoginBonusReward inside LoginBonus, Mission and MissionMaster inside MissionList,
 * and MypageBanner inside Mypage. Repeated fields are get-only lists created once per instance,
 * and the deserializer fills them in place. Every class keeps an extension object so that fields
 * with tags it does not declare survive a read-then-write round trip. No class holds shared state,
 * needs calls in a set order, or checks values beyond what the attributes express.
 */
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable 414, 1591

namespace App.Models {
  /// <summary>
  /// The Name strings in ProtoContract and ProtoMember serve schema output and reflection only. The
  /// binary stream identifies a field by its number, so renaming a property keeps existing data
  /// readable, but changing a tag number breaks it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginBonus")]
  public class LoginBonus : global::ProtoBuf.IExtensible {

    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it is 0, so it is always
    /// present on the wire. TwosComplement on a uint is a plain varint: 300 becomes AC 02 after the
    /// key byte 08, which is tag 1 with wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"loginBonusID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint loginBonusID {
      get { return _loginBonusID; }
      set { _loginBonusID = value; }
    }
    private uint _loginBonusID;

    /// <summary>
    /// Strings use the default format, a UTF-8 value with a length prefix under wire type 2. The
    /// backing field starts as null on a new instance until a setter or the deserializer assigns
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bgResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bgResourceID {
      get { return _bgResourceID; }
      set { _bgResourceID = value; }
    }
    private string _bgResourceID;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"naviCharacterResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string naviCharacterResourceID {
      get { return _naviCharacterResourceID; }
      set { _naviCharacterResourceID = value; }
    }
    private string _naviCharacterResourceID;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bgmResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bgmResourceID {
      get { return _bgmResourceID; }
      set { _bgmResourceID = value; }
    }
    private string _bgmResourceID;

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"naviCharacterVoiceResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string naviCharacterVoiceResourceID {
      get { return _naviCharacterVoiceResourceID; }
      set { _naviCharacterVoiceResourceID = value; }
    }
    private string _naviCharacterVoiceResourceID;

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"titleResourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string titleResourceID {
      get { return _titleResourceID; }
      set { _titleResourceID = value; }
    }
    private string _titleResourceID;

    /// <summary>
    /// A bool goes out as a one-byte varint, 0 or 1. Because the field is required, false is
    /// written as well.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isLoop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isLoop {
      get { return _isLoop; }
      set { _isLoop = value; }
    }
    private bool _isLoop;

    /// <summary>
    /// This repeated field has no setter, so protobuf-net adds each decoded LoginBonusReward to
    /// this existing list. Deserializing onto an instance that already has entries therefore
    /// appends rather than replaces. Each element goes out under key 0x42 ((8 &lt;&lt; 3) | 2), and
    /// an empty list writes nothing for tag 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"loginBonusRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.LoginBonusReward> loginBonusRewards {
      get { return _loginBonusRewards; }
    }
    /// <summary>
    /// Because the field is readonly, the list object lives as long as its owner and callers change
    /// it only through list methods such as Add or Clear.
    /// </summary>
    private readonly List<global::App.Models.LoginBonusReward> _loginBonusRewards = new List<global::App.Models.LoginBonusReward>();

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"naviCharacterVoiceSetID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string naviCharacterVoiceSetID {
      get { return _naviCharacterVoiceSetID; }
      set { _naviCharacterVoiceSetID = value; }
    }
    private string _naviCharacterVoiceSetID;
    /// <summary>
    /// Holds fields read from the stream whose tags this class does not declare, such as a tag 10
    /// from a newer peer. protobuf-net writes them back on serialize, so they are not lost in a
    /// read-then-write cycle.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit IExtensible member is how protobuf-net reaches the extension store.
    /// Extensible.GetExtensionObject creates the object through the ref argument only when
    /// createIfMissing is true, so with false it can return null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each reward stores both its own ID and a loginBonusID. Nothing here checks that this ID
  /// matches the LoginBonus whose list holds the reward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginBonusReward")]
  public class LoginBonusReward : global::ProtoBuf.IExtensible {

    /// <summary>
    /// Enum values travel as their numbers 1 to 3, so each ProtoEnum Value must equal its C# value.
    /// The enum has no 0 member, yet a new LoginBonusReward holds 0 in type until one is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ItemType")]
    public enum ItemType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"CHARACTER", Value=1)]
      CHARACTER = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT", Value=2)]
      EQUIPMENT = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"ITEM", Value=3)]
      ITEM = 3
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"loginBonusRewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint loginBonusRewardID {
      get { return _loginBonusRewardID; }
      set { _loginBonusRewardID = value; }
    }
    private uint _loginBonusRewardID;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"loginBonusID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint loginBonusID {
      get { return _loginBonusID; }
      set { _loginBonusID = value; }
    }
    private uint _loginBonusID;

    /// <summary>
    /// Being required, type is always written, including the 0 a fresh instance starts with.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::App.Models.LoginBonusReward.ItemType type {
      get { return _type; }
      set { _type = value; }
    }
    private global::App.Models.LoginBonusReward.ItemType _type;

    /// <summary>
    /// This reference is optional and null by default, and protobuf-net omits it while it is null,
    /// so only the rewards that are set travel. The class does not tie character, equipment and
    /// item to type: any mix, including all three null, can be set and serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="character", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::App.Models.ListableCharacter))]
    public global::App.Models.ListableCharacter character {
      get { return _character; }
      set { _character = value; }
    }
    private global::App.Models.ListableCharacter _character = null;

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::App.Models.EquipmentMaster))]
    public global::App.Models.EquipmentMaster equipment {
      get { return _equipment; }
      set { _equipment = value; }
    }
    private global::App.Models.EquipmentMaster _equipment = null;

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::App.Models.ListableItem))]
    public global::App.Models.ListableItem item {
      get { return _item; }
      set { _item = value; }
    }
    private global::App.Models.ListableItem _item = null;

    /// <summary>
    /// count is unsigned, so it cannot hold a negative amount. A count of 0 is still written
    /// because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count {
      get { return _count; }
      set { _count = value; }
    }
    private uint _count;

    /// <summary>
    /// Neither day nor isEmphasis is range-checked, so day 0 serializes as readily as day 7.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day {
      get { return _day; }
      set { _day = value; }
    }
    private uint _day;

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"isEmphasis", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isEmphasis {
      get { return _isEmphasis; }
      set { _isEmphasis = value; }
    }
    private bool _isEmphasis;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a type string and an unsigned range. The tags put maxValue (2) before minValue (3), and
  /// nothing checks that minValue is at most maxValue.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MainEffectMaster")]
  public class MainEffectMaster : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return _type; }
      set { _type = value; }
    }
    private string _type;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxValue {
      get { return _maxValue; }
      set { _maxValue = value; }
    }
    private uint _maxValue;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"minValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minValue {
      get { return _minValue; }
      set { _minValue = value; }
    }
    private uint _minValue;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MainEpisode")]
  public class MainEpisode : global::ProtoBuf.IExtensible {

    /// <summary>
    /// A signed int encoded as TwosComplement costs one byte for small positives, but a negative
    /// value takes a ten-byte varint: -1 becomes FF FF FF FF FF FF FF FF FF 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _id;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index {
      get { return _index; }
      set { _index = value; }
    }
    private int _index;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title {
      get { return _title; }
      set { _title = value; }
    }
    private string _title;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sectionTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sectionTitle {
      get { return _sectionTitle; }
      set { _sectionTitle = value; }
    }
    private string _sectionTitle;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MainScenario")]
  public class MainScenario : global::ProtoBuf.IExtensible {

    /// <summary>
    /// Episodes are written one per tag-1 entry in list order and read back in that same order.
    /// Nothing here sorts them by MainEpisode.index.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"episodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.MainEpisode> episodes {
      get { return _episodes; }
    }
    private readonly List<global::App.Models.MainEpisode> _episodes = new List<global::App.Models.MainEpisode>();

    /// <summary>
    /// chapterId and chapterIndex are separate signed ints, and neither is derived from the other
    /// or from the episodes list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterId {
      get { return _chapterId; }
      set { _chapterId = value; }
    }
    private int _chapterId;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chapterIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterIndex {
      get { return _chapterIndex; }
      set { _chapterIndex = value; }
    }
    private int _chapterIndex;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"chapterTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chapterTitle {
      get { return _chapterTitle; }
      set { _chapterTitle = value; }
    }
    private string _chapterTitle;

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private string _resourceID;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single required ManaType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mana")]
  public class Mana : global::ProtoBuf.IExtensible {

    /// <summary>
    /// Unlike the other enums in this file, ManaType defines a 0 member, None. A fresh Mana
    /// therefore already holds a named value, and it still writes that value because type is
    /// required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ManaType")]
    public enum ManaType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"None", Value=0)]
      None = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"Red", Value=1)]
      Red = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"Blue", Value=2)]
      Blue = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"Green", Value=3)]
      Green = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"White", Value=4)]
      White = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"Black", Value=5)]
      Black = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=6)]
      Normal = 6
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::App.Models.Mana.ManaType type {
      get { return _type; }
      set { _type = value; }
    }
    private global::App.Models.Mana.ManaType _type;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchPlayer")]
  public class MatchPlayer : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _name;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _icon;

    /// <summary>
    /// This field is optional. A player with no guild keeps null and the tag is left out, so code
    /// reading a decoded MatchPlayer has to allow for null here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::App.Models.Guild))]
    public global::App.Models.Guild guild {
      get { return _guild; }
      set { _guild = value; }
    }
    private global::App.Models.Guild _guild = null;

    /// <summary>
    /// rank is required and starts as default(ArenaRank) until assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::App.Models.ArenaRank rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::App.Models.ArenaRank _rank;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups a list of CharacterMessage entries under one uint id. The id is required while the list
  /// can be empty, in which case only the id is written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Messages")]
  public class Messages : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }
    private uint _id;

    [global::ProtoBuf.ProtoMember(2, Name=@"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.CharacterMessage> messages {
      get { return _messages; }
    }
    private readonly List<global::App.Models.CharacterMessage> _messages = new List<global::App.Models.CharacterMessage>();
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a MissionMaster with a count and a flag. Nothing here compares achievementCount with
  /// master.requiredCount or sets rewardGot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mission")]
  public class Mission : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }
    private uint _id;

    /// <summary>
    /// A required nested message, written as a length-prefixed submessage under key 0x12 ((2
    /// &lt;&lt; 3) | 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::App.Models.MissionMaster master {
      get { return _master; }
      set { _master = value; }
    }
    private global::App.Models.MissionMaster _master;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"achievementCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint achievementCount {
      get { return _achievementCount; }
      set { _achievementCount = value; }
    }
    private uint _achievementCount;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rewardGot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool rewardGot {
      get { return _rewardGot; }
      set { _rewardGot = value; }
    }
    private bool _rewardGot;

    /// <summary>
    /// This optional uint defaults to 0. A 0 is not written and a missing tag leaves 0, so after a
    /// read an absent endDate and an explicit 0 look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint endDate {
      get { return _endDate; }
      set { _endDate = value; }
    }
    private uint _endDate = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds three repeated Mission lists under tags 1, 2 and 10. Tags 3 to 9 are not declared, so
  /// any such field in the stream goes to the extension object instead of a list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MissionList")]
  public class MissionList : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, Name=@"daily", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.Mission> daily {
      get { return _daily; }
    }
    private readonly List<global::App.Models.Mission> _daily = new List<global::App.Models.Mission>();

    [global::ProtoBuf.ProtoMember(2, Name=@"weekly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.Mission> weekly {
      get { return _weekly; }
    }
    private readonly List<global::App.Models.Mission> _weekly = new List<global::App.Models.Mission>();

    /// <summary>
    /// Tag 10 with wire type 2 gives the key byte 0x52 ((10 &lt;&lt; 3) | 2 = 82). It is still a
    /// single byte, because every key for tags 1 to 15 fits in one varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"beginner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.Mission> beginner {
      get { return _beginner; }
    }
    private readonly List<global::App.Models.Mission> _beginner = new List<global::App.Models.Mission>();
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MissionMaster")]
  public class MissionMaster : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }
    private uint _id;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private string _resourceID;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description {
      get { return _description; }
      set { _description = value; }
    }
    private string _description;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"requiredCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint requiredCount {
      get { return _requiredCount; }
      set { _requiredCount = value; }
    }
    private uint _requiredCount;

    /// <summary>
    /// protobuf-net writes nested objects by value, so every Mission carries its own full
    /// MissionMaster and MissionReward in the stream, and identical rewards are repeated per
    /// mission.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::App.Models.MissionReward reward {
      get { return _reward; }
      set { _reward = value; }
    }
    private global::App.Models.MissionReward _reward;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a list of mission ids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MissionReceiveRewardParameter")]
  public class MissionReceiveRewardParameter : global::ProtoBuf.IExtensible {

    /// <summary>
    /// IsPacked is not set, so each id gets its own key: ids 3 and 5 encode as 08 03 08 05. An
    /// empty list produces an empty message. The ids are signed int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"missionIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> missionIds {
      get { return _missionIds; }
    }
    private readonly List<int> _missionIds = new List<int>();
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MissionReward")]
  public class MissionReward : global::ProtoBuf.IExtensible {

    /// <summary>
    /// Values run 1 to 4 and are numbered differently from LoginBonusReward.ItemType, where
    /// CHARACTER is 1 and ITEM is 3, so a number cannot be cast from one enum to the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ContentType")]
    public enum ContentType {
      
      [global::ProtoBuf.ProtoEnum(Name=@"Item", Value=1)]
      Item = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"Equipment", Value=2)]
      Equipment = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"Character", Value=3)]
      Character = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"BillingCurrency", Value=4)]
      BillingCurrency = 4
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _id;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private string _resourceID;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grade {
      get { return _grade; }
      set { _grade = value; }
    }
    private int _grade;

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _name;

    /// <summary>
    /// This count is a signed int, unlike the uint count in LoginBonusReward, so a negative value
    /// can be carried and costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private int _count;

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::App.Models.MissionReward.ContentType type {
      get { return _type; }
      set { _type = value; }
    }
    private global::App.Models.MissionReward.ContentType _type;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An aggregate message with required nested mypageCharacter, notificationSummary and gameUser, a
  /// banner list, and three flags. Tags 4, 8 and 9 are not declared, so fields carrying them land
  /// in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mypage")]
  public class Mypage : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mypageCharacter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::App.Models.MypageCharacter mypageCharacter {
      get { return _mypageCharacter; }
      set { _mypageCharacter = value; }
    }
    private global::App.Models.MypageCharacter _mypageCharacter;

    /// <summary>
    /// Banners are kept in decode order. Nothing here sorts them by MypageBanner.priorityIndex.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"mypageBanners", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::App.Models.MypageBanner> mypageBanners {
      get { return _mypageBanners; }
    }
    private readonly List<global::App.Models.MypageBanner> _mypageBanners = new List<global::App.Models.MypageBanner>();

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"notificationSummary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::App.Models.NotificationSummary notificationSummary {
      get { return _notificationSummary; }
      set { _notificationSummary = value; }
    }
    private global::App.Models.NotificationSummary _notificationSummary;

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gameUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::App.Models.GameUser gameUser {
      get { return _gameUser; }
      set { _gameUser = value; }
    }
    private global::App.Models.GameUser _gameUser;

    /// <summary>
    /// These flags are independent bools. Nothing stops beginnerMissionCanReceiveReward from being
    /// true while isBeginnerMissionOpen is false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"beginnerMissionCanReceiveReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool beginnerMissionCanReceiveReward {
      get { return _beginnerMissionCanReceiveReward; }
      set { _beginnerMissionCanReceiveReward = value; }
    }
    private bool _beginnerMissionCanReceiveReward;

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isBeginnerMissionOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isBeginnerMissionOpen {
      get { return _isBeginnerMissionOpen; }
      set { _isBeginnerMissionOpen = value; }
    }
    private bool _isBeginnerMissionOpen;

    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hasNewDistribution", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasNewDistribution {
      get { return _hasNewDistribution; }
      set { _hasNewDistribution = value; }
    }
    private bool _hasNewDistribution;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Only id, resourceID and linkTarget are required. The other four fields are optional and are
  /// skipped when they equal their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MypageBanner")]
  public class MypageBanner : global::ProtoBuf.IExtensible {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }
    private uint _id;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
    private string _resourceID;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"linkTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string linkTarget {
      get { return _linkTarget; }
      set { _linkTarget = value; }
    }
    private string _linkTarget;

    /// <summary>
    /// A linkID of 0 is never written and reads back as 0, so 0 cannot be told apart from a link ID
    /// that was never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"linkID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint linkID {
      get { return _linkID; }
      set { _linkID = value; }
    }
    private uint _linkID = default(uint);

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"priorityIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint priorityIndex {
      get { return _priorityIndex; }
      set { _priorityIndex = value; }
    }
    private uint _priorityIndex = default(uint);

    /// <summary>
    /// startAt is an unsigned number while endAt is a string, so comparing the two means parsing
    /// endAt first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"startAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint startAt {
      get { return _startAt; }
      set { _startAt = value; }
    }
    private uint _startAt = default(uint);

    /// <summary>
    /// The field starts at its DefaultValue and is left out of the output while it still equals it.
    /// A null value is also left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string endAt {
      get { return _endAt; }
      set { _endAt = value; }
    }
    private string _endAt = "";
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 414, 1591
