/*
 * Protobuf-net read and write routines for announcement, action-point, approval-result and arena
 * models, as pairs of static Write/Read overloads on a partial TypeModel. Each Write rejects any
 * runtime type other than the exact model type. It then emits known fields in ascending
 * field-number order, sending nested messages through the matching overload inside
 * StartSubItem/EndSubItem, and appends saved extension data last. Each Read loops over field
 * headers until none remain, creates and registers the instance on the first field it meets (or at
 * the end if there were none), and keeps unknown fields as extension data so a later Write sends
 * them back out.
 */
using App.Models;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class ProtoSerializer : TypeModel
{
    #pragma warning disable CS1591

	/// <summary>
	/// Writes every announceInfo element as field 1, then every announceBannerInfo element as field
	/// 2, each as a length-delimited sub-message. A null list writes nothing for its field, the
	/// same bytes as an empty one. For example, two infos and one banner give headers 1, 1, 2 in
	/// that order.
	/// </summary>
	private static void Write(Announce instance, ProtoWriter writer)
    {
		// Only the exact type is accepted; a derived instance throws instead of being written with
		// just the fields listed here.
		if (instance.GetType() != typeof(App.Models.Announce)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Announce), instance.GetType());
		if(instance.announceInfo != null)
		{
			foreach (var lvalue in instance.announceInfo)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// The token from StartSubItem must reach the matching EndSubItem after the nested
				// Write, which lets the writer finish the length prefix of that element, so these
				// three calls must stay together and in this order.
				var token = ProtoWriter.StartSubItem(lvalue, writer);
				Write(lvalue, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if(instance.announceBannerInfo != null)
		{
			foreach (var lvalue in instance.announceBannerInfo)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(lvalue, writer);
				Write(lvalue, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Extension data holds fields that an earlier Read did not recognise, and it is written
		// after all known fields.
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Passing an existing instance lets incoming fields be read into it. Passing null makes the
	/// method allocate one lazily. The loop stops when ReadFieldHeader returns 0, which marks the
	/// end of the message or of the current sub-item.
	/// </summary>
	private static Announce Read(Announce instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					// NoteObject registers the new object with the reader before any nested
					// element is read.
					if(instance == null) ProtoReader.NoteObject(instance = new Announce(), reader);
					// An existing list is reused so new elements go after the ones it already
					// holds.
					var tmp = instance.announceInfo ?? new System.Collections.Generic.List<App.Models.AnnounceInfo>();
					// num keeps the current field number so the do/while below can tell whether
					// the next header repeats it.
					int num = reader.FieldNumber;
					do
					{
						var tmp1 = tmp;
						var token = ProtoReader.StartSubItem(reader);
						// The null argument picks the AnnounceInfo overload and makes it build a
						// fresh element for each entry.
						var tmp2 = Read((AnnounceInfo)null, reader);
						ProtoReader.EndSubItem(token, reader);
						tmp1.Add(tmp2);
					} while (reader.TryReadFieldHeader(num));
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new Announce(), reader);
					var tmp = instance.announceBannerInfo ?? new System.Collections.Generic.List<App.Models.AnnounceBannerInfo>();
					int num = reader.FieldNumber;
					do
					{
						var tmp1 = tmp;
						var token = ProtoReader.StartSubItem(reader);
						var tmp2 = Read((AnnounceBannerInfo)null, reader);
						ProtoReader.EndSubItem(token, reader);
						tmp1.Add(tmp2);
					} while (reader.TryReadFieldHeader(num));
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new Announce(), reader);
					// Field numbers not listed above are stored on the instance instead of being
					// dropped, so Write can send them out again.
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		// A message with no fields at all still returns a non-null, registered instance.
		if(instance == null) ProtoReader.NoteObject(instance = new Announce(), reader);
		return instance;
	}
	/// <summary>
	/// bannerID, resourceKind and announceID are written even when they hold zero or the first enum
	/// member. resourceID is written only when it is not null.
	/// </summary>
	private static void Write(AnnounceBannerInfo instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.AnnounceBannerInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.AnnounceBannerInfo), instance.GetType());
		{
			var val = instance.bannerID;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		if(instance.resourceID != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(instance.resourceID, writer);
		}
		{
			var val = instance.resourceKind;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			// Each enum member is mapped explicitly to wire value 0 to 3. Any other value, such as
			// one cast from an out-of-range integer, goes to ThrowEnumException instead of being
			// written as a raw number.
			switch(val)
			{
				case AnnounceBannerInfo.Kind.UNKNOWN : ProtoWriter.WriteInt32(0, writer); break;
				case AnnounceBannerInfo.Kind.Image : ProtoWriter.WriteInt32(1, writer); break;
				case AnnounceBannerInfo.Kind.Video : ProtoWriter.WriteInt32(2, writer); break;
				case AnnounceBannerInfo.Kind.Youtube : ProtoWriter.WriteInt32(3, writer); break;
				default : ProtoWriter.ThrowEnumException(writer, val); break;
			}
		}
		{
			var val = instance.announceID;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	private static AnnounceBannerInfo Read(AnnounceBannerInfo instance, ProtoReader reader)
    {
		// tmp3 holds the decoded kind. It is set again each time field 3 appears, so when field 3
		// occurs twice the last value wins.
		AnnounceBannerInfo.Kind tmp3 = default(AnnounceBannerInfo.Kind);
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceBannerInfo(), reader);
					var tmp1 = reader.ReadUInt32();
					instance.bannerID = tmp1;
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceBannerInfo(), reader);
					var tmp2 = reader.ReadString();
					// resourceID is assigned only when the read string is not null, so otherwise
					// the value the instance already holds is kept.
					if(tmp2 != null) instance.resourceID = tmp2;
					break;
				}
				case 3:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceBannerInfo(), reader);
					var tmp4 = reader.ReadInt32();
					switch (tmp4)
					{
						case 0:
							tmp3 = AnnounceBannerInfo.Kind.UNKNOWN;
							break;
						case 1:
							tmp3 = AnnounceBannerInfo.Kind.Image;
							break;
						case 2:
							tmp3 = AnnounceBannerInfo.Kind.Video;
							break;
						case 3:
							tmp3 = AnnounceBannerInfo.Kind.Youtube;
							break;
						default:
							// A wire value outside 0 to 3, for example 4, is passed to
							// ThrowEnumException instead of being stored in resourceKind.
							reader.ThrowEnumException(typeof(AnnounceBannerInfo.Kind), tmp4);
							break;
					}
					instance.resourceKind = tmp3;
					break;
				}
				case 4:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceBannerInfo(), reader);
					var tmp5 = reader.ReadUInt32();
					instance.announceID = tmp5;
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceBannerInfo(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new AnnounceBannerInfo(), reader);
		return instance;
	}
	/// <summary>
	/// Writes a lone kind value under field number 1, using the same 0 to 3 mapping as field 3 of
	/// AnnounceBannerInfo.
	/// </summary>
	private static void Write(AnnounceBannerInfo.Kind instance, ProtoWriter writer)
    {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch(instance)
		{
			case AnnounceBannerInfo.Kind.UNKNOWN : ProtoWriter.WriteInt32(0, writer); break;
			case AnnounceBannerInfo.Kind.Image : ProtoWriter.WriteInt32(1, writer); break;
			case AnnounceBannerInfo.Kind.Video : ProtoWriter.WriteInt32(2, writer); break;
			case AnnounceBannerInfo.Kind.Youtube : ProtoWriter.WriteInt32(3, writer); break;
			default : ProtoWriter.ThrowEnumException(writer, instance); break;
		}
	}
	/// <summary>
	/// The value parameter is not read; it only picks this overload. The raw integer is mapped back
	/// through the same 0 to 3 table, and any other number goes to ThrowEnumException.
	/// </summary>
	private static AnnounceBannerInfo.Kind Read(AnnounceBannerInfo.Kind value, ProtoReader reader)
    {
		AnnounceBannerInfo.Kind result = default(AnnounceBannerInfo.Kind);
		int raw = reader.ReadInt32();
		switch(raw)
		{
			case 0 : result = AnnounceBannerInfo.Kind.UNKNOWN; break;
			case 1 : result = AnnounceBannerInfo.Kind.Image; break;
			case 2 : result = AnnounceBannerInfo.Kind.Video; break;
			case 3 : result = AnnounceBannerInfo.Kind.Youtube; break;
			default : reader.ThrowEnumException(typeof(AnnounceBannerInfo.Kind), raw); break;
		}
		return result;
	}
	/// <summary>
	/// announceID and startDate are always written as uint32 varints. announceTitle and announceURL
	/// are written only when they are not null, so a null string and an absent field look the same
	/// on the wire.
	/// </summary>
	private static void Write(AnnounceDetail instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.AnnounceDetail)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.AnnounceDetail), instance.GetType());
		{
			var val = instance.announceID;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		{
			var val = instance.startDate;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		if(instance.announceTitle != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(instance.announceTitle, writer);
		}
		if(instance.announceURL != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(instance.announceURL, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	/// <summary>
	/// Reads fields 1 to 4 into the instance. Both string fields are assigned only when they are
	/// not null, and any other field number goes to extension data.
	/// </summary>
	private static AnnounceDetail Read(AnnounceDetail instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceDetail(), reader);
					var tmp1 = reader.ReadUInt32();
					instance.announceID = tmp1;
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceDetail(), reader);
					var tmp2 = reader.ReadUInt32();
					instance.startDate = tmp2;
					break;
				}
				case 3:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceDetail(), reader);
					var tmp3 = reader.ReadString();
					if(tmp3 != null) instance.announceTitle = tmp3;
					break;
				}
				case 4:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceDetail(), reader);
					var tmp4 = reader.ReadString();
					if(tmp4 != null) instance.announceURL = tmp4;
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceDetail(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new AnnounceDetail(), reader);
		return instance;
	}
	/// <summary>
	/// Uses the same field numbers and types as AnnounceDetail for fields 1 to 3. Field 4 here is
	/// the isNew flag, always written as a boolean varint, where AnnounceDetail has a URL string.
	/// </summary>
	private static void Write(AnnounceInfo instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.AnnounceInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.AnnounceInfo), instance.GetType());
		{
			var val = instance.announceID;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		{
			var val = instance.startDate;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		if(instance.announceTitle != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(instance.announceTitle, writer);
		}
		{
			var val = instance.isNew;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(val, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	/// <summary>
	/// The bytes of an AnnounceDetail would not parse cleanly here. Its field 4 is a
	/// length-delimited string, but this method reads field 4 with ReadBoolean.
	/// </summary>
	private static AnnounceInfo Read(AnnounceInfo instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceInfo(), reader);
					var tmp1 = reader.ReadUInt32();
					instance.announceID = tmp1;
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceInfo(), reader);
					var tmp2 = reader.ReadUInt32();
					instance.startDate = tmp2;
					break;
				}
				case 3:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceInfo(), reader);
					var tmp3 = reader.ReadString();
					if(tmp3 != null) instance.announceTitle = tmp3;
					break;
				}
				case 4:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceInfo(), reader);
					var tmp4 = reader.ReadBoolean();
					instance.isNew = tmp4;
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceInfo(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new AnnounceInfo(), reader);
		return instance;
	}
	/// <summary>
	/// Field 1 uses the same element encoding as Announce field 1, so the announceInfo part of
	/// either message is written the same way.
	/// </summary>
	private static void Write(AnnounceList instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.AnnounceList)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.AnnounceList), instance.GetType());
		if(instance.announceInfo != null)
		{
			foreach (var lvalue in instance.announceInfo)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(lvalue, writer);
				Write(lvalue, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	/// <summary>
	/// Repeated field 1 is read like Announce field 1: it reuses any existing list and consumes
	/// consecutive elements in one do/while.
	/// </summary>
	private static AnnounceList Read(AnnounceList instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceList(), reader);
					var tmp = instance.announceInfo ?? new System.Collections.Generic.List<App.Models.AnnounceInfo>();
					int num = reader.FieldNumber;
					do
					{
						var tmp1 = tmp;
						var token = ProtoReader.StartSubItem(reader);
						var tmp2 = Read((AnnounceInfo)null, reader);
						ProtoReader.EndSubItem(token, reader);
						tmp1.Add(tmp2);
					} while (reader.TryReadFieldHeader(num));
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AnnounceList(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new AnnounceList(), reader);
		return instance;
	}
	/// <summary>
	/// ap, maxAp and recoverSeconds are always written as uint32 varints, even when they are zero.
	/// </summary>
	private static void Write(AP instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.AP)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.AP), instance.GetType());
		{
			var val = instance.ap;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		{
			var val = instance.maxAp;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		{
			var val = instance.recoverSeconds;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	private static AP Read(AP instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AP(), reader);
					var tmp1 = reader.ReadUInt32();
					instance.ap = tmp1;
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AP(), reader);
					var tmp2 = reader.ReadUInt32();
					instance.maxAp = tmp2;
					break;
				}
				case 3:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AP(), reader);
					var tmp3 = reader.ReadUInt32();
					instance.recoverSeconds = tmp3;
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new AP(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new AP(), reader);
		return instance;
	}
	/// <summary>
	/// isSuccess is always written as field 1. The error object is written as the nested message in
	/// field 2, and only when it is not null.
	/// </summary>
	private static void Write(ApproveGuildEntryResult instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.ApproveGuildEntryResult)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ApproveGuildEntryResult), instance.GetType());
		{
			var val = instance.isSuccess;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(val, writer);
		}
		if(instance.error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// The nested error body goes through the Write overload for the error's type, inside
			// its own length-delimited sub-item.
			var token = ProtoWriter.StartSubItem(instance.error, writer);
			Write(instance.error, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	private static ApproveGuildEntryResult Read(ApproveGuildEntryResult instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new ApproveGuildEntryResult(), reader);
					var tmp1 = reader.ReadBoolean();
					instance.isSuccess = tmp1;
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new ApproveGuildEntryResult(), reader);
					var token = ProtoReader.StartSubItem(reader);
					// The current error is passed to the nested Read, and instance.error is
					// replaced only when that Read returns a non-null object.
					var tmp2 = Read(instance.error, reader);
					ProtoReader.EndSubItem(token, reader);
					var tmp1 = tmp2;
					if(tmp1 != null) instance.error = tmp1;
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new ApproveGuildEntryResult(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new ApproveGuildEntryResult(), reader);
		return instance;
	}
	/// <summary>
	/// Uses the same layout as ApproveGuildEntryResult: a boolean in field 1 and an optional nested
	/// error message in field 2.
	/// </summary>
	private static void Write(ApproveScoutResult instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.ApproveScoutResult)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ApproveScoutResult), instance.GetType());
		{
			var val = instance.isSuccess;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(val, writer);
		}
		if(instance.error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(instance.error, writer);
			Write(instance.error, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
	private static ApproveScoutResult Read(ApproveScoutResult instance, ProtoReader reader)
    {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new ApproveScoutResult(), reader);
					var tmp1 = reader.ReadBoolean();
					instance.isSuccess = tmp1;
					break;
				}
				case 2:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new ApproveScoutResult(), reader);
					var token = ProtoReader.StartSubItem(reader);
					// As with ApproveGuildEntryResult, the existing error is handed to the nested
					// Read, and only a non-null result is stored back.
					var tmp2 = Read(instance.error, reader);
					ProtoReader.EndSubItem(token, reader);
					var tmp1 = tmp2;
					if(tmp1 != null) instance.error = tmp1;
					break;
				}
				default:
				{
					if(instance == null) ProtoReader.NoteObject(instance = new ApproveScoutResult(), reader);
					reader.AppendExtensionData(instance);
					break;
				}
			}
		}
		if(instance == null) ProtoReader.NoteObject(instance = new ApproveScoutResult(), reader);
		return instance;
	}
	/// <summary>
	/// Fields 1, 2, 3 and 5 are always written. Field 4 is written only when prevArenaEndTime is
	/// not zero.
	/// </summary>
	private static void Write(Arena instance, ProtoWriter writer)
    {
		if (instance.GetType() != typeof(App.Models.Arena)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Arena), instance.GetType());
		{
			var val = instance.isInSession;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(val, writer);
		}
		{
			var val = instance.arenaEndRemainSeconds;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		{
			var val = instance.nextArenaStartRemainSeconds;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		{
			var val = instance.prevArenaEndTime;
			// When prevArenaEndTime is 0 the field is left out. A reader then finds no field 4 and
			// keeps whatever value its instance already holds, which is 0 for a newly created
			// object.
			if(val != 0u)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(val, writer);
			}
		}
		{
			var val = instance.nextArenaStartTime;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(val, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	#pragma warning restore CS1591
}
