/*
 * Describes one character as it enters a battle, as a single protobuf message: resource ID, name,
 * element, unit type, level, status, drops, skills, equipment and an eponym. Tag numbers run 1, 10
 * to 16, 20 to 23 and 30; gaps are allowed on the wire, but any new member must take a number not
 * used here. Required members are always written, while the optional dropGold, skill and eponym
 * are left out when they equal their declared defaults. The four lists write nothing when empty.
 */
using System;
using System.Collections.Generic;

namespace App.Models {
    [Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleCharacter")]
    public class BattleCharacter :  global::ProtoBuf.IExtensible
  {
    private string _resourceID;
    private string _name;
    private readonly List<DropableItem> _dropItems = new List<DropableItem>();
    private uint _dropGold = default(uint);
    private global::App.Models.CharacterGroupMaster.Element _element;
    private global::App.Models.CharacterGroupMaster.UnitType _unitType;
    private uint _level;
    private CharacterStatus _status;
    private Skill _skill = null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resourceID
    {
      get { return _resourceID; }
      set { _resourceID = value; }
    }
		/// <summary>
		/// Declared after resourceID but carried as tag 10. The wire identifies members by number,
		/// so renaming or reordering properties keeps messages compatible, while changing a number
		/// does not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
		/// <summary>
		/// The element enum from CharacterGroupMaster is written as a varint of its numeric value,
		/// and so is unitType below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::App.Models.CharacterGroupMaster.Element element
    {
      get { return _element; }
      set { _element = value; }
    }
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"unitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::App.Models.CharacterGroupMaster.UnitType unitType
    {
      get { return _unitType; }
      set { _unitType = value; }
    }
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
		[global::ProtoBuf.ProtoMember(14, Name = @"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DropableItem> dropItems
    {
      get { return _dropItems; }
    }

		/// <summary>
		/// Optional with a default of 0, so a character that drops no gold sends no tag 15, and a
		/// message without that tag reads as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"dropGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
    public uint dropGold
    {
      get { return _dropGold; }
      set { _dropGold = value; }
    }

		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CharacterStatus status
    {
      get { return _status; }
      set { _status = value; }
    }

		/// <summary>
		/// Starts null and is optional with a null default. A character without this single skill
		/// writes no tag 20, and readers get null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(Skill))]
    public Skill skill
    {
			get { return _skill; }
      set { _skill = value; }
    }

    /// <summary>
    /// activeSkills, autoSkills and equipments are getter-only lists created with the object. They
    /// are never null, and decoded entries are appended to them.
    /// </summary>
    private readonly List<Skill> _activeSkills = new List<Skill>();
		[global::ProtoBuf.ProtoMember(21, Name = @"activeSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Skill> activeSkills
    {
      get { return _activeSkills; }
    }
    
    private readonly List<Skill> _autoSkills = new List<Skill>();
		[global::ProtoBuf.ProtoMember(22, Name = @"autoSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Skill> autoSkills
    {
      get { return _autoSkills; }
    }
    
    private readonly List<Equipment> _equipments = new List<Equipment>();
		[global::ProtoBuf.ProtoMember(23, Name = @"equipments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Equipment> equipments
    {
      get { return _equipments; }
    }
    
    /// <summary>
    /// The initializer and DefaultValue agree, so an untouched eponym is left out of the output. A
    /// message without tag 30 leaves the field at this initial value.
    /// </summary>
    private string _eponym = "";
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"eponym", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
    public string eponym
    {
      get { return _eponym; }
      set { _eponym = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
