/*
 * Converts friend-request, friend-search and gacha model objects to and from the protobuf wire
 * format, with one static Write and one Read for each model type inside a partial TypeModel. Each
 * Write emits fields in ascending field-number order. Nested messages go through the matching
 * Write overload, wrapped in a StartSubItem/EndSubItem pair. Each Write ends by writing back
 * unknown fields kept from an earlier read. Each Read loops over field headers until the reader
 * reports none left, creates the target on the first field, and sends unrecognised field numbers
 * to extension storage. Because every Read ends by making sure an instance exists, an empty
 * message still yields a default object rather than null.
 */
using App.Models;
using global::ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Only an object whose runtime type is exactly FriendRequestApproveResult is accepted; a
	/// derived instance is rejected before any byte is written, since this overload knows only
	/// these fields.
	/// </summary>
	private static void Write(FriendRequestApproveResult value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendRequestApproveResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendRequestApproveResult), value.GetType());
		}
		// isSuccess is written even when false, so field 1 is always present; errors follow as one
		// length-delimited field 2 entry per list element, and a null list writes nothing.
		bool isSuccess = value.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isSuccess, writer);
		List<Error> error = value.error;
		if (error != null)
		{
			foreach (Error current in error)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// The token pairs this start with EndSubItem so the writer can set the nested
				// message's length prefix; the nested Write must run between the two calls.
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Fields that an earlier Read could not map are written back here, so an object can
		// round-trip data from a newer schema without losing it.
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// value is either null or an existing object to merge into; ReadFieldHeader returns zero at
	/// the end of the current message or sub-item, which ends the loop.
	/// </summary>
	private static FriendRequestApproveResult Read(FriendRequestApproveResult value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				// The instance is created only when first needed and registered with the reader
				// through NoteObject before its fields are filled.
				if (value == null)
				{
					FriendRequestApproveResult created = new FriendRequestApproveResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.isSuccess = reader.ReadBoolean();
				continue;
			case 2:
				if (value == null)
				{
					FriendRequestApproveResult created = new FriendRequestApproveResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<Error> list = value.error;
				if (list == null)
				{
					list = new List<Error>();
				}
				// TryReadFieldHeader consumes the next header only if it has the same field
				// number, so consecutive error entries are read in one pass; a different field in
				// between ends this loop, and a later field 2 enters this case again.
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing default(Error) means each element is read into a new Error rather
					// than merged into an existing element.
					Error item = Read(default(Error), reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			// Any field number not handled above reaches this point and is stored as extension
			// data on the object instead of being skipped.
			if (value == null)
			{
				FriendRequestApproveResult created = new FriendRequestApproveResult();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.AppendExtensionData(value);
		}
		// A message with no fields never enters the loop, so this fallback is what makes the
		// result non-null.
		if (value == null)
		{
			FriendRequestApproveResult created = new FriendRequestApproveResult();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	private static void Write(FriendRequestDeleteParameter value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendRequestDeleteParameter))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendRequestDeleteParameter), value.GetType());
		}
		// Ids are written unpacked: each element gets its own field 1 header, so a list of {5, 9}
		// produces two varint entries rather than one length-delimited block.
		List<int> user_friend_request_id = value.user_friend_request_id;
		if (user_friend_request_id != null)
		{
			foreach (int current in user_friend_request_id)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(current, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static FriendRequestDeleteParameter Read(FriendRequestDeleteParameter value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (value == null)
				{
					FriendRequestDeleteParameter created = new FriendRequestDeleteParameter();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<int> list = value.user_friend_request_id;
				if (list == null)
				{
					list = new List<int>();
				}
				// Both encodings of the repeated field are accepted: a varint wire type means
				// unpacked entries, read one per header, while a String wire type means a packed
				// block of back-to-back varints.
				if (reader.WireType != WireType.String)
				{
					do
					{
						list.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// Inside a packed block, HasSubValue reports whether bytes remain before the
					// block's end, so an empty block adds nothing and the loop stops exactly at
					// the boundary.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list.Add(reader.ReadInt32());
					}
					ProtoReader.EndSubItem(token, reader);
				}
				continue;
			}
			if (value == null)
			{
				FriendRequestDeleteParameter created = new FriendRequestDeleteParameter();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			FriendRequestDeleteParameter created = new FriendRequestDeleteParameter();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Same layout as FriendRequestApproveResult: a bool in field 1 that is always written, and one
	/// Error message per list element in field 2.
	/// </summary>
	private static void Write(FriendRequestDeleteResult value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendRequestDeleteResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendRequestDeleteResult), value.GetType());
		}
		bool isSuccess = value.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isSuccess, writer);
		List<Error> error = value.error;
		if (error != null)
		{
			foreach (Error current in error)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Mirrors the FriendRequestApproveResult reader field for field, including the batched read of
	/// consecutive error entries.
	/// </summary>
	private static FriendRequestDeleteResult Read(FriendRequestDeleteResult value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (value == null)
				{
					FriendRequestDeleteResult created = new FriendRequestDeleteResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.isSuccess = reader.ReadBoolean();
				continue;
			case 2:
				if (value == null)
				{
					FriendRequestDeleteResult created = new FriendRequestDeleteResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<Error> list = value.error;
				if (list == null)
				{
					list = new List<Error>();
				}
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Error item = Read(default(Error), reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (value == null)
			{
				FriendRequestDeleteResult created = new FriendRequestDeleteResult();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			FriendRequestDeleteResult created = new FriendRequestDeleteResult();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// game_user_id is written as a plain varint even when zero; under protobuf's int32 encoding a
	/// negative id takes ten bytes, unlike the zigzag encoding used for maxBuyTimes further down.
	/// </summary>
	private static void Write(FriendRequestParameter value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendRequestParameter))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendRequestParameter), value.GetType());
		}
		int game_user_id = value.game_user_id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(game_user_id, writer);
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static FriendRequestParameter Read(FriendRequestParameter value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (value == null)
				{
					FriendRequestParameter created = new FriendRequestParameter();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// If field 1 appears more than once, each occurrence overwrites the previous one,
				// so the last value wins.
				value.game_user_id = reader.ReadInt32();
				continue;
			}
			if (value == null)
			{
				FriendRequestParameter created = new FriendRequestParameter();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			FriendRequestParameter created = new FriendRequestParameter();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Here error is a single optional Error message rather than a list, and it is left out
	/// entirely when null.
	/// </summary>
	private static void Write(FriendRequestSendResult value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendRequestSendResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendRequestSendResult), value.GetType());
		}
		bool isSuccess = value.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isSuccess, writer);
		Error error = value.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(error, writer);
			Write(error, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static FriendRequestSendResult Read(FriendRequestSendResult value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (value == null)
				{
					FriendRequestSendResult created = new FriendRequestSendResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.isSuccess = reader.ReadBoolean();
				continue;
			case 2:
			{
				if (value == null)
				{
					FriendRequestSendResult created = new FriendRequestSendResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The current error is handed to the Error reader as the target to fill, and the
				// property is reassigned only when that call returns an object.
				Error error = value.error;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Error readError = Read(error, reader);
				ProtoReader.EndSubItem(token, reader);
				if (readError != null)
				{
					value.error = readError;
				}
				continue;
			}
			}
			if (value == null)
			{
				FriendRequestSendResult created = new FriendRequestSendResult();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			FriendRequestSendResult created = new FriendRequestSendResult();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// game_user is written only when set; guild_name is skipped when null or empty, so an empty
	/// name and a missing name look the same on the wire and neither sets the property when read.
	/// </summary>
	private static void Write(FriendSearchInfo value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendSearchInfo))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendSearchInfo), value.GetType());
		}
		GameUser game_user = value.game_user;
		if (game_user != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(game_user, writer);
			Write(game_user, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		string guild_name = value.guild_name;
		if (guild_name != null && !(guild_name == string.Empty))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(guild_name, writer);
		}
		// Both permission flags are always written, false included, so a reader always sees fields
		// 3 and 4.
		bool can_send_friend_request = value.can_send_friend_request;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(can_send_friend_request, writer);
		bool can_approve_friend_request = value.can_approve_friend_request;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(can_approve_friend_request, writer);
		// The two request ids are omitted when zero, so a reader that sees no field 5 or 6 leaves
		// those properties untouched.
		uint sending_friend_request_id = value.sending_friend_request_id;
		if (sending_friend_request_id != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(sending_friend_request_id, writer);
		}
		uint approve_pending_friend_request_id = value.approve_pending_friend_request_id;
		if (approve_pending_friend_request_id != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(approve_pending_friend_request_id, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static FriendSearchInfo Read(FriendSearchInfo value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			// In this reader the unknown-field handling sits in the switch's default branch and
			// each case uses break; the result matches the continue-based readers above.
			default:
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.AppendExtensionData(value);
				break;
			case 1:
			{
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The existing game_user is passed as the merge target, and the property changes
				// only when the GameUser reader returns an object.
				GameUser game_user = value.game_user;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				GameUser gameUser = Read(game_user, reader);
				ProtoReader.EndSubItem(token, reader);
				if (gameUser != null)
				{
					value.game_user = gameUser;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// A null result from ReadString never overwrites a name already on the object.
				string text = reader.ReadString();
				if (text != null)
				{
					value.guild_name = text;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.can_send_friend_request = reader.ReadBoolean();
				break;
			}
			case 4:
			{
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.can_approve_friend_request = reader.ReadBoolean();
				break;
			}
			case 5:
			{
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.sending_friend_request_id = reader.ReadUInt32();
				break;
			}
			case 6:
			{
				if (value == null)
				{
					FriendSearchInfo created = new FriendSearchInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.approve_pending_friend_request_id = reader.ReadUInt32();
				break;
			}
			}
		}
		if (value == null)
		{
			FriendSearchInfo created = new FriendSearchInfo();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// user_name is skipped only when null; an empty string is still written as a zero-length field
	/// 1, unlike guild_name and the Gacha resource ids.
	/// </summary>
	private static void Write(FriendSearchParameter value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendSearchParameter))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendSearchParameter), value.GetType());
		}
		string user_name = value.user_name;
		if (user_name != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(user_name, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static FriendSearchParameter Read(FriendSearchParameter value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					FriendSearchParameter created = new FriendSearchParameter();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					value.user_name = text;
				}
				continue;
			}
			}
			if (value == null)
			{
				FriendSearchParameter created = new FriendSearchParameter();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			FriendSearchParameter created = new FriendSearchParameter();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Search entries go out first as repeated field 1 messages; both counts follow in fields 2 and
	/// 3 and are written even when zero.
	/// </summary>
	private static void Write(FriendSearchResult value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(FriendSearchResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FriendSearchResult), value.GetType());
		}
		List<FriendSearchInfo> friend_search_info = value.friend_search_info;
		if (friend_search_info != null)
		{
			foreach (FriendSearchInfo current in friend_search_info)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		uint friend_count = value.friend_count;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(friend_count, writer);
		uint send_friend_request_count = value.send_friend_request_count;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(send_friend_request_count, writer);
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static FriendSearchResult Read(FriendSearchResult value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					FriendSearchResult created = new FriendSearchResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// Each entry is read into a new FriendSearchInfo through the reader above, which
				// in turn passes its nested field 1 to the GameUser reader.
				List<FriendSearchInfo> list = value.friend_search_info;
				if (list == null)
				{
					list = new List<FriendSearchInfo>();
				}
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					FriendSearchInfo item = Read(default(FriendSearchInfo), reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 2:
			{
				if (value == null)
				{
					FriendSearchResult created = new FriendSearchResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.friend_count = reader.ReadUInt32();
				break;
			}
			case 3:
			{
				if (value == null)
				{
					FriendSearchResult created = new FriendSearchResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.send_friend_request_count = reader.ReadUInt32();
				break;
			}
			default:
				if (value == null)
				{
					FriendSearchResult created = new FriendSearchResult();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.AppendExtensionData(value);
				break;
			}
		}
		if (value == null)
		{
			FriendSearchResult created = new FriendSearchResult();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Field order is id, repeated costs, the two optional resource strings, consumedTimes only
	/// when nonzero, then maxBuyTimes and executionCount every time.
	/// </summary>
	private static void Write(Gacha value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(Gacha))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Gacha), value.GetType());
		}
		uint id = value.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		List<GachaCost> costs = value.costs;
		if (costs != null)
		{
			foreach (GachaCost current in costs)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Both resource id strings are skipped when null or empty, so a reader receiving no field
		// 3 or 4 leaves the properties as they were.
		string commercialResourceIDLeft = value.commercialResourceIDLeft;
		if (commercialResourceIDLeft != null && !(commercialResourceIDLeft == string.Empty))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(commercialResourceIDLeft, writer);
		}
		string commercialResourceIDRight = value.commercialResourceIDRight;
		if (commercialResourceIDRight != null && !(commercialResourceIDRight == string.Empty))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(commercialResourceIDRight, writer);
		}
		uint consumedTimes = value.consumedTimes;
		if (consumedTimes != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(consumedTimes, writer);
		}
		// maxBuyTimes is the only field here sent as SignedVariant, the zigzag encoding: 0 becomes
		// 0, -1 becomes 1, 1 becomes 2 and -2 becomes 3, so a small negative number stays one byte
		// instead of ten.
		int maxBuyTimes = value.maxBuyTimes;
		ProtoWriter.WriteFieldHeader(6, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(maxBuyTimes, writer);
		uint executionCount = value.executionCount;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(executionCount, writer);
		ProtoWriter.AppendExtensionData(value, writer);
	}

	private static Gacha Read(Gacha value, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.id = reader.ReadUInt32();
				continue;
			}
			case 2:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				List<GachaCost> list = value.costs;
				if (list == null)
				{
					list = new List<GachaCost>();
				}
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each cost entry is read into a new GachaCost, and consecutive field 2
					// headers are consumed in the same loop, as with the error lists above.
					GachaCost item = Read(default(GachaCost), reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			case 3:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					value.commercialResourceIDLeft = text;
				}
				continue;
			}
			case 4:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					value.commercialResourceIDRight = text;
				}
				continue;
			}
			case 5:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.consumedTimes = reader.ReadUInt32();
				continue;
			}
			case 6:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				// The hint must come before ReadInt32 so the zigzag value is decoded; without it,
				// a -1 that was written as wire value 1 would read back as 1.
				reader.Hint(WireType.SignedVariant);
				value.maxBuyTimes = reader.ReadInt32();
				continue;
			}
			case 7:
			{
				if (value == null)
				{
					Gacha created = new Gacha();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.executionCount = reader.ReadUInt32();
				continue;
			}
			}
			if (value == null)
			{
				Gacha created = new Gacha();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			// Unknown Gacha fields are kept as extension data, and the Gacha Write adds them back
			// after field 7.
			reader.AppendExtensionData(value);
		}
		if (value == null)
		{
			Gacha created = new Gacha();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
}
