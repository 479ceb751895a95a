/*
 * Reads and writes several App.Models types in the protobuf wire format as part of a TypeModel
 * subclass, with one static Write and one static Read overload per type, except BoughtContent,
 * which has only its Read here. Write methods reject subclasses, emit the known fields under fixed
 * field numbers, then append any unknown fields stored on the object. Read methods loop over field
 * headers until none remain, switch on the number, and store unrecognized numbers as the object's
 * extension data. Nested messages recurse through the matching overload between StartSubItem and
 * EndSubItem, so field numbers and wire types in each Write/Read pair must stay in step.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Merges the fields of the current message into value, or into a new BoughtContent if value is
	/// null. The instance is created on the first field seen, or after the loop when the message
	/// has no fields, so the returned object is never null.
	/// </summary>
	private static App.Models.BoughtContent Read(App.Models.BoughtContent value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns the next field number, or zero or less at the end of the current
		// message or sub-item, and that ends the loop.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				// Every case repeats this creation because any field may arrive first. NoteObject
				// registers the new instance with the reader right after it is constructed.
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				// Field 1 is a varint boolean, where 0 reads as false and any other value as true.
				// A repeated field 1 simply overwrites, so the last one wins.
				bool val = source.ReadBoolean();
				value.isNewlyAcquired = val;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				// The current currency is passed in so incoming fields merge into it rather than
				// replacing it. When it is null, the result is whatever the CurrencyMaster
				// overload returns.
				App.Models.CurrencyMaster object2 = value.currency;
				// StartSubItem bounds the reader to this length-delimited sub-message, and
				// EndSubItem must follow with the same token so the outer loop resumes right after
				// it.
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj3 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				// The member is replaced only when the nested read yields a non-null
				// CurrencyMaster. Otherwise the previous value stays.
				App.Models.CurrencyMaster val3 = obj3 as App.Models.CurrencyMaster;
				if (val3 != null)
				{
					value.currency = val3;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				// Fields 3 to 7 follow the same merge pattern as field 2, each one calling the
				// Read overload for its own model type.
				App.Models.Equipment object2 = value.havingEquipment;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj6 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.Equipment val6 = obj6 as App.Models.Equipment;
				if (val6 != null)
				{
					value.havingEquipment = val6;
				}
				break;
			}
			case 4:
			{
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				App.Models.ListableHavingItem object2 = value.havingItem;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj9 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.ListableHavingItem val9 = obj9 as App.Models.ListableHavingItem;
				if (val9 != null)
				{
					value.havingItem = val9;
				}
				break;
			}
			case 5:
			{
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				App.Models.ListableUnit object2 = value.havingUnit;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj12 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.ListableUnit val12 = obj12 as App.Models.ListableUnit;
				if (val12 != null)
				{
					value.havingUnit = val12;
				}
				break;
			}
			case 6:
			{
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				App.Models.NewCharacter object2 = value.newCharacter;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj15 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.NewCharacter val15 = obj15 as App.Models.NewCharacter;
				if (val15 != null)
				{
					value.newCharacter = val15;
				}
				break;
			}
			case 7:
			{
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				App.Models.NewEpisode object2 = value.newEpisode;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj18 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.NewEpisode val18 = obj18 as App.Models.NewEpisode;
				if (val18 != null)
				{
					value.newEpisode = val18;
				}
				break;
			}
			default:
				// Unknown field numbers are not dropped. The raw field is kept on the object, so a
				// later Write can emit it again.
				if (value == null)
				{
					value = new App.Models.BoughtContent();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		// An input with no field headers at all still yields a fresh default instance instead of
		// null.
		if (value == null)
		{
			value = new App.Models.BoughtContent();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes bp, maxBp and recoverSeconds as fields 1 to 3, in that order, each as an unsigned
	/// varint. Zero values are written too, since nothing checks for defaults. For example, bp =
	/// 300 gives header byte 0x08, which is (1 &lt;&lt; 3) | 0, followed by 0xAC 0x02.
	/// </summary>
	private static void Write(App.Models.BP value, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted. A subclass instance goes to ThrowUnexpectedSubtype
		// instead of being written without its extra members.
		if (((object)value).GetType() != typeof(App.Models.BP))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BP), ((object)value).GetType());
		}
		uint bp = value.bp;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(bp, dest);
		uint maxBp = value.maxBp;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(maxBp, dest);
		uint recoverSeconds = value.recoverSeconds;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(recoverSeconds, dest);
		// Unknown fields captured by an earlier Read are written after the known ones, so a
		// read-then-write round trip keeps them.
		ProtoWriter.AppendExtensionData(value, dest);
	}

	/// <summary>
	/// Mirrors the BP Write, with field numbers 1 to 3 mapping to the same three members. When
	/// value is passed in, members absent from the input keep their current values.
	/// </summary>
	private static App.Models.BP Read(App.Models.BP value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BP();
					ProtoReader.NoteObject(value, source);
				}
				uint bp = source.ReadUInt32();
				value.bp = bp;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.BP();
					ProtoReader.NoteObject(value, source);
				}
				uint maxBp = source.ReadUInt32();
				value.maxBp = maxBp;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new App.Models.BP();
					ProtoReader.NoteObject(value, source);
				}
				uint recoverSeconds = source.ReadUInt32();
				value.recoverSeconds = recoverSeconds;
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BP();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BP();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// The type string is left out entirely when null rather than written as empty. A reader then
	/// sees no field 1 and leaves the member as it was.
	/// </summary>
	private static void Write(App.Models.BPRecoverParameter value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BPRecoverParameter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BPRecoverParameter), ((object)value).GetType());
		}
		string type = value.type;
		if (type != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(type, dest);
		}
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.BPRecoverParameter Read(App.Models.BPRecoverParameter value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BPRecoverParameter();
					ProtoReader.NoteObject(value, source);
				}
				// A null from ReadString does not overwrite the current type, so only a present
				// value replaces it.
				string type = source.ReadString();
				if (type != null)
				{
					value.type = type;
				}
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BPRecoverParameter();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BPRecoverParameter();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.BreakLimitCharacterParameter value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BreakLimitCharacterParameter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BreakLimitCharacterParameter), ((object)value).GetType());
		}
		// Written with WriteInt32 as a varint. Under protobuf rules a negative ID takes ten bytes
		// on the wire, while 0 to 127 take one.
		int materialHavingChatacterID = value.materialHavingChatacterID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt32(materialHavingChatacterID, dest);
		ProtoWriter.AppendExtensionData(value, dest);
	}

	/// <summary>
	/// Reads field 1 back with ReadInt32, matching the Write above. Any other number is stored as
	/// extension data.
	/// </summary>
	private static App.Models.BreakLimitCharacterParameter Read(App.Models.BreakLimitCharacterParameter value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitCharacterParameter();
					ProtoReader.NoteObject(value, source);
				}
				int materialHavingChatacterID = source.ReadInt32();
				value.materialHavingChatacterID = materialHavingChatacterID;
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BreakLimitCharacterParameter();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BreakLimitCharacterParameter();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.BreakLimitCharacterResult value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BreakLimitCharacterResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BreakLimitCharacterResult), ((object)value).GetType());
		}
		// The character is written as a length-delimited field 1 (header byte 0x0A), and only when
		// it is non-null. The Unit overload writes its body between StartSubItem and EndSubItem,
		// which frame its length.
		App.Models.Unit character = value.character;
		if (character != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(character, dest);
			Write(character, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.BreakLimitCharacterResult Read(App.Models.BreakLimitCharacterResult value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitCharacterResult();
					ProtoReader.NoteObject(value, source);
				}
				// The existing character is handed to the Unit overload so fields merge into it,
				// and the member changes only when the result is a non-null Unit.
				App.Models.Unit object2 = value.character;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj4 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.Unit val2 = obj4 as App.Models.Unit;
				if (val2 != null)
				{
					value.character = val2;
				}
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BreakLimitCharacterResult();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BreakLimitCharacterResult();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.BreakLimitGold value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BreakLimitGold))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BreakLimitGold), ((object)value).GetType());
		}
		// Writes grade and consumeAmount as fields 1 and 2, both always, even when zero.
		uint grade = value.grade;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(grade, dest);
		uint consumeAmount = value.consumeAmount;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(consumeAmount, dest);
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.BreakLimitGold Read(App.Models.BreakLimitGold value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitGold();
					ProtoReader.NoteObject(value, source);
				}
				// A uint read here accepts only what ReadUInt32 can represent, which matches the
				// WriteUInt32 on the writing side.
				uint grade = source.ReadUInt32();
				value.grade = grade;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitGold();
					ProtoReader.NoteObject(value, source);
				}
				uint consumeAmount = source.ReadUInt32();
				value.consumeAmount = consumeAmount;
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BreakLimitGold();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BreakLimitGold();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.BreakLimitItem value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BreakLimitItem))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BreakLimitItem), ((object)value).GetType());
		}
		// Writes itemID and consumeCount always, and resourceID as field 3 only when it is
		// non-null.
		uint itemID = value.itemID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(itemID, dest);
		uint consumeCount = value.consumeCount;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(consumeCount, dest);
		string resourceID = value.resourceID;
		if (resourceID != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(resourceID, dest);
		}
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.BreakLimitItem Read(App.Models.BreakLimitItem value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItem();
					ProtoReader.NoteObject(value, source);
				}
				uint itemID = source.ReadUInt32();
				value.itemID = itemID;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItem();
					ProtoReader.NoteObject(value, source);
				}
				uint consumeCount = source.ReadUInt32();
				value.consumeCount = consumeCount;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItem();
					ProtoReader.NoteObject(value, source);
				}
				// As in the other string fields, a null result leaves resourceID untouched.
				string resourceID = source.ReadString();
				if (resourceID != null)
				{
					value.resourceID = resourceID;
				}
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BreakLimitItem();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BreakLimitItem();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.BreakLimitItems value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BreakLimitItems))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BreakLimitItems), ((object)value).GetType());
		}
		// Fields go out in the order 1, 2, 3, 10. Each list element becomes its own
		// length-delimited field-3 entry, so three items yield three field-3 headers, and a null
		// or empty list yields none.
		string mana = value.mana;
		if (mana != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(mana, dest);
		}
		uint grade = value.grade;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(grade, dest);
		System.Collections.Generic.List<App.Models.BreakLimitItem> items = value.items;
		if (items != null)
		{
			System.Collections.Generic.List<App.Models.BreakLimitItem> enumerator = items;
			foreach (App.Models.BreakLimitItem current in enumerator)
			{
				// Each element is framed separately by StartSubItem and EndSubItem, so the
				// BreakLimitItem overload writes only that element's fields inside the frame.
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		uint valuation = value.valuation;
		// Field 10 as a varint has header (10 << 3) | 0 = 80, or 0x50, still a single byte because
		// the number is below 16.
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(valuation, dest);
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.BreakLimitItems Read(App.Models.BreakLimitItems value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItems();
					ProtoReader.NoteObject(value, source);
				}
				string mana = source.ReadString();
				if (mana != null)
				{
					value.mana = mana;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItems();
					ProtoReader.NoteObject(value, source);
				}
				uint grade = source.ReadUInt32();
				value.grade = grade;
				break;
			}
			case 3:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItems();
					ProtoReader.NoteObject(value, source);
				}
				// Each element is read starting from null, so every element becomes a new
				// BreakLimitItem and is never merged into an existing entry.
				System.Collections.Generic.List<App.Models.BreakLimitItem> items = value.items;
				if (items == null)
				{
					items = new System.Collections.Generic.List<App.Models.BreakLimitItem>();
				}
				// The field number is saved so that TryReadFieldHeader keeps reading only while
				// the next header repeats it. Three consecutive field-3 entries are read in one
				// pass through this case, and a field-3 entry appearing after some other field
				// enters the case again.
				int fieldNumber4 = source.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					App.Models.BreakLimitItem item = Read((App.Models.BreakLimitItem)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
					items.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber4));
				break;
			}
			// Field 10 must match the number used in Write. Numbers 4 to 9 fall to the default
			// case and are kept as extension data.
			case 10:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitItems();
					ProtoReader.NoteObject(value, source);
				}
				uint valuation = source.ReadUInt32();
				value.valuation = valuation;
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BreakLimitItems();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BreakLimitItems();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Writes every gold as a field-1 entry and every BreakLimitItems as a field-2 entry, each in
	/// its own length-delimited sub-message. The inner Write calls recurse into the overloads
	/// above, so a BreakLimitItems nests its own field-3 item entries one level deeper.
	/// </summary>
	private static void Write(App.Models.BreakLimitMaterials value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.BreakLimitMaterials))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.BreakLimitMaterials), ((object)value).GetType());
		}
		System.Collections.Generic.List<App.Models.BreakLimitGold> golds = value.golds;
		if (golds != null)
		{
			System.Collections.Generic.List<App.Models.BreakLimitGold> enumerator = golds;
			foreach (App.Models.BreakLimitGold current in enumerator)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		System.Collections.Generic.List<App.Models.BreakLimitItems> items = value.items;
		if (items != null)
		{
			System.Collections.Generic.List<App.Models.BreakLimitItems> enumerator2 = items;
			foreach (App.Models.BreakLimitItems current2 in enumerator2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(current2, dest);
				Write(current2, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.BreakLimitMaterials Read(App.Models.BreakLimitMaterials value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitMaterials();
					ProtoReader.NoteObject(value, source);
				}
				// Consecutive field-1 entries are read as BreakLimitGold, each from a null start,
				// so a new object is made per element.
				System.Collections.Generic.List<App.Models.BreakLimitGold> golds = value.golds;
				if (golds == null)
				{
					golds = new System.Collections.Generic.List<App.Models.BreakLimitGold>();
				}
				// Same run-reading as for BreakLimitItems: the loop continues only while the next
				// header is field 1 again.
				int fieldNumber3 = source.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					App.Models.BreakLimitGold gold = Read((App.Models.BreakLimitGold)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					golds.Add(gold);
				}
				while (source.TryReadFieldHeader(fieldNumber3));
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.BreakLimitMaterials();
					ProtoReader.NoteObject(value, source);
				}
				// Field 2 entries go through the BreakLimitItems Read, which itself loops over
				// that element's field-3 items inside the bounds set by StartSubItem.
				System.Collections.Generic.List<App.Models.BreakLimitItems> items = value.items;
				if (items == null)
				{
					items = new System.Collections.Generic.List<App.Models.BreakLimitItems>();
				}
				int fieldNumber4 = source.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					App.Models.BreakLimitItems item = Read((App.Models.BreakLimitItems)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					items.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber4));
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.BreakLimitMaterials();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.BreakLimitMaterials();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.ChallengeLimit value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.ChallengeLimit))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ChallengeLimit), ((object)value).GetType());
		}
		// Writes currentCount and maxCount as fields 1 and 2, both as unsigned varints, even when
		// zero.
		uint currentCount = value.currentCount;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(currentCount, dest);
		uint maxCount = value.maxCount;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(maxCount, dest);
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.ChallengeLimit Read(App.Models.ChallengeLimit value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.ChallengeLimit();
					ProtoReader.NoteObject(value, source);
				}
				// Each count is stored as read, with no comparison between the two.
				uint currentCount = source.ReadUInt32();
				value.currentCount = currentCount;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.ChallengeLimit();
					ProtoReader.NoteObject(value, source);
				}
				uint maxCount = source.ReadUInt32();
				value.maxCount = maxCount;
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.ChallengeLimit();
					ProtoReader.NoteObject(value, source);
				}
				source.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			value = new App.Models.ChallengeLimit();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	private static void Write(App.Models.ChangeGuildResult value, global::ProtoBuf.ProtoWriter dest)
	{
		if (((object)value).GetType() != typeof(App.Models.ChangeGuildResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ChangeGuildResult), ((object)value).GetType());
		}
		// isSuccess is always written as field 1, with true encoded as varint 1 and false as 0.
		bool isSuccess = value.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(isSuccess, dest);
		App.Models.Error error = value.error;
		// The error is written as a length-delimited field 2 only when it is non-null, through the
		// Error overload. An absent field 2 leaves error unchanged on read.
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(error, dest);
			Write(error, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		ProtoWriter.AppendExtensionData(value, dest);
	}

	private static App.Models.ChangeGuildResult Read(App.Models.ChangeGuildResult value, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					value = new App.Models.ChangeGuildResult();
					ProtoReader.NoteObject(value, source);
				}
				bool isSuccess = source.ReadBoolean();
				value.isSuccess = isSuccess;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					value = new App.Models.ChangeGuildResult();
					ProtoReader.NoteObject(value, source);
				}
				// The current error is passed in so its fields merge. The member is replaced only
				// when the nested read returns a non-null Error.
				App.Models.Error object2 = value.error;
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				object obj3 = Read(object2, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
				App.Models.Error val2 = obj3 as App.Models.Error;
				if (val2 != null)
				{
					value.error = val2;
				}
				break;
			}
			default:
				if (value == null)
				{
					value = new App.Models.ChangeGuildResult();
					ProtoReader.NoteObject(value, source);
				}
				// Unknown fields of ChangeGuildResult are kept here and appended again by its
				// Write.
				source.AppendExtensionData(value);
				break;
			}
		}
		// An empty ChangeGuildResult message still returns a new instance with isSuccess false and
		// error unset.
		if (value == null)
		{
			value = new App.Models.ChangeGuildResult();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}
}
