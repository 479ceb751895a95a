/*
 * Converts several game models to and from the protobuf wire format inside a serializer class
 * derived from TypeModel. Each Write method first rejects any object whose runtime type is not
 * exactly the expected model. It then writes each field as a header followed by a value, calling
 * the matching Write overload for nested messages between StartSubItem and EndSubItem, and ends by
 * appending stored extension data. Each Read method loops over field headers, creates its instance
 * lazily, registers it through NoteObject and dispatches on the field number. Unknown numbers go
 * into extension data, which the Write methods emit again, so such fields are carried through.
 */
using System;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : TypeModel {
	/// <summary>
	/// Fills the given instance, or a new one when it is null, from the reader; the loop runs until
	/// ReadFieldHeader returns zero, which marks the end of the message or of the current
	/// length-limited sub-item.
	/// </summary>
	private static global::App.Models.RefusedScoutResult Read(global::App.Models.RefusedScoutResult instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					// The instance is created only when the first field arrives and is passed to
					// NoteObject at once, so the reader has it registered before any nested read
					// runs.
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefusedScoutResult(), source);
					instance.isSuccess = source.ReadBoolean();
					break;
				}
				case 2: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefusedScoutResult(), source);
					// The existing error goes into Read so that a nested message merges into an
					// object that is already there; the overload called is chosen by the declared
					// type of error.
					var tmp = instance.error;
					// StartSubItem reads the length prefix and limits the reader to that many
					// bytes, so the nested loop stops at the end of the error message; EndSubItem
					// with the same token restores the outer limit and must run before the next
					// outer field is read.
					var sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
					var obj = Read(tmp, source);
					global::ProtoBuf.ProtoReader.EndSubItem(sub, source);
					// Only a non-null result overwrites error, so an existing value is never
					// cleared here.
					if (obj != null) instance.error = obj;
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefusedScoutResult(), source);
					// Any field number without a case, for example a 3 from a newer schema, is
					// kept as extension data; the cast requires the model to implement IExtensible
					// and throws at run time otherwise.
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		// A message with no fields at all still yields a new, registered instance and never null.
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefusedScoutResult(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes isSuccess every time, even when it is false, but writes error only when it is set.
	/// </summary>
	private static void Write(global::App.Models.RefuseGuildEntryResult instance, global::ProtoBuf.ProtoWriter dest)
	{
		// The exact-type comparison rejects subclasses, whose extra members this method would not
		// write.
		if (instance.GetType() != typeof(global::App.Models.RefuseGuildEntryResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.RefuseGuildEntryResult), instance.GetType());
		var tmp_1 = instance.isSuccess;
		// Field 1 with wire type Variant gives the single header byte 0x08; true then adds 0x01
		// and false adds 0x00, so this field always costs two bytes.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteBoolean(tmp_1, dest);

		var tmp_2 = instance.error;
		if (tmp_2 != null)
		{
			// Field 2 with wire type String gives the header byte 0x12 and is followed by a length
			// prefix and then the nested bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.String, dest);
			// The token from StartSubItem ties this write to its EndSubItem, which fixes up the
			// length of everything written in between; the pair must nest properly with any other
			// sub-item pairs.
			var tok_2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_2, dest);
			Write(tmp_2, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_2, dest);
		}
		// Fields this model did not recognise when it was read are written back after the known
		// fields.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Follows the same lazy create, register and merge steps as the RefusedScoutResult read, with
	/// the same two field numbers.
	/// </summary>
	private static global::App.Models.RefuseGuildEntryResult Read(global::App.Models.RefuseGuildEntryResult instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefuseGuildEntryResult(), source);
					instance.isSuccess = source.ReadBoolean();
					break;
				}
				case 2: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefuseGuildEntryResult(), source);
					var tmp = instance.error;
					var sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
					var obj = Read(tmp, source);
					global::ProtoBuf.ProtoReader.EndSubItem(sub, source);
					if (obj != null) instance.error = obj;
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefuseGuildEntryResult(), source);
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RefuseGuildEntryResult(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes each of the three strings only when it is non-null; an empty string is still written
	/// as a header plus a zero length.
	/// </summary>
	private static void Write(global::App.Models.Relic instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.Relic)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Relic), instance.GetType());
		var tmp_1 = instance.name;
		if (tmp_1 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_1, dest);
		}

		var tmp_2 = instance.type;
		if (tmp_2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_2, dest);
		}

		var tmp_3 = instance.description;
		if (tmp_3 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_3, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads the three string fields; a field that appears twice keeps the last value read.
	/// </summary>
	private static global::App.Models.Relic Read(global::App.Models.Relic instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Relic(), source);
					var tmp = source.ReadString();
					// A null from ReadString leaves the current name in place instead of clearing
					// it.
					if (tmp != null) instance.name = tmp;
					break;
				}
				case 2: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Relic(), source);
					var tmp = source.ReadString();
					if (tmp != null) instance.type = tmp;
					break;
				}
				case 3: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Relic(), source);
					var tmp = source.ReadString();
					if (tmp != null) instance.description = tmp;
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Relic(), source);
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Relic(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes guildID every time, also when it is zero; a negative value such as -1 is
	/// sign-extended to 64 bits and takes ten varint bytes.
	/// </summary>
	private static void Write(global::App.Models.RequestGuildEntryParameter instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.RequestGuildEntryParameter)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.RequestGuildEntryParameter), instance.GetType());
		var tmp_1 = instance.guildID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(tmp_1, dest);
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	private static global::App.Models.RequestGuildEntryParameter Read(global::App.Models.RequestGuildEntryParameter instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryParameter(), source);
					// Reads the varint back as a 32-bit signed value, which matches the WriteInt32
					// used above.
					instance.guildID = source.ReadInt32();
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryParameter(), source);
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryParameter(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes the same two fields as RefuseGuildEntryResult and adds approval as field 3, which is
	/// also written every time.
	/// </summary>
	private static void Write(global::App.Models.RequestGuildEntryResult instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.RequestGuildEntryResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.RequestGuildEntryResult), instance.GetType());
		var tmp_1 = instance.isSuccess;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteBoolean(tmp_1, dest);

		var tmp_2 = instance.error;
		if (tmp_2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.String, dest);
			var tok_2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_2, dest);
			Write(tmp_2, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_2, dest);
		}

		var tmp_3 = instance.approval;
		// Field 3 with wire type Variant gives the header byte 0x18.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteBoolean(tmp_3, dest);
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads the same layout, with field 3 going to approval; any field that is not sent keeps the
	/// value the instance already had.
	/// </summary>
	private static global::App.Models.RequestGuildEntryResult Read(global::App.Models.RequestGuildEntryResult instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryResult(), source);
					instance.isSuccess = source.ReadBoolean();
					break;
				}
				case 2: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryResult(), source);
					var tmp = instance.error;
					var sub = global::ProtoBuf.ProtoReader.StartSubItem(source);
					var obj = Read(tmp, source);
					global::ProtoBuf.ProtoReader.EndSubItem(sub, source);
					if (obj != null) instance.error = obj;
					break;
				}
				case 3: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryResult(), source);
					instance.approval = source.ReadBoolean();
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryResult(), source);
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestGuildEntryResult(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes gameUserID every time, as a signed varint in field 1.
	/// </summary>
	private static void Write(global::App.Models.RequestScoutParameter instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.RequestScoutParameter)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.RequestScoutParameter), instance.GetType());
		var tmp_1 = instance.gameUserID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(tmp_1, dest);
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads gameUserID and sends every other field number to extension data.
	/// </summary>
	private static global::App.Models.RequestScoutParameter Read(global::App.Models.RequestScoutParameter instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestScoutParameter(), source);
					instance.gameUserID = source.ReadInt32();
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestScoutParameter(), source);
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.RequestScoutParameter(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes two optional strings, skipping each one only when it is null.
	/// </summary>
	private static void Write(global::App.Models.Reward instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.Reward)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Reward), instance.GetType());
		var tmp_1 = instance.type;
		if (tmp_1 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_1, dest);
		}

		var tmp_2 = instance.attributes;
		if (tmp_2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_2, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads the two strings, keeping the current value whenever ReadString returns null.
	/// </summary>
	private static global::App.Models.Reward Read(global::App.Models.Reward instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Reward(), source);
					var tmp = source.ReadString();
					if (tmp != null) instance.type = tmp;
					break;
				}
				case 2: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Reward(), source);
					var tmp = source.ReadString();
					if (tmp != null) instance.attributes = tmp;
					break;
				}
				default: {
					if(instance==null)global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Reward(), source);
					source.AppendExtensionData((global::ProtoBuf.IExtensible)instance); break;
				}
			}
		}
		if (instance == null) {
		global::ProtoBuf.ProtoReader.NoteObject(instance=new global::App.Models.Reward(), source);
		}
		return instance;
	}
	/// <summary>
	/// Writes seventeen numbered fields in ascending order; the plain numbers and both enums are
	/// always written, except expireAt, and the nested parts are written only when present.
	/// </summary>
	private static void Write(global::App.Models.SalesItem instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::App.Models.SalesItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SalesItem), instance.GetType());
		var tmp_1 = instance.salesItemID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		// salesItemID is an unsigned varint, so 300 becomes the two bytes 0xAC 0x02.
		global::ProtoBuf.ProtoWriter.WriteUInt32(tmp_1, dest);

		var tmp_2 = instance.type;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		// The explicit switch ties each named member to a fixed wire number from 0 to 3, so
		// reordering the C# enum does not change the output; any other value makes
		// ThrowEnumException abort the write.
		switch(tmp_2) {
			case global::App.Models.SalesItem.ItemType.CURRENCY 	: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
			case global::App.Models.SalesItem.ItemType.CHARACTER 	: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
			case global::App.Models.SalesItem.ItemType.EQUIPMENT 	: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
			case global::App.Models.SalesItem.ItemType.ITEM 	: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
			default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp_2); break;
		}


		// character, equipment and item are each written as a separate length-delimited message
		// only when non-null, and each one uses the Write overload for its own type.
		var tmp_3 = instance.character;
		if (tmp_3 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.String, dest);
			var tok_3 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_3, dest);
			Write(tmp_3, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_3, dest);
		}

		var tmp_4 = instance.equipment;
		if (tmp_4 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.String, dest);
			var tok_4 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_4, dest);
			Write(tmp_4, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_4, dest);
		}

		var tmp_5 = instance.item;
		if (tmp_5 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5,global::ProtoBuf.WireType.String, dest);
			var tok_5 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_5, dest);
			Write(tmp_5, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_5, dest);
		}

		var tmp_6 = instance.count;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteUInt32(tmp_6, dest);

		// Each Pricing in the list is written as its own field 7 entry with its own header and
		// length, which is the repeated encoding; a null list and an empty list produce the same
		// bytes, namely none.
		var tmp_7 = instance.pricing;
		if (tmp_7 != null) {
			// The List enumerator is used as a struct, so the loop does not allocate; changing the
			// list during the write makes MoveNext throw.
			global::System.Collections.Generic.List<global::App.Models.Pricing>.Enumerator tmp_7_e = tmp_7.GetEnumerator();
			while (tmp_7_e.MoveNext())
			{
				var obj_7 = tmp_7_e.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7,global::ProtoBuf.WireType.String, dest);
				var tok_6 = global::ProtoBuf.ProtoWriter.StartSubItem(obj_7, dest);
				Write(obj_7, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(tok_6, dest);
			}

		}


		// salesLimit is a single optional nested message in field 8.
		var tmp_8 = instance.salesLimit;
		if (tmp_8 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8,global::ProtoBuf.WireType.String, dest);
			var tok_8 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_8, dest);
			Write(tmp_8, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_8, dest);
		}

		var tmp_9 = instance.transferType;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
		// Maps DEFAULT, PRESENT_BOX and DIRECT to 0, 1 and 2; DEFAULT is still written as a header
		// plus 0x00.
		switch(tmp_9) {
			case global::App.Models.SalesItem.TransferType.DEFAULT 	: global::ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
			case global::App.Models.SalesItem.TransferType.PRESENT_BOX 	: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
			case global::App.Models.SalesItem.TransferType.DIRECT 	: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
			default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp_9); break;
		}


		// expireAt is the only number here that is skipped when it is zero, so a zero value
		// produces no field 10 at all.
		var tmp_10 = instance.expireAt;
		if (tmp_10 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(tmp_10, dest);
		}

		// badges uses the same repeated encoding as pricing, with one field 11 entry for each
		// element in list order.
		var tmp_11 = instance.badges;
		if (tmp_11 != null) {
			global::System.Collections.Generic.List<global::App.Models.Badge>.Enumerator tmp_11_e = tmp_11.GetEnumerator();
			while (tmp_11_e.MoveNext())
			{
				var obj_11 = tmp_11_e.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11,global::ProtoBuf.WireType.String, dest);
				var tok_8 = global::ProtoBuf.ProtoWriter.StartSubItem(obj_11, dest);
				Write(obj_11, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(tok_8, dest);
			}

		}

		// bonusCount is written even when it is 0, as the header 0x60 followed by 0x00.
		var tmp_12 = instance.bonusCount;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteUInt32(tmp_12, dest);

		var tmp_13 = instance.currency;
		if (tmp_13 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13,global::ProtoBuf.WireType.String, dest);
			var tok_13 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_13, dest);
			Write(tmp_13, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok_13, dest);
		}

		// paymentItemID and paymentItemImgUrl skip both null and empty strings, unlike name and
		// description, which still write an empty string; the header for field 14 is 0x72.
		var tmp_14 = instance.paymentItemID;
		if (tmp_14 != null && tmp_14 != "")
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_14, dest);
		}

		var tmp_15 = instance.paymentItemImgUrl;
		if (tmp_15 != null && tmp_15 != "")
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_15, dest);
		}

		// From field 16 on, the header needs two varint bytes: (16 << 3) | 2 = 130, which is
		// encoded as 0x82 0x01.
		var tmp_16 = instance.name;
		if (tmp_16 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_16, dest);
		}

		var tmp_17 = instance.description;
		if (tmp_17 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmp_17, dest);
		}
		// Extension data is appended after field 17, so it always follows the known fields.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
}
