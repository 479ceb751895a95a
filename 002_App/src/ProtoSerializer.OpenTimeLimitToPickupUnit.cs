/*
 * Converts several app model types between objects and the protobuf wire format, using
 * protobuf-net's ProtoReader and ProtoWriter by hand. Each Read loops over field headers until its
 * message ends and dispatches on the field number. It creates the target object lazily, on the
 * first field or at the end, and registers it with the reader. Each Write emits fields in
 * ascending number and wraps nested messages in StartSubItem/EndSubItem around the Read or Write
 * overload for that nested type. Every reader must agree with its writer on field number and wire
 * type. Unknown fields are kept as extension data and written back after the known ones.
 */
using System;
using App.Models;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Fills a Party from fields 1 to 3 (id, gameUserId, slotNumber as Int32), 4 (versusType
	/// string) and 5 (nested Formation). A passed-in instance is updated in place. For example, a
	/// message holding only field 3 with value 2 yields a new Party whose slotNumber is 2, with
	/// every other member as the constructor left it.
	/// </summary>
	private static Party Read(Party obj, ProtoReader reader)
	{
		// ReadFieldHeader returns 0 at the end of the current message, so inside a nested call the
		// loop stops at the sub-item boundary set by the caller's StartSubItem.
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				// Creation waits for the first field so that a caller-supplied instance is reused;
				// NoteObject records the new instance with the reader before any of its members
				// are set.
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new Party(), reader);
				}
				int value = reader.ReadInt32();
				// A repeated field 1 simply overwrites, so the last occurrence wins.
				obj.id = value;
			}
			else if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new Party(), reader);
				}
				int value2 = reader.ReadInt32();
				obj.gameUserId = value2;
			}
			else if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new Party(), reader);
				}
				int value3 = reader.ReadInt32();
				obj.slotNumber = value3;
			}
			else if (4 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new Party(), reader);
				}
				string text = reader.ReadString();
				// A null result never clears an existing versusType; only a non-null string is
				// assigned.
				if (text != null)
				{
					obj.versusType = text;
				}
			}
			else if (5 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new Party(), reader);
				}
				// The token marks the end of the length-delimited Formation, and EndSubItem must
				// be paired with it so the outer loop resumes right after the sub-message.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// The current formation is handed to the nested reader as its target, and the
				// field is only replaced when a non-null object comes back.
				Formation formation = Read(obj.formation, reader);
				ProtoReader.EndSubItem(token, reader);
				if (formation != null)
				{
					obj.formation = formation;
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new Party(), reader);
				}
				// Any unrecognised field number is stored on obj as extension data; the Write
				// overloads append it after their known fields, so it survives a read/write round
				// trip.
				reader.AppendExtensionData(obj);
			}
		}
		// A message with no fields at all still produces an instance, so this method never returns
		// null.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new Party(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Fills an OpenTimeLimit from an open flag, two UInt32 second counts, a KeyType enum in field
	/// 4 and an Int32 eventID in field 5.
	/// </summary>
	private static OpenTimeLimit Read(OpenTimeLimit obj, ProtoReader reader)
	{
		// Declared outside the loop, but every field 4 assigns it in the switch before it is
		// copied to openKey.
		OpenTimeLimit.KeyType keyType = default(OpenTimeLimit.KeyType);
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
				}
				bool flag = reader.ReadBoolean();
				obj.isOpen = flag;
			}
			else if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
				}
				uint num = reader.ReadUInt32();
				obj.endRemainSeconds = num;
			}
			else if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
				}
				uint num2 = reader.ReadUInt32();
				obj.nextStartRemainSeconds = num2;
			}
			else if (4 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
				}
				int num3 = reader.ReadInt32();
				// The wire number maps to the enum in the same way as Write(KeyType): for example,
				// wire value 2 becomes Extra and 3 becomes EventLimitedQuest.
				switch (num3)
				{
				case 0:
					keyType = OpenTimeLimit.KeyType.None;
					break;
				case 1:
					keyType = OpenTimeLimit.KeyType.Normal;
					break;
				case 2:
					keyType = OpenTimeLimit.KeyType.Extra;
					break;
				case 3:
					keyType = OpenTimeLimit.KeyType.EventLimitedQuest;
					break;
				default:
					// Any other wire value, such as 4 or -1, is reported through the reader's enum
					// exception instead of being cast to KeyType.
					reader.ThrowEnumException(typeof(OpenTimeLimit.KeyType), num3);
					break;
				}
				obj.openKey = keyType;
			}
			else if (5 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
				}
				int eventID = reader.ReadInt32();
				obj.eventID = eventID;
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
				}
				reader.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new OpenTimeLimit(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Fills a PartyUpdateParameter from six Int32 unit ids in fields 1 to 6 and a float totalPower
	/// in field 7. Fields that the writer skipped because they were zero keep the values of the
	/// target.
	/// </summary>
	private static PartyUpdateParameter Read(PartyUpdateParameter obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				int num = reader.ReadInt32();
				obj.readerUnitUserUnitId = num;
			}
			else if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				int num2 = reader.ReadInt32();
				obj.mainUnit1UserUnitId = num2;
			}
			else if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				int num3 = reader.ReadInt32();
				obj.mainUnit2UserUnitId = num3;
			}
			else if (4 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				int num4 = reader.ReadInt32();
				obj.mainUnit3UserUnitId = num4;
			}
			else if (5 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				int num5 = reader.ReadInt32();
				obj.mainUnit4UserUnitId = num5;
			}
			else if (6 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				int num6 = reader.ReadInt32();
				obj.subUnitUserUnitId = num6;
			}
			else if (7 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				// ReadSingle matches the Fixed32 wire type that Write(PartyUpdateParameter) uses
				// for field 7; the Int32 fields are varints.
				float num7 = reader.ReadSingle();
				obj.totalPower = num7;
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
				}
				reader.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new PartyUpdateParameter(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Fills a PersonGroupMaster from two UInt32 ids and two optional strings, name and yomi.
	/// </summary>
	private static PersonGroupMaster Read(PersonGroupMaster obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PersonGroupMaster(), reader);
				}
				uint id = reader.ReadUInt32();
				obj.ID = id;
			}
			else if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PersonGroupMaster(), reader);
				}
				uint worldID = reader.ReadUInt32();
				obj.worldID = worldID;
			}
			else if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PersonGroupMaster(), reader);
				}
				// A null name leaves the existing value untouched, matching the writer, which
				// omits null strings.
				string text = reader.ReadString();
				if (text != null)
				{
					obj.name = text;
				}
			}
			else if (4 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PersonGroupMaster(), reader);
				}
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					obj.yomi = text2;
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PersonGroupMaster(), reader);
				}
				reader.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new PersonGroupMaster(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Fills a PickupEquipment from its id, three nested Effect messages (main, sub, random), a
	/// nested EquipmentMaster and the isPickup flag. Each known branch ends in continue, so only
	/// unmatched field numbers reach the extension-data branch at the bottom of the loop.
	/// </summary>
	private static PickupEquipment Read(PickupEquipment obj, ProtoReader reader)
	{
		// One token serves every branch because each StartSubItem is closed by its EndSubItem
		// before the next header is read.
		SubItemToken token;
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
				}
				uint id = reader.ReadUInt32();
				obj.id = id;
				continue;
			}
			if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
				}
				token = ProtoReader.StartSubItem(reader);
				// The existing main effect is the target for the nested read, and it is replaced
				// only if the result is non-null; sub and random follow the same pattern.
				Effect main = Read(obj.main, reader);
				ProtoReader.EndSubItem(token, reader);
				if (main != null)
				{
					obj.main = main;
				}
				continue;
			}
			if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
				}
				token = ProtoReader.StartSubItem(reader);
				Effect sub = Read(obj.sub, reader);
				ProtoReader.EndSubItem(token, reader);
				if (sub != null)
				{
					obj.sub = sub;
				}
				continue;
			}
			if (4 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
				}
				token = ProtoReader.StartSubItem(reader);
				Effect random = Read(obj.random, reader);
				ProtoReader.EndSubItem(token, reader);
				if (random != null)
				{
					obj.random = random;
				}
				continue;
			}
			if (5 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
				}
				token = ProtoReader.StartSubItem(reader);
				EquipmentMaster equipment = Read(obj.equipment, reader);
				ProtoReader.EndSubItem(token, reader);
				if (equipment != null)
				{
					obj.equipment = equipment;
				}
				continue;
			}
			if (6 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
				}
				bool isPickup = reader.ReadBoolean();
				obj.isPickup = isPickup;
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
			}
			reader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new PickupEquipment(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Fills a PickupEquipmentGroup from its id, a nested EquipmentGroupMaster and the isPickup
	/// flag.
	/// </summary>
	private static PickupEquipmentGroup Read(PickupEquipmentGroup obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipmentGroup(), reader);
				}
				uint id = reader.ReadUInt32();
				obj.id = id;
			}
			else if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipmentGroup(), reader);
				}
				SubItemToken token = ProtoReader.StartSubItem(reader);
				EquipmentGroupMaster equipmentGroup = Read(obj.equipmentGroup, reader);
				ProtoReader.EndSubItem(token, reader);
				if (equipmentGroup != null)
				{
					obj.equipmentGroup = equipmentGroup;
				}
			}
			else if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipmentGroup(), reader);
				}
				bool isPickup = reader.ReadBoolean();
				obj.isPickup = isPickup;
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupEquipmentGroup(), reader);
				}
				reader.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new PickupEquipmentGroup(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Fills a PickupUnit from its id, a nested ListableCharacter, a nested ListableCharacterStatus
	/// and the isPickup flag.
	/// </summary>
	private static PickupUnit Read(PickupUnit obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			if (1 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupUnit(), reader);
				}
				uint id = reader.ReadUInt32();
				obj.id = id;
			}
			else if (2 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupUnit(), reader);
				}
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ListableCharacter character = Read(obj.character, reader);
				ProtoReader.EndSubItem(token, reader);
				if (character != null)
				{
					obj.character = character;
				}
			}
			else if (3 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupUnit(), reader);
				}
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				ListableCharacterStatus status = Read(obj.status, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (status != null)
				{
					obj.status = status;
				}
			}
			else if (4 == reader.FieldNumber)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupUnit(), reader);
				}
				bool isPickup = reader.ReadBoolean();
				obj.isPickup = isPickup;
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new PickupUnit(), reader);
				}
				reader.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new PickupUnit(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes PickupEquipment in field order 1 to 6. id and isPickup are always written, even when
	/// they are 0 or false, while each nested message is written only when it is non-null.
	/// </summary>
	private static void Write(PickupEquipment obj, ProtoWriter writer)
	{
		// Exact-type check: an instance of a subclass goes to ThrowUnexpectedSubtype rather than
		// being written with only this type's fields.
		if (obj.GetType() != typeof(PickupEquipment))
		{
			ThrowUnexpectedSubtype(typeof(PickupEquipment), obj.GetType());
		}
		uint id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		Effect main = obj.main;
		if (main != null)
		{
			// Nested messages need the length-delimited (String) wire type; StartSubItem opens the
			// length-prefixed block and EndSubItem closes it after the recursive Write.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(main, writer);
			Write(main, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Effect sub = obj.sub;
		if (sub != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(sub, writer);
			Write(sub, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		Effect random = obj.random;
		if (random != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(random, writer);
			Write(random, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
		EquipmentMaster equipment = obj.equipment;
		if (equipment != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token4 = ProtoWriter.StartSubItem(equipment, writer);
			Write(equipment, writer);
			ProtoWriter.EndSubItem(token4, writer);
		}
		bool isPickup = obj.isPickup;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isPickup, writer);
		// Extension data captured by the reader is emitted last, after all the known fields.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Writes Party in field order 1 to 5. The three Int32 fields are always written, while
	/// versusType and formation are omitted when null, so a reader then leaves those members as the
	/// target already had them.
	/// </summary>
	private static void Write(Party obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(Party))
		{
			ThrowUnexpectedSubtype(typeof(Party), obj.GetType());
		}
		int id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		int gameUserId = obj.gameUserId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(gameUserId, writer);
		int slotNumber = obj.slotNumber;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(slotNumber, writer);
		string versusType = obj.versusType;
		if (versusType != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(versusType, writer);
		}
		Formation formation = obj.formation;
		if (formation != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(formation, writer);
			Write(formation, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Writes PickupEquipmentGroup: id and isPickup are always written, and the group master only
	/// when it is present.
	/// </summary>
	private static void Write(PickupEquipmentGroup obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PickupEquipmentGroup))
		{
			ThrowUnexpectedSubtype(typeof(PickupEquipmentGroup), obj.GetType());
		}
		uint id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		EquipmentGroupMaster equipmentGroup = obj.equipmentGroup;
		if (equipmentGroup != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(equipmentGroup, writer);
			Write(equipmentGroup, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		bool isPickup = obj.isPickup;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isPickup, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Writes PickupUnit: id and isPickup are always written, and character and status only when
	/// non-null.
	/// </summary>
	private static void Write(PickupUnit obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PickupUnit))
		{
			ThrowUnexpectedSubtype(typeof(PickupUnit), obj.GetType());
		}
		uint id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		ListableCharacter character = obj.character;
		if (character != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(character, writer);
			Write(character, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ListableCharacterStatus status = obj.status;
		if (status != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(status, writer);
			Write(status, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		bool isPickup = obj.isPickup;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isPickup, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Only field 1 is always written; fields 2 to 7 are skipped when they are zero. For example,
	/// mainUnit3UserUnitId = 0 sends no field 4, and a reader then keeps whatever its target held.
	/// </summary>
	private static void Write(PartyUpdateParameter obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PartyUpdateParameter))
		{
			ThrowUnexpectedSubtype(typeof(PartyUpdateParameter), obj.GetType());
		}
		int readerUnitUserUnitId = obj.readerUnitUserUnitId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(readerUnitUserUnitId, writer);
		int mainUnit1UserUnitId = obj.mainUnit1UserUnitId;
		if (mainUnit1UserUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mainUnit1UserUnitId, writer);
		}
		int mainUnit2UserUnitId = obj.mainUnit2UserUnitId;
		if (mainUnit2UserUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mainUnit2UserUnitId, writer);
		}
		int mainUnit3UserUnitId = obj.mainUnit3UserUnitId;
		if (mainUnit3UserUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mainUnit3UserUnitId, writer);
		}
		int mainUnit4UserUnitId = obj.mainUnit4UserUnitId;
		if (mainUnit4UserUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(mainUnit4UserUnitId, writer);
		}
		int subUnitUserUnitId = obj.subUnitUserUnitId;
		if (subUnitUserUnitId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(subUnitUserUnitId, writer);
		}
		float totalPower = obj.totalPower;
		// Because -0f compares equal to 0f it is skipped too, while NaN compares unequal and is
		// written.
		if (totalPower != 0f)
		{
			// Fixed32 carries the four raw bytes of the float, which is why the reader uses
			// ReadSingle for this field.
			ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(totalPower, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Writes PersonGroupMaster: both UInt32 ids are always written, and name and yomi only when
	/// they are non-null.
	/// </summary>
	private static void Write(PersonGroupMaster obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(PersonGroupMaster))
		{
			ThrowUnexpectedSubtype(typeof(PersonGroupMaster), obj.GetType());
		}
		uint id = obj.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		uint worldID = obj.worldID;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(worldID, writer);
		string name = obj.name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		string yomi = obj.yomi;
		if (yomi != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(yomi, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Writes a KeyType on its own as field 1. The numbers must match the mapping in both readers:
	/// None 0, Normal 1, Extra 2, EventLimitedQuest 3. Any other enum value throws instead
	/// of writing.
	/// </summary>
	private static void Write(OpenTimeLimit.KeyType obj, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (obj)
		{
		case OpenTimeLimit.KeyType.None:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case OpenTimeLimit.KeyType.Normal:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case OpenTimeLimit.KeyType.Extra:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case OpenTimeLimit.KeyType.EventLimitedQuest:
			ProtoWriter.WriteInt32(3, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, obj);
			break;
		}
	}

	/// <summary>
	/// Reads a bare KeyType value with no field header; the caller must already have consumed the
	/// header that Write(KeyType) emits as field 1. The parameter x is never read and only selects
	/// this overload, and the result uses the same 0 to 3 mapping as the writer.
	/// </summary>
	private static OpenTimeLimit.KeyType Read(OpenTimeLimit.KeyType x, ProtoReader reader)
	{
		OpenTimeLimit.KeyType result = default(OpenTimeLimit.KeyType);
		int value = reader.ReadInt32();
		switch (value)
		{
		case 0:
			result = OpenTimeLimit.KeyType.None;
			break;
		case 1:
			result = OpenTimeLimit.KeyType.Normal;
			break;
		case 2:
			result = OpenTimeLimit.KeyType.Extra;
			break;
		case 3:
			result = OpenTimeLimit.KeyType.EventLimitedQuest;
			break;
		default:
			// Unmapped values, for example 5, go to the enum exception rather than producing a
			// default KeyType.
			reader.ThrowEnumException(typeof(OpenTimeLimit.KeyType), value);
			break;
		}
		return result;
	}
}
