/*
 * Converts several battle models to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter, as part of the ProtoSerializer type model. Each Read method loops
 * over field headers until the reader reports zero, creates its target object when it first needs
 * one, and otherwise merges into the object it was given. Each Write method first rejects any
 * runtime subtype, then emits known fields in ascending field-number order. Nested models follow
 * the chain BeginBattleResult, BattleParty, BattleFormation, BattleCharacter, and each level is
 * framed as a length-delimited sub-item whose token must be closed by EndSubItem before the parent
 * continues. Field numbers a Read does not know are stored as extension data, and each Write here
 * ends by appending any such data after its known fields.
 */
using System;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Builds or merges a BattleCharacter from the current message. With a null instance, a fresh
	/// object is created the first time any field arrives. With a non-null instance, the object is
	/// updated in place, so only fields present on the wire change and all others keep their old
	/// values.
	/// </summary>
	private static global::App.Models.BattleCharacter Read(global::App.Models.BattleCharacter instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number, or zero at the end of the message or of
		// the enclosing sub-item, which ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Fields 1 and 10 are tested before the switch, but each header matches only one
			// branch, so the order of the tests does not change the result. Every branch, the
			// default included, creates the instance and registers it with the reader through
			// NoteObject before reading the value, so registration happens once per new object.
			if (num != 1)
			{
				if (num != 10)
				{
					switch (num)
					{
					case 11:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						global::App.Models.CharacterGroupMaster.Element value;
						// The value is read as a plain int32 varint and matched by number rather
						// than cast, so the enum's own numeric values do not have to line up with
						// the wire numbers.
						int elementValue = source.ReadInt32();
						// Wire values map one-to-one onto Element: 0 is NONE, and 1 to 6 are
						// RED, BLUE, GREEN, WHITE, BLACK and NORMAL. Any other number, such as 7
						// or -1, throws instead of being kept as extension data.
						switch (elementValue)
						{
						case 0:
							value = global::App.Models.CharacterGroupMaster.Element.NONE;
							break;
						case 1:
							value = global::App.Models.CharacterGroupMaster.Element.RED;
							break;
						case 2:
							value = global::App.Models.CharacterGroupMaster.Element.BLUE;
							break;
						case 3:
							value = global::App.Models.CharacterGroupMaster.Element.GREEN;
							break;
						case 4:
							value = global::App.Models.CharacterGroupMaster.Element.WHITE;
							break;
						case 5:
							value = global::App.Models.CharacterGroupMaster.Element.BLACK;
							break;
						case 6:
							value = global::App.Models.CharacterGroupMaster.Element.NORMAL;
							break;
						default:
							// ThrowEnumException is expected to throw. The default assignment
							// after it only gives value a definite assignment, as C# requires, and
							// is not meant to be stored.
							source.ThrowEnumException(typeof(global::App.Models.CharacterGroupMaster.Element), elementValue);
							value = default(global::App.Models.CharacterGroupMaster.Element);
							break;
						}
						// Assigned unconditionally, so if field 11 appears twice in one message
						// the last occurrence wins.
						instance.element = value;
						break;
					}
					case 12:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						global::App.Models.CharacterGroupMaster.UnitType value;
						// Uses the same explicit mapping style as element; for example, wire value
						// 3 becomes TRICKY.
						int unitTypeValue = source.ReadInt32();
						// UnitType takes wire values 0 to 4, with 0 as ATTACKER. Anything else,
						// for example 5, makes the whole read fail.
						switch (unitTypeValue)
						{
						case 0:
							value = global::App.Models.CharacterGroupMaster.UnitType.ATTACKER;
							break;
						case 1:
							value = global::App.Models.CharacterGroupMaster.UnitType.DEFENDER;
							break;
						case 2:
							value = global::App.Models.CharacterGroupMaster.UnitType.HEALER;
							break;
						case 3:
							value = global::App.Models.CharacterGroupMaster.UnitType.TRICKY;
							break;
						case 4:
							value = global::App.Models.CharacterGroupMaster.UnitType.BALANCE;
							break;
						default:
							source.ThrowEnumException(typeof(global::App.Models.CharacterGroupMaster.UnitType), unitTypeValue);
							value = default(global::App.Models.CharacterGroupMaster.UnitType);
							break;
						}
						instance.unitType = value;
						break;
					}
					case 13:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						uint value;
						// Read as an unsigned varint. As with every scalar field here, a repeated
						// field 13 keeps the later value.
						instance.level = value = source.ReadUInt32();
						break;
					}
					case 14:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						// Starts from the list already on the instance, so when that list exists a
						// merge appends to the existing drop items instead of replacing them.
						System.Collections.Generic.List<global::App.Models.DropableItem> list = instance.dropItems;
						if (list == null)
							list = new System.Collections.Generic.List<global::App.Models.DropableItem>();
						// The current field number is captured before the loop because
						// TryReadFieldHeader consumes the next header only when it carries this
						// same number. A different number stops the loop and stays unread for the
						// outer while. Example: headers 14, 14, 15 produce two items here, and
						// field 15 is then handled by the next outer iteration.
						int fieldNumber2 = source.FieldNumber;
						do
						{
							// Each element is its own length-delimited sub-item. The token from
							// StartSubItem must go back to EndSubItem, which closes that element's
							// length limit so reading resumes in the parent message.
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Passing null makes Read build a fresh DropableItem for each element,
							// unlike the single sub-messages below, which merge into the current
							// value.
							global::App.Models.DropableItem item = global::ProtoSerializer.Read((global::App.Models.DropableItem)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							list.Add(item);
						}
						while (source.TryReadFieldHeader(fieldNumber2));
						break;
					}
					case 15:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						uint value;
						// Unsigned varint, like level; the later value wins if the field repeats.
						instance.dropGold = value = source.ReadUInt32();
						break;
					}
					case 16:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// The current status is passed in, so a second field 16, or a Read onto an
						// existing character, merges its fields into that object instead of
						// starting over.
						global::App.Models.CharacterStatus characterStatus = global::ProtoSerializer.Read(instance.status, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						// The null check keeps the existing status whenever the nested Read gives
						// back null.
						if (characterStatus != null)
							instance.status = characterStatus;
						break;
					}
					case 20:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Merged the same way as status: the existing skill object is updated, and
						// only a non-null result replaces the reference.
						global::App.Models.Skill skill = global::ProtoSerializer.Read(instance.skill, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						if (skill != null)
							instance.skill = skill;
						break;
					}
					case 21:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						// Same repeated-field pattern as dropItems, applied to field 21; each
						// element is a new Skill.
						System.Collections.Generic.List<global::App.Models.Skill> list = instance.activeSkills;
						if (list == null)
							list = new System.Collections.Generic.List<global::App.Models.Skill>();
						int fieldNumber3 = source.FieldNumber;
						do
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::App.Models.Skill item = global::ProtoSerializer.Read((global::App.Models.Skill)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							list.Add(item);
						}
						while (source.TryReadFieldHeader(fieldNumber3));
						break;
					}
					case 22:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						// Same repeated-field pattern as activeSkills, here for field 22.
						System.Collections.Generic.List<global::App.Models.Skill> list = instance.autoSkills;
						if (list == null)
							list = new System.Collections.Generic.List<global::App.Models.Skill>();
						int fieldNumber4 = source.FieldNumber;
						do
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::App.Models.Skill item = global::ProtoSerializer.Read((global::App.Models.Skill)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							list.Add(item);
						}
						while (source.TryReadFieldHeader(fieldNumber4));
						break;
					}
					case 23:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						// Same repeated-field pattern, here for field 23 with Equipment elements.
						System.Collections.Generic.List<global::App.Models.Equipment> list = instance.equipments;
						if (list == null)
							list = new System.Collections.Generic.List<global::App.Models.Equipment>();
						int fieldNumber5 = source.FieldNumber;
						do
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::App.Models.Equipment item = global::ProtoSerializer.Read((global::App.Models.Equipment)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							list.Add(item);
						}
						while (source.TryReadFieldHeader(fieldNumber5));
						break;
					}
					case 30:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						// A null result leaves the current eponym untouched. An empty string is
						// not null, so it still replaces the value.
						string text = source.ReadString();
						if (text != null)
							instance.eponym = text;
						break;
					}
					default:
					{
						if (instance == null)
						{
							instance = new global::App.Models.BattleCharacter();
							global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						}
						// Unknown field numbers, such as 2 or 17, land here and are copied raw
						// into the instance's extension data instead of being dropped. This
						// requires BattleCharacter to implement IExtensible, and the cast fails at
						// runtime otherwise.
						source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
						break;
					}
					}
				}
				else
				{
					if (instance == null)
					{
						instance = new global::App.Models.BattleCharacter();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
					}
					// Field 10 fills name. Field 1, in the else branch below, fills resourceID in
					// the same way, and both keep the old text when the read gives null.
					string text = source.ReadString();
					if (text != null)
						instance.name = text;
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				if (text != null)
					instance.resourceID = text;
			}
		}
		// Reached when the message had no fields and no instance was supplied, so the caller still
		// gets a non-null, empty BattleCharacter.
		if (instance == null)
		{
			instance = new global::App.Models.BattleCharacter();
			global::ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes the six formation slots as fields 1 to 6, in order. An empty slot writes nothing, so
	/// a Read onto an existing formation leaves that slot's previous value as it was instead of
	/// clearing it.
	/// </summary>
	private static void Write(global::App.Models.BattleFormation instance, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted. An instance of a subclass throws here, before any byte
		// of this message is written.
		if (instance.GetType() != typeof(global::App.Models.BattleFormation))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BattleFormation), instance.GetType());
		global::App.Models.BattleCharacter member = instance.member1;
		if (member != null)
		{
			// Wire type String is the length-delimited type used for nested messages. StartSubItem
			// opens the length-prefixed block and EndSubItem completes it once the member's size
			// is known, so each Start must be paired with its End.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)member, dest);
			global::ProtoSerializer.Write(member, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		global::App.Models.BattleCharacter member2 = instance.member2;
		if (member2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)member2, dest);
			global::ProtoSerializer.Write(member2, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
		}
		global::App.Models.BattleCharacter member3 = instance.member3;
		if (member3 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem((object)member3, dest);
			global::ProtoSerializer.Write(member3, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
		}
		global::App.Models.BattleCharacter member4 = instance.member4;
		if (member4 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem((object)member4, dest);
			global::ProtoSerializer.Write(member4, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
		}
		global::App.Models.BattleCharacter member5 = instance.member5;
		if (member5 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem((object)member5, dest);
			global::ProtoSerializer.Write(member5, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
		}
		global::App.Models.BattleCharacter member6 = instance.member6;
		if (member6 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem((object)member6, dest);
			global::ProtoSerializer.Write(member6, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token6, dest);
		}
		// Fields captured as extension data by Read are written after slots 1 to 6, so unknown
		// fields received earlier go back out with the message.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
	}

	/// <summary>
	/// Merges slots by field number. Each slot goes through the BattleCharacter Read above together
	/// with the current member, so a repeated slot field updates that character in place. Example:
	/// field 3 arriving twice merges both payloads into member3, and the later scalar values win.
	/// </summary>
	private static global::App.Models.BattleFormation Read(global::App.Models.BattleFormation instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				// Passing instance.member1 makes a present slot merge into the existing character
				// rather than replace it.
				global::App.Models.BattleCharacter battleCharacter = global::ProtoSerializer.Read(instance.member1, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleCharacter != null)
					instance.member1 = battleCharacter;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::App.Models.BattleCharacter battleCharacter2 = global::ProtoSerializer.Read(instance.member2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleCharacter2 != null)
					instance.member2 = battleCharacter2;
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::App.Models.BattleCharacter battleCharacter3 = global::ProtoSerializer.Read(instance.member3, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleCharacter3 != null)
					instance.member3 = battleCharacter3;
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::App.Models.BattleCharacter battleCharacter4 = global::ProtoSerializer.Read(instance.member4, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleCharacter4 != null)
					instance.member4 = battleCharacter4;
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::App.Models.BattleCharacter battleCharacter5 = global::ProtoSerializer.Read(instance.member5, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleCharacter5 != null)
					instance.member5 = battleCharacter5;
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::App.Models.BattleCharacter battleCharacter6 = global::ProtoSerializer.Read(instance.member6, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleCharacter6 != null)
					instance.member6 = battleCharacter6;
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleFormation();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// Field numbers above 6, or 0-based oddities the reader accepts, all fall through
				// to extension data; nothing is discarded silently.
				source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
				break;
			}
			}
		}
		// An empty formation message still yields an object whose six slots hold their defaults.
		if (instance == null)
		{
			instance = new global::App.Models.BattleFormation();
			global::ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes gameUserID as field 1 every time, even when it is zero, and then the formation as a
	/// nested field 2 when it is present.
	/// </summary>
	private static void Write(global::App.Models.BattleParty instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.BattleParty))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BattleParty), instance.GetType());
		int gameUserID = instance.gameUserID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		// Plain varint, not zigzag: a negative ID such as -1 takes ten bytes on the wire, and
		// ReadInt32 in the Read below decodes it back to -1.
		global::ProtoBuf.ProtoWriter.WriteInt32(gameUserID, dest);
		global::App.Models.BattleFormation formation = instance.formation;
		if (formation != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)formation, dest);
			global::ProtoSerializer.Write(formation, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
	}

	/// <summary>
	/// Field 1 overwrites gameUserID. Field 2 merges into the existing formation through the
	/// BattleFormation Read above, so reading onto an existing party keeps any slots the message
	/// does not mention.
	/// </summary>
	private static global::App.Models.BattleParty Read(global::App.Models.BattleParty instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleParty();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.gameUserID = source.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleParty();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::App.Models.BattleFormation battleFormation = global::ProtoSerializer.Read(instance.formation, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (battleFormation != null)
					instance.formation = battleFormation;
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleParty();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// Unknown fields are kept for the Write above, which appends them after fields 1
				// and 2.
				source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new global::App.Models.BattleParty();
			global::ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes four int32 counters as fields 1 to 4. Each one is written unconditionally, so a zero
	/// count is still present on the wire. There are no nested messages.
	/// </summary>
	private static void Write(global::App.Models.BattleStatistics instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.BattleStatistics))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BattleStatistics), instance.GetType());
		int userUnitsDeadCount = instance.userUnitsDeadCount;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		// Like every counter here, it is written as a plain varint. A small non-negative count
		// takes one byte, while a negative count would take ten.
		global::ProtoBuf.ProtoWriter.WriteInt32(userUnitsDeadCount, dest);
		int clearTurn = instance.clearTurn;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(clearTurn, dest);
		int playerOracleAssistCount = instance.playerOracleAssistCount;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(playerOracleAssistCount, dest);
		int largestDamageOnce = instance.largestDamageOnce;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(largestDamageOnce, dest);
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
	}

	/// <summary>
	/// Each of fields 1 to 4 maps to one counter and overwrites it; any other field goes to
	/// extension data. Example: a message carrying only field 2 with value 7 sets clearTurn to 7
	/// and leaves the other three counters as they were on the instance, or at their defaults on a
	/// new one.
	/// </summary>
	private static global::App.Models.BattleStatistics Read(global::App.Models.BattleStatistics instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleStatistics();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.userUnitsDeadCount = source.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleStatistics();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.clearTurn = source.ReadInt32();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleStatistics();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.playerOracleAssistCount = source.ReadInt32();
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleStatistics();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.largestDamageOnce = source.ReadInt32();
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BattleStatistics();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new global::App.Models.BattleStatistics();
			global::ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// chapterId, questId and slotNumber are always written. supportUserId is written only when it
	/// is non-zero.
	/// </summary>
	private static void Write(global::App.Models.BeginBattleParameter instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.BeginBattleParameter))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BeginBattleParameter), instance.GetType());
		int chapterId = instance.chapterId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(chapterId, dest);
		int questId = instance.questId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
		int slotNumber = instance.slotNumber;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(slotNumber, dest);
		int supportUserId = instance.supportUserId;
		// A zero ID is left out of the message. Read then never sees field 4, so supportUserId
		// keeps whatever value the target object already has, which for a freshly built object is
		// its constructed default.
		if (supportUserId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(supportUserId, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
	}

	/// <summary>
	/// Mirrors the Write above: fields 1 to 4 set the four ints directly from int32 varints. When
	/// the data comes from that Write, field 4 is present only if the sender's supportUserId was
	/// non-zero.
	/// </summary>
	private static global::App.Models.BeginBattleParameter Read(global::App.Models.BeginBattleParameter instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BeginBattleParameter();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.chapterId = source.ReadInt32();
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BeginBattleParameter();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.questId = source.ReadInt32();
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BeginBattleParameter();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.slotNumber = source.ReadInt32();
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BeginBattleParameter();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.supportUserId = source.ReadInt32();
				break;
			}
			default:
			{
				if (instance == null)
				{
					instance = new global::App.Models.BeginBattleParameter();
					global::ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
				break;
			}
			}
		}
		if (instance == null)
		{
			instance = new global::App.Models.BeginBattleParameter();
			global::ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes fields 1 to 6 in order. progressId, the seed, continueCount and difficulty are always
	/// written, while party and battle are written only when they are non-null.
	/// </summary>
	private static void Write(global::App.Models.BeginBattleResult instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.BeginBattleResult))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BeginBattleResult), instance.GetType());
		uint progressId = instance.progressId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		// progressId is unsigned and written as a plain varint, so values above int.MaxValue still
		// encode without sign extension.
		global::ProtoBuf.ProtoWriter.WriteUInt32(progressId, dest);
		global::App.Models.BattleParty party = instance.party;
		if (party != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)party, dest);
			global::ProtoSerializer.Write(party, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		global::App.Models.Battle battle = instance.battle;
		if (battle != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			// battle is framed like party, as its own length-delimited block closed by its own
			// token.
			global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)battle, dest);
			global::ProtoSerializer.Write(battle, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
		}
		ulong battleSeed = instance.battleSeed;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
		// The 64-bit seed is written as an unsigned varint, so a large seed takes up to ten bytes
		// and keeps all 64 bits.
		global::ProtoBuf.ProtoWriter.WriteUInt64(battleSeed, dest);
		int continueCount = instance.continueCount;
		// SignedVariant selects zigzag encoding for continueCount: 0 stays 0, -1 becomes 1 and 1
		// becomes 2, so small negative counts stay at one byte. The reading side must also treat
		// field 5 as zigzag, or the value will be misread.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.SignedVariant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(continueCount, dest);
		global::App.Models.BeginBattleResult.Difficulty difficulty = instance.difficulty;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
		// Difficulty is mapped explicitly to wire values: Easy is 0, Normal is 1 and Hard is 2.
		// Any other enum value throws here, even after the field header has already gone out.
		switch (difficulty)
		{
		case global::App.Models.BeginBattleResult.Difficulty.Easy:
			global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			break;
		case global::App.Models.BeginBattleResult.Difficulty.Normal:
			global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
			break;
		case global::App.Models.BeginBattleResult.Difficulty.Hard:
			global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
			break;
		default:
			global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)difficulty);
			break;
		}
		// Extension data goes last, after all six known fields, matching the other Write methods
		// in this file.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
	}
}
