/*
 * Defines protobuf-net data contracts for friend requests, friend search, gacha entries, gacha
 * contents and player profiles, each mapping a property to a fixed numeric wire tag. Nested types
 * such as GameUser, Error and Equipment travel as embedded messages, so FriendSearchInfo embeds a
 * GameUser and results embed Error values. Scalar and reference members are plain get/set backing
 * fields with no validation. Repeated members are getter-only lists that the serializer fills in
 * place. Every class also keeps an extension object, so fields with tags it does not declare
 * survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace App.Models
{
  /// <summary>
  /// Result of deleting a friend request. Its error member is repeated, while
  /// FriendRequestSendResult carries a single nullable Error, so callers read a list here and one
  /// object there.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequestDeleteResult")]
  public class FriendRequestDeleteResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Marked required, so protobuf-net writes it even when false; a false flag is sent explicitly
    /// rather than omitted.
    /// </summary>
    private bool _isSuccess;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    /// <summary>
    /// Readonly and created with the object, so the property is never null. Deserialization adds to
    /// this same list, and an empty list writes nothing and reads back as empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Error> _error = new global::System.Collections.Generic.List<Error>();
    [global::ProtoBuf.ProtoMember(2, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Error> error
    {
      get { return _error; }
    }
    /// <summary>
    /// Store for fields with unknown tags; it stays null until the serializer or a caller asks for
    /// it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through an IExtensible reference. The
    /// helper creates the store only when createIfMissing is true and otherwise returns whatever is
    /// already held.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
  /// <summary>
  /// Request body naming the target user of a friend request, using the same signed int id type as
  /// GameUser.id.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequestParameter")]
  public class FriendRequestParameter : global::ProtoBuf.IExtensible
  {
    private int _game_user_id;
    /// <summary>
    /// TwosComplement on an int writes any negative id as a ten-byte varint, while non-negative ids
    /// stay short; for example, 300 takes two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"game_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int game_user_id
    {
      get { return _game_user_id; }
      set { _game_user_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
  /// <summary>
  /// Result of sending a friend request: a required flag plus at most one error.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendRequestSendResult")]
  public class FriendRequestSendResult : global::ProtoBuf.IExtensible
  {
    private bool _isSuccess;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    /// <summary>
    /// Optional with a null default, so nothing is written while it is unset, and a reader sees
    /// null when the tag is absent.
    /// </summary>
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
  /// One row of a friend search: the found user, an optional guild name, two required flags and two
  /// optional request ids.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendSearchInfo")]
  public class FriendSearchInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required embedded message with no initializer, so a new instance holds null here until
    /// assigned.
    /// </summary>
    private GameUser _game_user;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"game_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameUser game_user
    {
      get { return _game_user; }
      set { _game_user = value; }
    }
    /// <summary>
    /// The initializer and the declared default are both the empty string, so an empty name is not
    /// written and an absent tag reads back as empty. Empty and missing cannot be told apart.
    /// </summary>
    private string _guild_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    private bool _can_send_friend_request;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"can_send_friend_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool can_send_friend_request
    {
      get { return _can_send_friend_request; }
      set { _can_send_friend_request = value; }
    }
    private bool _can_approve_friend_request;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"can_approve_friend_request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool can_approve_friend_request
    {
      get { return _can_approve_friend_request; }
      set { _can_approve_friend_request = value; }
    }
    /// <summary>
    /// Zero is both the initializer and the declared default, so 0 is never sent and a missing tag
    /// yields 0; a reader sees 0 and absence as the same thing.
    /// </summary>
    private uint _sending_friend_request_id = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sending_friend_request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sending_friend_request_id
    {
      get { return _sending_friend_request_id; }
      set { _sending_friend_request_id = value; }
    }
    /// <summary>
    /// Same default handling as the request id above: the value 0 is omitted on the wire and reads
    /// back as 0.
    /// </summary>
    private uint _approve_pending_friend_request_id = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"approve_pending_friend_request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint approve_pending_friend_request_id
    {
      get { return _approve_pending_friend_request_id; }
      set { _approve_pending_friend_request_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
  /// <summary>
  /// Search request carrying only a name string.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendSearchParameter")]
  public class FriendSearchParameter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required string with no initializer, so it is null until set.
    /// </summary>
    private string _user_name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
  /// <summary>
  /// Search response: a repeated list of matches plus two required counters.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendSearchResult")]
  public class FriendSearchResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only list filled in place by the serializer; a reply with no matches reads back as an
    /// empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendSearchInfo> _friend_search_info = new global::System.Collections.Generic.List<FriendSearchInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friend_search_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendSearchInfo> friend_search_info
    {
      get { return _friend_search_info; }
    }
  
    /// <summary>
    /// Required uint counters are always written as plain varints, including when they hold 0.
    /// </summary>
    private uint _friend_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint friend_count
    {
      get { return _friend_count; }
      set { _friend_count = value; }
    }
    private uint _send_friend_request_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"send_friend_request_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint send_friend_request_count
    {
      get { return _send_friend_request_count; }
      set { _send_friend_request_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
  /// <summary>
  /// Gacha entry whose id uses tag 1 although it is declared last. The tag, not the declaration
  /// order, identifies each field, so tags must stay unique and unchanged for existing data to keep
  /// reading correctly.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"Gacha")]
  public class Gacha : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated GachaCost entries with tag 2; the list is never null, and an entry with no costs
    /// reads back as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GachaCost> _costs = new global::System.Collections.Generic.List<GachaCost>();
    [global::ProtoBuf.ProtoMember(2, Name=@"costs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GachaCost> costs
    {
      get { return _costs; }
    }
  
    /// <summary>
    /// The left and right resource ids share the empty-string default, so an unset side is omitted
    /// and reads back as "".
    /// </summary>
    private string _commercialResourceIDLeft = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"commercialResourceIDLeft", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string commercialResourceIDLeft
    {
      get { return _commercialResourceIDLeft; }
      set { _commercialResourceIDLeft = value; }
    }
    private string _commercialResourceIDRight = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"commercialResourceIDRight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string commercialResourceIDRight
    {
      get { return _commercialResourceIDRight; }
      set { _commercialResourceIDRight = value; }
    }
    /// <summary>
    /// Optional with a 0 default, so a count of 0 is not sent and a missing tag reads as 0.
    /// </summary>
    private uint _consumedTimes = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"consumedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint consumedTimes
    {
      get { return _consumedTimes; }
      set { _consumedTimes = value; }
    }
    /// <summary>
    /// The only ZigZag member in these contracts. It maps signed values so small negatives stay
    /// short: -1 encodes as 1 and 1 as 2, where TwosComplement would spend ten bytes on -1. Both
    /// sides must use the same format, or values decode differently.
    /// </summary>
    private int _maxBuyTimes;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxBuyTimes", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int maxBuyTimes
    {
      get { return _maxBuyTimes; }
      set { _maxBuyTimes = value; }
    }
    /// <summary>
    /// Required, so it is always written even when 0; unlike consumedTimes, it is never omitted.
    /// </summary>
    private uint _executionCount;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"executionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint executionCount
    {
      get { return _executionCount; }
      set { _executionCount = value; }
    }
  /// <summary>
  /// Required unsigned id, so TwosComplement here is a plain varint with no ten-byte negative case.
  /// </summary>
  private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
    
    
  /// <summary>
  /// Content received from a gacha: a required newly-acquired flag plus five optional references
  /// for equipment, item, unit, character and episode. Each reference defaults to null and is
  /// written only when set, so a reader checks each one for null to learn which kinds arrived.
  /// Nothing here limits how many of them are set.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"GachaReceivedContent")]
  public class GachaReceivedContent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so a false value is written explicitly.
    /// </summary>
    private bool _isNewlyAcquired;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isNewlyAcquired", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isNewlyAcquired
    {
      get { return _isNewlyAcquired; }
      set { _isNewlyAcquired = value; }
    }
    private Equipment _havingEquipment = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"havingEquipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Equipment havingEquipment
    {
      get { return _havingEquipment; }
      set { _havingEquipment = value; }
    }
    private ListableHavingItem _havingItem = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"havingItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListableHavingItem havingItem
    {
      get { return _havingItem; }
      set { _havingItem = value; }
    }
    private ListableUnit _havingUnit = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"havingUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListableUnit havingUnit
    {
      get { return _havingUnit; }
      set { _havingUnit = value; }
    }
    private NewCharacter _newCharacter = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"newCharacter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NewCharacter newCharacter
    {
      get { return _newCharacter; }
      set { _newCharacter = value; }
    }
    private NewEpisode _newEpisode = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"newEpisode", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Player profile with required tags 1 to 6, 12 and 17, and optional tags 7 to 11 and 13 to 16.
  /// Declaration order differs from tag order, and every tag number must stay fixed.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"GameUser")]
  public class GameUser : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional ints default to 0, so zero values are not written, and absent tags read back as 0
    /// for experience, the capacities and the guild fields alike.
    /// </summary>
    private int _experience = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int experience
    {
      get { return _experience; }
      set { _experience = value; }
    }
    private int _necessary_experience = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"necessary_experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int necessary_experience
    {
      get { return _necessary_experience; }
      set { _necessary_experience = value; }
    }
    private int _character_capacity = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"character_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int character_capacity
    {
      get { return _character_capacity; }
      set { _character_capacity = value; }
    }
    private int _equipment_capacity = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"equipment_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipment_capacity
    {
      get { return _equipment_capacity; }
      set { _equipment_capacity = value; }
    }
    private int _item_capacity = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"item_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_capacity
    {
      get { return _item_capacity; }
      set { _item_capacity = value; }
    }
    /// <summary>
    /// Optional uints with a 0 default; an unset year or month is omitted and reads back as 0.
    /// </summary>
    private uint _birth_year = default(uint);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"birth_year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint birth_year
    {
      get { return _birth_year; }
      set { _birth_year = value; }
    }
    private uint _birth_month = default(uint);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"birth_month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint birth_month
    {
      get { return _birth_month; }
      set { _birth_month = value; }
    }
    private int _guildMemberType = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"guildMemberType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildMemberType
    {
      get { return _guildMemberType; }
      set { _guildMemberType = value; }
    }
    private int _guildID = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"guildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildID
    {
      get { return _guildID; }
      set { _guildID = value; }
    }
  /// <summary>
  /// Required signed id, written even when 0; with TwosComplement, a negative id costs ten bytes.
  /// </summary>
  private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
  
    /// <summary>
    /// Required strings with no initializer, so name and icon start as null on a new instance.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _rank;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Required uint, always written as a plain varint even when 0.
    /// </summary>
    private uint _last_login_at;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"last_login_at", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint last_login_at
    {
      get { return _last_login_at; }
      set { _last_login_at = value; }
    }
    /// <summary>
    /// Required embedded messages. bp and ap have no initializer, so they are null until assigned,
    /// and deserialization sets them from tags 6 and 12.
    /// </summary>
    private BP _bp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public BP bp
    {
      get { return _bp; }
      set { _bp = value; }
    }
    private AP _ap;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"ap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AP ap
    {
      get { return _ap; }
      set { _ap = value; }
    }
    /// <summary>
    /// Tag 17 is the highest tag in this class; field numbers from 16 upward take a two-byte key on
    /// the wire, while tags 1 to 15 take one byte.
    /// </summary>
    private int _maxRank;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"maxRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxRank
    {
      get { return _maxRank; }
      set { _maxRank = value; }
    }
    /// <summary>
    /// Holds fields with unknown tags, so a profile read from a sender that adds tags keeps them
    /// when written back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
