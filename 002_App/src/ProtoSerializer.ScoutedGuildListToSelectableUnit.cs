/*
 * Reads and writes a set of guild, search and selection models in protocol-buffer wire format,
 * with one static Write and one static Read overload per type on top of ProtoWriter and
 * ProtoReader. Each Write emits numbered field headers with their wire types and hands nested
 * objects to the matching Write overload, placing them between StartSubItem and EndSubItem. It
 * finishes by appending any extension data the object carries. Each Read loops over field headers
 * until the reader reports none left, merging into the instance it was given or creating one on
 * the first field. Unknown fields are kept as extension data, and enum members are mapped to fixed
 * integers in both directions, so Write and Read must keep the same table.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes each list element as its own length-delimited field 1, so a list of three guilds
	/// produces three field-1 entries and no count. A null list and an empty list both produce no
	/// field 1 at all.
	/// </summary>
	private static void Write(global::App.Models.ScoutedGuildList @object, global::ProtoBuf.ProtoWriter writer)
	{
		// Only fields of this exact type are written, so an instance of a derived type is rejected
		// through ThrowUnexpectedSubtype instead of losing its extra data.
		if (((object)@object).GetType() != (object)typeof(global::App.Models.ScoutedGuildList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ScoutedGuildList), ((object)@object).GetType());
		global::System.Collections.Generic.List<global::App.Models.ScoutedGuild> scoutedGuild = @object.scoutedGuild;
		if (scoutedGuild != null)
		{
			// Walks the list with an explicit enumerator and disposes it in finally, as foreach
			// would. Changing the list during the walk makes MoveNext throw.
			global::System.Collections.Generic.List<global::App.Models.ScoutedGuild>.Enumerator enumerator = scoutedGuild.GetEnumerator();
			try
			{
				global::App.Models.ScoutedGuild value;
				while (enumerator.MoveNext())
				{
					value = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					// The token from StartSubItem must go to the matching EndSubItem, which closes
					// the nested message and gives it its length prefix. Nesting must stay
					// balanced, or the output stream is corrupted.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)value, writer);
					Write(value, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				global::System.IDisposable disposable = enumerator as global::System.IDisposable;
				if (disposable != null) disposable.Dispose();
			}
		}
		// Writes back the unknown fields that Read stored on this object, so data from a newer
		// schema survives a read-then-write round trip.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	/// <summary>
	/// value is either an instance to merge into or null. The loop ends when ReadFieldHeader
	/// returns 0 or less, which happens at the end of the stream or of the current sub-item.
	/// </summary>
	private static global::App.Models.ScoutedGuildList Read(global::App.Models.ScoutedGuildList value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
			case 1:
				// The object is created only when a field arrives and is registered with the
				// reader through NoteObject before any member is filled in.
				if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuildList(), reader);
				global::System.Collections.Generic.List<global::App.Models.ScoutedGuild> scoutedGuild = value.scoutedGuild;
				if (scoutedGuild == null) scoutedGuild = new global::System.Collections.Generic.List<global::App.Models.ScoutedGuild>();
				// Remembers the current field number so that TryReadFieldHeader can consume a run
				// of adjacent field-1 entries in one pass. A field 1 that comes back later
				// re-enters this case and adds to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::App.Models.ScoutedGuild> list = scoutedGuild;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null forces a fresh ScoutedGuild for every entry, so elements are
					// added and never merged into existing ones.
					global::App.Models.ScoutedGuild item = Read((global::App.Models.ScoutedGuild)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			default:
				// Unknown field numbers are stored on the object rather than skipped, and the
				// Write overload emits them again afterwards.
				if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuildList(), reader);
				reader.AppendExtensionData(value);
				break;
		}
		// A message with no fields at all still returns a new, non-null instance.
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuildList(), reader);
		return value;
	}
	/// <summary>
	/// isSuccess (1) and isInSameGuild (3) are written even when false. error (2) is written only
	/// when it is non-null, and guildName (4) and guildIconResourceId (5) only when they are
	/// non-empty.
	/// </summary>
	private static void Write(global::App.Models.ScoutGameUserResult @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.ScoutGameUserResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ScoutGameUserResult), ((object)@object).GetType());
		bool isSuccess = @object.isSuccess;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
		global::App.Models.Error error = @object.error;
		if (error != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)error, writer);
			Write(error, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		bool isInSameGuild = @object.isInSameGuild;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteBoolean(isInSameGuild, writer);
		string guildName = @object.guildName;
		// An empty string is treated like null and not written. A reader therefore cannot tell ""
		// from absent, and the field keeps whatever value the receiving instance already has.
		if (guildName != null && guildName != "")
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(guildName, writer);
		}
		string guildIconResourceId = @object.guildIconResourceId;
		if (guildIconResourceId != null && guildIconResourceId != "")
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(guildIconResourceId, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	/// <summary>
	/// Fields may arrive in any order. For scalar fields the last occurrence wins, because each
	/// case overwrites the member.
	/// </summary>
	private static global::App.Models.ScoutGameUserResult Read(global::App.Models.ScoutGameUserResult value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
					value.isSuccess = reader.ReadBoolean();
					break;
				case 2:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
					{
						global::App.Models.Error existing = value.error;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// The current error is passed in so that a repeated field 2 merges into
						// the same Error object instead of replacing it.
						global::App.Models.Error read = Read(existing, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						global::App.Models.Error error = read;
						// A null result leaves the existing error in place, so reading never
						// clears this member.
						if (error != null) value.error = error;
					}
					break;
				case 3:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
					value.isInSameGuild = reader.ReadBoolean();
					break;
				case 4:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
					{
						string guildName = reader.ReadString();
						// A null string from the reader keeps the old name rather than overwriting
						// it with null.
						if (guildName != null) value.guildName = guildName;
					}
					break;
				case 5:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
					{
						string guildIconResourceId = reader.ReadString();
						if (guildIconResourceId != null) value.guildIconResourceId = guildIconResourceId;
					}
					break;
				default:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutGameUserResult(), reader);
		return value;
	}
	/// <summary>
	/// entryId (3) is skipped when it is 0, and listableGuild (2) is skipped when it is null, so
	/// both keep the receiver's value on read.
	/// </summary>
	private static void Write(global::App.Models.SearchGuild @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SearchGuild)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SearchGuild), ((object)@object).GetType());
		// Status is always written, including approveScout as 0.
		global::App.Models.SearchGuild.JoinStatus status = @object.status;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		// Maps approveScout to 0, requestEntry to 1 and abandonEntry to 2. Any other value, such
		// as (JoinStatus)7, goes to ThrowEnumException instead of being written as a raw number.
		switch (status)
		{
			case global::App.Models.SearchGuild.JoinStatus.approveScout:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case global::App.Models.SearchGuild.JoinStatus.requestEntry:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case global::App.Models.SearchGuild.JoinStatus.abandonEntry:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, status);
				break;
		}
		global::App.Models.ListableGuild listableGuild = @object.listableGuild;
		if (listableGuild != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)listableGuild, writer);
			Write(listableGuild, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		uint entryId = @object.entryId;
		// A zero entryId is left out of the stream. Reading such a message never reaches case 3,
		// so entryId on the receiving instance is left untouched.
		if (entryId != (uint)0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(entryId, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	private static global::App.Models.SearchGuild Read(global::App.Models.SearchGuild value, global::ProtoBuf.ProtoReader reader)
	{
		// Holds the decoded enum outside the loop. Each field-1 occurrence overwrites it before it
		// is stored, so the last one wins.
		global::App.Models.SearchGuild.JoinStatus status = default;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuild(), reader);
					{
						// Decodes with the inverse of the Write table, so wire value 1 becomes
						// requestEntry. An unmapped number such as 5 goes to ThrowEnumException.
						int num = reader.ReadInt32();
						switch (num)
						{
							case 0:
								status = global::App.Models.SearchGuild.JoinStatus.approveScout;
								break;
							case 1:
								status = global::App.Models.SearchGuild.JoinStatus.requestEntry;
								break;
							case 2:
								status = global::App.Models.SearchGuild.JoinStatus.abandonEntry;
								break;
							default:
								reader.ThrowEnumException(typeof(global::App.Models.SearchGuild.JoinStatus), num);
								break;
						}
						value.status = status;
					}
					break;
				case 2:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuild(), reader);
					{
						global::App.Models.ListableGuild existing = value.listableGuild;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Merges into the existing listableGuild, in the same way error is merged
						// in the ScoutGameUserResult reader.
						global::App.Models.ListableGuild read = Read(existing, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						global::App.Models.ListableGuild listableGuild = read;
						if (listableGuild != null) value.listableGuild = listableGuild;
					}
					break;
				case 3:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuild(), reader);
					value.entryId = reader.ReadUInt32();
					break;
				default:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuild(), reader);
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuild(), reader);
		return value;
	}
	/// <summary>
	/// Writes a bare JoinStatus as field 1, using the same 0/1/2 table as SearchGuild field 1.
	/// Changing one table without the other breaks compatibility.
	/// </summary>
	private static void Write(global::App.Models.SearchGuild.JoinStatus value, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (value)
		{
			case global::App.Models.SearchGuild.JoinStatus.approveScout:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case global::App.Models.SearchGuild.JoinStatus.requestEntry:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case global::App.Models.SearchGuild.JoinStatus.abandonEntry:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
				break;
		}
	}
	/// <summary>
	/// Ignores the incoming value, so the result depends only on the integer read. No field header
	/// is read here, so the caller must leave the reader positioned on the value itself.
	/// </summary>
	private static global::App.Models.SearchGuild.JoinStatus Read(global::App.Models.SearchGuild.JoinStatus value, global::ProtoBuf.ProtoReader reader)
	{
		global::App.Models.SearchGuild.JoinStatus status = default;
		int num = reader.ReadInt32();
		switch (num)
		{
			case 0:
				status = global::App.Models.SearchGuild.JoinStatus.approveScout;
				break;
			case 1:
				status = global::App.Models.SearchGuild.JoinStatus.requestEntry;
				break;
			case 2:
				status = global::App.Models.SearchGuild.JoinStatus.abandonEntry;
				break;
			default:
				reader.ThrowEnumException(typeof(global::App.Models.SearchGuild.JoinStatus), num);
				break;
		}
		return status;
	}
	/// <summary>
	/// Follows the same repeated field-1 layout as ScoutedGuildList, with each SearchGuild written
	/// as its own sub-message.
	/// </summary>
	private static void Write(global::App.Models.SearchGuildList @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SearchGuildList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SearchGuildList), ((object)@object).GetType());
		// A null or empty list writes nothing, so reading it back cannot tell the two apart.
		global::System.Collections.Generic.List<global::App.Models.SearchGuild> searchGuild = @object.searchGuild;
		if (searchGuild != null)
		{
			global::System.Collections.Generic.List<global::App.Models.SearchGuild>.Enumerator enumerator = searchGuild.GetEnumerator();
			try
			{
				global::App.Models.SearchGuild value;
				while (enumerator.MoveNext())
				{
					value = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)value, writer);
					Write(value, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				global::System.IDisposable disposable = enumerator as global::System.IDisposable;
				if (disposable != null) disposable.Dispose();
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	/// <summary>
	/// Reads repeated SearchGuild entries from field 1, using the same run-reading scheme as the
	/// ScoutedGuildList reader.
	/// </summary>
	private static global::App.Models.SearchGuildList Read(global::App.Models.SearchGuildList value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
			case 1:
				if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuildList(), reader);
				global::System.Collections.Generic.List<global::App.Models.SearchGuild> searchGuild = value.searchGuild;
				if (searchGuild == null) searchGuild = new global::System.Collections.Generic.List<global::App.Models.SearchGuild>();
				// Reads a run of adjacent field-1 entries in one pass. Any later field 1 re-enters
				// this case.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::App.Models.SearchGuild> list = searchGuild;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each entry is read into a fresh SearchGuild and added to the end, so
					// existing entries are never merged.
					global::App.Models.SearchGuild item = Read((global::App.Models.SearchGuild)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			default:
				// Unknown fields are kept on the object so that Write can emit them again.
				if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuildList(), reader);
				reader.AppendExtensionData(value);
				break;
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchGuildList(), reader);
		return value;
	}
	/// <summary>
	/// Unlike the string fields of ScoutGameUserResult, name is written whenever it is non-null, so
	/// an empty string is sent and is read back as "".
	/// </summary>
	private static void Write(global::App.Models.SearchUserParameter @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SearchUserParameter)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SearchUserParameter), ((object)@object).GetType());
		string name = @object.name;
		if (name != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(name, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	private static global::App.Models.SearchUserParameter Read(global::App.Models.SearchUserParameter value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
			case 1:
				if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchUserParameter(), reader);
				{
					string name = reader.ReadString();
					// A null result from ReadString leaves the current name as it is.
					if (name != null) value.name = name;
				}
				break;
			default:
				if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchUserParameter(), reader);
				reader.AppendExtensionData(value);
				break;
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SearchUserParameter(), reader);
		return value;
	}
	/// <summary>
	/// level (2) and count (3) are always written, even when 0. master (1) is written only when it
	/// is non-null.
	/// </summary>
	private static void Write(global::App.Models.SelectableEquipment @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SelectableEquipment)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SelectableEquipment), ((object)@object).GetType());
		global::App.Models.EquipmentMaster master = @object.master;
		if (master != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)master, writer);
			Write(master, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		uint level = @object.level;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
		uint count = @object.count;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(count, writer);
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	private static global::App.Models.SelectableEquipment Read(global::App.Models.SelectableEquipment value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					// Creates the object when the first field arrives and registers it with the
					// reader before its members are filled in.
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableEquipment(), reader);
					{
						global::App.Models.EquipmentMaster existing = value.master;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passes in the current master so that a repeated field 1 merges into it.
						// A null result keeps the old master.
						global::App.Models.EquipmentMaster read = Read(existing, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						global::App.Models.EquipmentMaster master = read;
						if (master != null) value.master = master;
					}
					break;
				case 2:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableEquipment(), reader);
					value.level = reader.ReadUInt32();
					break;
				case 3:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableEquipment(), reader);
					// count is read as an unsigned varint. A later occurrence of field 3 replaces
					// the earlier value.
					value.count = reader.ReadUInt32();
					break;
				default:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableEquipment(), reader);
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableEquipment(), reader);
		return value;
	}
	/// <summary>
	/// The same shape as SelectableEquipment but without a level: master (1) is optional and count
	/// (2) is always written.
	/// </summary>
	private static void Write(global::App.Models.SelectableItem @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SelectableItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SelectableItem), ((object)@object).GetType());
		global::App.Models.ListableItem master = @object.master;
		if (master != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)master, writer);
			Write(master, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		uint count = @object.count;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(count, writer);
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	private static global::App.Models.SelectableItem Read(global::App.Models.SelectableItem value, global::ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItem(), reader);
					{
						global::App.Models.ListableItem existing = value.master;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Merges field 1 into the existing ListableItem. A null result leaves
						// master unchanged.
						global::App.Models.ListableItem read = Read(existing, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						global::App.Models.ListableItem master = read;
						if (master != null) value.master = master;
					}
					break;
				case 2:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItem(), reader);
					// A later field-2 occurrence replaces count, so the last value on the wire
					// wins.
					value.count = reader.ReadUInt32();
					break;
				default:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItem(), reader);
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItem(), reader);
		return value;
	}
	/// <summary>
	/// Both fields are always present, so a zero id still occupies field 2 on the wire.
	/// </summary>
	private static void Write(global::App.Models.SelectableItemParameter @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SelectableItemParameter)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SelectableItemParameter), ((object)@object).GetType());
		// Type is always written, with Item as 0, Equipment as 1 and Unit as 2. This mapping
		// must match both readers below.
		global::App.Models.SelectableItemParameter.Type type_ = @object.type;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (type_)
		{
			case global::App.Models.SelectableItemParameter.Type.Item:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case global::App.Models.SelectableItemParameter.Type.Equipment:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case global::App.Models.SelectableItemParameter.Type.Unit:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, type_);
				break;
		}
		uint id = @object.id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(id, writer);
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
	/// <summary>
	/// Decodes type from field 1 and id from field 2. A missing field leaves the corresponding
	/// member of the receiving instance as it was.
	/// </summary>
	private static global::App.Models.SelectableItemParameter Read(global::App.Models.SelectableItemParameter value, global::ProtoBuf.ProtoReader reader)
	{
		global::App.Models.SelectableItemParameter.Type type_ = default;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItemParameter(), reader);
					{
						// Inverse of the write table, so wire value 2 becomes Unit. Values outside
						// 0 to 2 go to ThrowEnumException.
						int num = reader.ReadInt32();
						switch (num)
						{
							case 0:
								type_ = global::App.Models.SelectableItemParameter.Type.Item;
								break;
							case 1:
								type_ = global::App.Models.SelectableItemParameter.Type.Equipment;
								break;
							case 2:
								type_ = global::App.Models.SelectableItemParameter.Type.Unit;
								break;
							default:
								reader.ThrowEnumException(typeof(global::App.Models.SelectableItemParameter.Type), num);
								break;
						}
						// type is stored only after the number has been mapped to a known member.
						value.type = type_;
					}
					break;
				case 2:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItemParameter(), reader);
					value.id = reader.ReadUInt32();
					break;
				default:
					if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItemParameter(), reader);
					reader.AppendExtensionData(value);
					break;
			}
		}
		if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SelectableItemParameter(), reader);
		return value;
	}
	/// <summary>
	/// Writes a bare Type as field 1, using the same Item/Equipment/Unit table as the type field of
	/// SelectableItemParameter.
	/// </summary>
	private static void Write(global::App.Models.SelectableItemParameter.Type value, global::ProtoBuf.ProtoWriter writer)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		switch (value)
		{
			case global::App.Models.SelectableItemParameter.Type.Item:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
				break;
			case global::App.Models.SelectableItemParameter.Type.Equipment:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				break;
			case global::App.Models.SelectableItemParameter.Type.Unit:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
				break;
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
				break;
		}
	}
	/// <summary>
	/// Ignores the incoming value and reads an integer without reading a field header, so the
	/// caller must position the reader on the value first.
	/// </summary>
	private static global::App.Models.SelectableItemParameter.Type Read(global::App.Models.SelectableItemParameter.Type value, global::ProtoBuf.ProtoReader reader)
	{
		global::App.Models.SelectableItemParameter.Type type_ = default;
		int num = reader.ReadInt32();
		switch (num)
		{
			case 0:
				type_ = global::App.Models.SelectableItemParameter.Type.Item;
				break;
			case 1:
				type_ = global::App.Models.SelectableItemParameter.Type.Equipment;
				break;
			case 2:
				type_ = global::App.Models.SelectableItemParameter.Type.Unit;
				break;
			default:
				reader.ThrowEnumException(typeof(global::App.Models.SelectableItemParameter.Type), num);
				break;
		}
		return type_;
	}
	/// <summary>
	/// master (1) is written only when it is non-null. level, breakLimit and count are always
	/// written as fields 2, 3 and 4, even when they are 0.
	/// </summary>
	private static void Write(global::App.Models.SelectableUnit @object, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)@object).GetType() != (object)typeof(global::App.Models.SelectableUnit)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SelectableUnit), ((object)@object).GetType());
		global::App.Models.ListableCharacter master = @object.master;
		if (master != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)master, writer);
			Write(master, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		uint level = @object.level;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
		uint breakLimit = @object.breakLimit;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(breakLimit, writer);
		uint count = @object.count;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(count, writer);
		// Any unknown fields kept from an earlier read are written after the known fields.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(@object, writer);
	}
}
