/*
 * Converts Wave and Word model objects to and from the protobuf wire format by hand, field by
 * field, and maps types to numeric keys. Each Write emits fields in ascending field-number order,
 * skips nulls and some zero values, and then appends any unknown fields kept from an earlier read.
 * Each Read loops over field headers until the message ends. It creates the target object lazily
 * on the first field, registers it with the reader, and returns a fresh object even for empty
 * input. Wave hands its nested party to the BattleParty overloads of Write and Read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : TypeModel
{
	private static void Write(App.Models.Wave obj, ProtoWriter dest)
	{
		// The type must match exactly, so a subclass is rejected rather than written with only the
		// fields listed here.
		if (((object)obj).GetType() != typeof(App.Models.Wave))
		{
			ThrowUnexpectedSubtype(typeof(App.Models.Wave), ((object)obj).GetType());
		}
		// step, isBoss and battleScenarioID are always written, even when zero or false; for
		// example, step 0 becomes the header byte 0x08 (field 1 shifted left by 3, wire type 0)
		// followed by a single 0x00 byte.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt32(obj.step, dest);
		App.Models.BattleParty party = obj.party;
		// A null party writes nothing for field 2, so a reader keeps whatever party its object
		// already holds.
		if (party != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			// The token brackets the nested message so it can be length-prefixed; EndSubItem must
			// receive this same token after the nested Write returns.
			SubItemToken token = ProtoWriter.StartSubItem(party, dest);
			Write(party, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(obj.isBoss, dest);
		if (obj.background != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(obj.background, dest);
		}
		if (obj.bgmID != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(obj.bgmID, dest);
		}
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(obj.battleScenarioID, dest);
		// Unknown fields captured by an earlier Read are written back here, so they survive a
		// read-then-write round trip.
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// A null obj means a new Wave is built; a non-null obj has the incoming fields merged into it.
	/// </summary>
	private static App.Models.Wave Read(App.Models.Wave obj, ProtoReader source)
	{
		int num;
		// ReadFieldHeader yields zero at the end of the message or sub-item, which ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					// NoteObject registers the instance with the reader as soon as it exists,
					// before any of its fields are filled.
					ProtoReader.NoteObject(created, source);
				}
				int step = source.ReadInt32();
				obj.step = step;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					ProtoReader.NoteObject(created, source);
				}
				// Passing the current party lets the nested Read merge into it; a null result
				// leaves the old party in place.
				App.Models.BattleParty existingParty = obj.party;
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.BattleParty party = Read(existingParty, source);
				ProtoReader.EndSubItem(token, source);
				if (party != null)
				{
					obj.party = party;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					ProtoReader.NoteObject(created, source);
				}
				bool isBoss = source.ReadBoolean();
				obj.isBoss = isBoss;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					ProtoReader.NoteObject(created, source);
				}
				string background = source.ReadString();
				// A null string leaves the field's previous value unchanged instead of clearing
				// it.
				if (background != null)
				{
					obj.background = background;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					ProtoReader.NoteObject(created, source);
				}
				string bgmID = source.ReadString();
				if (bgmID != null)
				{
					obj.bgmID = bgmID;
				}
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					ProtoReader.NoteObject(created, source);
				}
				uint battleScenarioID = source.ReadUInt32();
				obj.battleScenarioID = battleScenarioID;
				break;
			}
			default:
			{
				if (obj == null)
				{
					App.Models.Wave created = (obj = new App.Models.Wave());
					ProtoReader.NoteObject(created, source);
				}
				// Unrecognised field numbers are stored on the object rather than dropped, which
				// is what lets Write emit them again.
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		// A message with no fields never enters a case, so the object is created here to keep the
		// result non-null.
		if (obj == null)
		{
			App.Models.Wave created = (obj = new App.Models.Wave());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	private static void Write(App.Models.Word obj, ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(App.Models.Word))
		{
			ThrowUnexpectedSubtype(typeof(App.Models.Word), ((object)obj).GetType());
		}
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(obj.ID, dest);
		if (obj.name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(obj.name, dest);
		}
		if (obj.yomi != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(obj.yomi, dest);
		}
		if (obj.description != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(obj.description, dest);
		}
		// releasedByScenarioID and seenAt are left out when zero, while releasedAt is always
		// written; a reader that never sees field 5 keeps the value its object already had.
		if (obj.releasedByScenarioID != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(obj.releasedByScenarioID, dest);
		}
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(obj.releasedAt, dest);
		if (obj.seenAt != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(obj.seenAt, dest);
		}
		// imageResourceID is skipped both when it is null and when it is empty.
		if (obj.imageResourceID != null && obj.imageResourceID != "")
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(obj.imageResourceID, dest);
		}
		if (obj.voiceResourceIDs != null)
		{
			List<string> voiceResourceIDs = obj.voiceResourceIDs;
			// Each entry gets its own field-9 header, which is the unpacked repeated layout; an
			// empty list writes nothing.
			foreach (string item in voiceResourceIDs)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}

	private static App.Models.Word Read(App.Models.Word obj, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				uint id = source.ReadUInt32();
				obj.ID = id;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				string name = source.ReadString();
				if (name != null)
				{
					obj.name = name;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				string yomi = source.ReadString();
				if (yomi != null)
				{
					obj.yomi = yomi;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				string description = source.ReadString();
				if (description != null)
				{
					obj.description = description;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				uint releasedByScenarioID = source.ReadUInt32();
				obj.releasedByScenarioID = releasedByScenarioID;
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				uint releasedAt = source.ReadUInt32();
				obj.releasedAt = releasedAt;
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				uint seenAt = source.ReadUInt32();
				obj.seenAt = seenAt;
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				string imageResourceID = source.ReadString();
				if (imageResourceID != null)
				{
					obj.imageResourceID = imageResourceID;
				}
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				// The field number is saved so the loop keeps taking entries while the next header
				// repeats it; for example, three field-9 entries in a row are all read in one pass
				// through this case.
				int fieldNumber = source.FieldNumber;
				List<string> list = obj.voiceResourceIDs ?? new List<string>();
				do
				{
					list.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				break;
			}
			default:
			{
				if (obj == null)
				{
					App.Models.Word created = (obj = new App.Models.Word());
					ProtoReader.NoteObject(created, source);
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			App.Models.Word created = (obj = new App.Models.Word());
			ProtoReader.NoteObject(created, source);
		}
		return obj;
	}

	/// <summary>
	/// Returns the key registered for the type in knownTypes, or -1 when the type is not
	/// registered.
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		int value;
		if (knownTypes.TryGetValue(type, out value))
		{
			return value;
		}
		return -1;
	}
}
