/*
 * Pairs of static Write and Read methods encode and decode several message types in the
 * protobuf-net wire format, each by fixed field numbers. Each Write checks that the instance is
 * exactly the declared type and writes its fields in ascending field-number order. Nested messages
 * are written through the matching Write overload between StartSubItem and EndSubItem, and any
 * unknown fields kept from an earlier read are appended last. Each Read loops over field headers
 * and creates the target on first use, registering it with NoteObject. It merges known fields into
 * that target, stores unknown ones as extension data and always returns a non-null instance. The
 * present kind enum is mapped to explicit wire numbers 0 to 3 in both directions.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using App.Models;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Encodes a ReceivedPresent as fields 1 to 5. Field 1 (the kind) is always written, the three
	/// content sub-messages only when non-null, and the id only when non-zero, so a reader that
	/// finds no field 5 leaves presentID as its target already has it.
	/// </summary>
	private static void Write(ReceivedPresent a, ProtoWriter b)
	{
		// Only the exact type is accepted; a derived instance throws here rather than being
		// written with fields this method does not know about.
		if (a.GetType() != typeof(ReceivedPresent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ReceivedPresent), a.GetType());
		}
		ReceivedPresent.ReceivedPresentType receivedPresentType = a.type;
		// The kind goes out as an explicit number from the switch rather than the enum's
		// underlying value, so the wire value depends only on this table; for example Character is
		// sent as 2.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (receivedPresentType)
		{
		case ReceivedPresent.ReceivedPresentType.Item:
			ProtoWriter.WriteInt32(0, b);
			break;
		case ReceivedPresent.ReceivedPresentType.Equipment:
			ProtoWriter.WriteInt32(1, b);
			break;
		case ReceivedPresent.ReceivedPresentType.Character:
			ProtoWriter.WriteInt32(2, b);
			break;
		case ReceivedPresent.ReceivedPresentType.SummonTicketItem:
			ProtoWriter.WriteInt32(3, b);
			break;
		default:
			// An enum value outside the four listed cases, such as one cast from an arbitrary int,
			// throws instead of writing a number the reader would reject.
			ProtoWriter.ThrowEnumException(b, receivedPresentType);
			break;
		}
		ReceivedContentCharacter character = a.character;
		if (character != null)
		{
			// StartSubItem and EndSubItem bracket the nested Write so the library can emit the
			// length prefix of the sub-message; each token must be ended before the next field
			// header is written.
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(character, b);
			ProtoSerializer.Write(character, b);
			ProtoWriter.EndSubItem(token, b);
		}
		ReceivedContentEquipment equipment = a.equipment;
		if (equipment != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken token2 = ProtoWriter.StartSubItem(equipment, b);
			ProtoSerializer.Write(equipment, b);
			ProtoWriter.EndSubItem(token2, b);
		}
		ReceivedContentItem item = a.item;
		if (item != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken token3 = ProtoWriter.StartSubItem(item, b);
			ProtoSerializer.Write(item, b);
			ProtoWriter.EndSubItem(token3, b);
		}
		uint presentID = a.presentID;
		// Zero is treated as absent and not written, so a zero id and a missing id look the same
		// on the wire.
		if (presentID != 0u)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteUInt32(presentID, b);
		}
		// Writes back any unknown fields captured by an earlier Read of this object, so fields
		// this code does not recognise survive a read-then-write round trip.
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Decodes a ReceivedPresent by merging: when a is non-null, fields absent from the stream keep
	/// their current values, and nested messages are read into the existing sub-objects rather than
	/// replacing them.
	/// </summary>
	private static ReceivedPresent Read(ReceivedPresent a, ProtoReader b)
	{
		// Holds the decoded kind only until it is stored; a.type is assigned only when field 1
		// appears, so this initial value never reaches the object by itself.
		ReceivedPresent.ReceivedPresentType receivedPresentType = ReceivedPresent.ReceivedPresentType.Item;
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								// Unknown field numbers still force the target to exist, because
								// the skipped bytes are stored on it as extension data for a later
								// Write.
								if (a == null)
								{
									ReceivedPresent receivedPresent = new ReceivedPresent();
									// The new object is registered with the reader before any
									// field is copied into it, which is how protobuf-net tracks
									// objects created during a read.
									ProtoReader.NoteObject(receivedPresent, b);
									a = receivedPresent;
								}
								b.AppendExtensionData(a);
							}
							else
							{
								if (a == null)
								{
									ReceivedPresent receivedPresent2 = new ReceivedPresent();
									ProtoReader.NoteObject(receivedPresent2, b);
									a = receivedPresent2;
								}
								uint presentID = b.ReadUInt32();
								a.presentID = presentID;
							}
						}
						else
						{
							if (a == null)
							{
								ReceivedPresent receivedPresent3 = new ReceivedPresent();
								ProtoReader.NoteObject(receivedPresent3, b);
								a = receivedPresent3;
							}
							// The existing a.item is passed in, so a repeated field 4 merges into
							// the same object; the result is assigned only when non-null, so a
							// null result never clears a present item.
							SubItemToken token = ProtoReader.StartSubItem(b);
							ReceivedContentItem item = ProtoSerializer.Read(a.item, b);
							ProtoReader.EndSubItem(token, b);
							ReceivedContentItem receivedContentItem = item;
							if (receivedContentItem != null)
							{
								a.item = receivedContentItem;
							}
						}
					}
					else
					{
						if (a == null)
						{
							ReceivedPresent receivedPresent4 = new ReceivedPresent();
							ProtoReader.NoteObject(receivedPresent4, b);
							a = receivedPresent4;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						ReceivedContentEquipment equipment = ProtoSerializer.Read(a.equipment, b);
						ProtoReader.EndSubItem(token2, b);
						ReceivedContentEquipment receivedContentEquipment = equipment;
						if (receivedContentEquipment != null)
						{
							a.equipment = receivedContentEquipment;
						}
					}
				}
				else
				{
					if (a == null)
					{
						ReceivedPresent receivedPresent5 = new ReceivedPresent();
						ProtoReader.NoteObject(receivedPresent5, b);
						a = receivedPresent5;
					}
					SubItemToken token3 = ProtoReader.StartSubItem(b);
					ReceivedContentCharacter character = ProtoSerializer.Read(a.character, b);
					ProtoReader.EndSubItem(token3, b);
					ReceivedContentCharacter receivedContentCharacter = character;
					if (receivedContentCharacter != null)
					{
						a.character = receivedContentCharacter;
					}
				}
			}
			else
			{
				if (a == null)
				{
					ReceivedPresent receivedPresent6 = new ReceivedPresent();
					ProtoReader.NoteObject(receivedPresent6, b);
					a = receivedPresent6;
				}
				// The wire number is mapped back through the same table as Write: 0 Item, 1
				// Equipment, 2 Character, 3 SummonTicketItem. Any other number, for example 7,
				// throws.
				int num = b.ReadInt32();
				if (num != 0)
				{
					if (num != 1)
					{
						if (num != 2)
						{
							if (num != 3)
							{
								b.ThrowEnumException(typeof(ReceivedPresent.ReceivedPresentType), num);
							}
							else
							{
								receivedPresentType = ReceivedPresent.ReceivedPresentType.SummonTicketItem;
							}
						}
						else
						{
							receivedPresentType = ReceivedPresent.ReceivedPresentType.Character;
						}
					}
					else
					{
						receivedPresentType = ReceivedPresent.ReceivedPresentType.Equipment;
					}
				}
				else
				{
					receivedPresentType = ReceivedPresent.ReceivedPresentType.Item;
				}
				a.type = receivedPresentType;
			}
		}
		// A message with no fields at all, or a zero-length sub-item, still yields a fresh
		// instance, so callers never receive null.
		if (a == null)
		{
			ReceivedPresent receivedPresent7 = new ReceivedPresent();
			ProtoReader.NoteObject(receivedPresent7, b);
			a = receivedPresent7;
		}
		return a;
	}
	/// <summary>
	/// Writes a bare kind as field 1 using the same 0 to 3 table as the ReceivedPresent writer;
	/// unlike the reader below, it emits its own field header.
	/// </summary>
	private static void Write(ReceivedPresent.ReceivedPresentType a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case ReceivedPresent.ReceivedPresentType.Item:
			ProtoWriter.WriteInt32(0, b);
			break;
		case ReceivedPresent.ReceivedPresentType.Equipment:
			ProtoWriter.WriteInt32(1, b);
			break;
		case ReceivedPresent.ReceivedPresentType.Character:
			ProtoWriter.WriteInt32(2, b);
			break;
		case ReceivedPresent.ReceivedPresentType.SummonTicketItem:
			ProtoWriter.WriteInt32(3, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}
	/// <summary>
	/// Reads only the numeric value, so the caller must already have consumed the field header; the
	/// mapping and the throw on unknown numbers match the ReceivedPresent reader.
	/// </summary>
	private static ReceivedPresent.ReceivedPresentType Read(ReceivedPresent.ReceivedPresentType a, ProtoReader b)
	{
		ReceivedPresent.ReceivedPresentType result = ReceivedPresent.ReceivedPresentType.Item;
		int num = b.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						b.ThrowEnumException(typeof(ReceivedPresent.ReceivedPresentType), num);
					}
					else
					{
						result = ReceivedPresent.ReceivedPresentType.SummonTicketItem;
					}
				}
				else
				{
					result = ReceivedPresent.ReceivedPresentType.Character;
				}
			}
			else
			{
				result = ReceivedPresent.ReceivedPresentType.Equipment;
			}
		}
		else
		{
			result = ReceivedPresent.ReceivedPresentType.Item;
		}
		return result;
	}
	/// <summary>
	/// Encodes a payment parameter as two optional strings, purchaseData as field 1 and signature
	/// as field 2. A null string is left out entirely, while an empty string is still written.
	/// </summary>
	private static void Write(ReceiveGooglePlayPaymentParameter a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ReceiveGooglePlayPaymentParameter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ReceiveGooglePlayPaymentParameter), a.GetType());
		}
		string purchaseData = a.purchaseData;
		if (purchaseData != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(purchaseData, b);
		}
		string signature = a.signature;
		if (signature != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(signature, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Any field other than 1 or 2 is kept as extension data; when both strings are absent, the
	/// returned object keeps whatever the target or its constructor held.
	/// </summary>
	private static ReceiveGooglePlayPaymentParameter Read(ReceiveGooglePlayPaymentParameter a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (a == null)
					{
						ReceiveGooglePlayPaymentParameter receiveGooglePlayPaymentParameter = new ReceiveGooglePlayPaymentParameter();
						ProtoReader.NoteObject(receiveGooglePlayPaymentParameter, b);
						a = receiveGooglePlayPaymentParameter;
					}
					b.AppendExtensionData(a);
				}
				else
				{
					if (a == null)
					{
						ReceiveGooglePlayPaymentParameter receiveGooglePlayPaymentParameter2 = new ReceiveGooglePlayPaymentParameter();
						ProtoReader.NoteObject(receiveGooglePlayPaymentParameter2, b);
						a = receiveGooglePlayPaymentParameter2;
					}
					// Only a non-null result overwrites the current signature; a later field 2 in
					// the same stream replaces an earlier one.
					string text = b.ReadString();
					if (text != null)
					{
						a.signature = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					ReceiveGooglePlayPaymentParameter receiveGooglePlayPaymentParameter3 = new ReceiveGooglePlayPaymentParameter();
					ProtoReader.NoteObject(receiveGooglePlayPaymentParameter3, b);
					a = receiveGooglePlayPaymentParameter3;
				}
				string text2 = b.ReadString();
				if (text2 != null)
				{
					a.purchaseData = text2;
				}
			}
		}
		if (a == null)
		{
			ReceiveGooglePlayPaymentParameter receiveGooglePlayPaymentParameter4 = new ReceiveGooglePlayPaymentParameter();
			ProtoReader.NoteObject(receiveGooglePlayPaymentParameter4, b);
			a = receiveGooglePlayPaymentParameter4;
		}
		return a;
	}
	/// <summary>
	/// isSuccess is always written, so false appears on the wire as an explicit field 1 rather than
	/// being omitted.
	/// </summary>
	private static void Write(ReceivePaymentResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ReceivePaymentResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ReceivePaymentResult), a.GetType());
		}
		bool isSuccess = a.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteBoolean(isSuccess, b);
		// code is omitted only when null, whereas message below is also omitted when empty. An
		// empty code therefore round-trips as an empty string, but an empty message reads back as
		// whatever the target already had.
		string text = a.code;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		string message = a.message;
		if (message != null && message != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(message, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Mirrors the writer: field 1 goes to isSuccess, 2 to code and 3 to message, with later
	/// occurrences of the same field overwriting earlier ones.
	/// </summary>
	private static ReceivePaymentResult Read(ReceivePaymentResult a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (a == null)
						{
							ReceivePaymentResult receivePaymentResult = new ReceivePaymentResult();
							ProtoReader.NoteObject(receivePaymentResult, b);
							a = receivePaymentResult;
						}
						b.AppendExtensionData(a);
					}
					else
					{
						if (a == null)
						{
							ReceivePaymentResult receivePaymentResult2 = new ReceivePaymentResult();
							ProtoReader.NoteObject(receivePaymentResult2, b);
							a = receivePaymentResult2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.message = text;
						}
					}
				}
				else
				{
					if (a == null)
					{
						ReceivePaymentResult receivePaymentResult3 = new ReceivePaymentResult();
						ProtoReader.NoteObject(receivePaymentResult3, b);
						a = receivePaymentResult3;
					}
					string text2 = b.ReadString();
					if (text2 != null)
					{
						a.code = text2;
					}
				}
			}
			else
			{
				if (a == null)
				{
					ReceivePaymentResult receivePaymentResult4 = new ReceivePaymentResult();
					ProtoReader.NoteObject(receivePaymentResult4, b);
					a = receivePaymentResult4;
				}
				bool isSuccess = b.ReadBoolean();
				a.isSuccess = isSuccess;
			}
		}
		if (a == null)
		{
			ReceivePaymentResult receivePaymentResult5 = new ReceivePaymentResult();
			ProtoReader.NoteObject(receivePaymentResult5, b);
			a = receivePaymentResult5;
		}
		return a;
	}
	/// <summary>
	/// Each id is written as its own field-1 varint rather than as one packed block; for ids 5, 7
	/// and 9 the output holds three field-1 entries. A null list writes nothing.
	/// </summary>
	private static void Write(ReceivePresentParameter a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ReceivePresentParameter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ReceivePresentParameter), a.GetType());
		}
		List<int> presentIds = a.presentIds;
		if (presentIds != null)
		{
			List<int>.Enumerator enumerator = presentIds.GetEnumerator();
			while (enumerator.MoveNext())
			{
				int value = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
				ProtoWriter.WriteInt32(value, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Accepts presentIds in either repeated encoding, so both this serializer's unpacked output
	/// and a packed stream decode to the same ids.
	/// </summary>
	private static ReceivePresentParameter Read(ReceivePresentParameter a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (a == null)
				{
					ReceivePresentParameter receivePresentParameter = new ReceivePresentParameter();
					ProtoReader.NoteObject(receivePresentParameter, b);
					a = receivePresentParameter;
				}
				b.AppendExtensionData(a);
			}
			else
			{
				if (a == null)
				{
					ReceivePresentParameter receivePresentParameter2 = new ReceivePresentParameter();
					ProtoReader.NoteObject(receivePresentParameter2, b);
					a = receivePresentParameter2;
				}
				List<int> presentIds = a.presentIds;
				if (presentIds == null)
				{
					presentIds = new List<int>();
				}
				// A length-delimited field 1 is the packed form: all ids sit in one sub-item and
				// are read as varints until it is exhausted.
				if (b.WireType == WireType.String)
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					while (ProtoReader.HasSubValue(WireType.Variant, b))
					{
						presentIds.Add(b.ReadInt32());
					}
					ProtoReader.EndSubItem(token, b);
				}
				else
				{
					// The unpacked form reads one id, then keeps consuming headers while the next
					// one is again field 1, so a run such as 5, 7, 9 is read in one pass; a header
					// with another number is left for the outer loop.
					int field = b.FieldNumber;
					do
					{
						presentIds.Add(b.ReadInt32());
					}
					while (b.TryReadFieldHeader(field));
				}
			}
		}
		if (a == null)
		{
			ReceivePresentParameter receivePresentParameter3 = new ReceivePresentParameter();
			ProtoReader.NoteObject(receivePresentParameter3, b);
			a = receivePresentParameter3;
		}
		return a;
	}
	/// <summary>
	/// unreceivedCount and isSuccess are always written, while the three lists and newOpenEpisode
	/// are written only when non-null. Each list element becomes a separate length-delimited entry
	/// carrying the list's field number.
	/// </summary>
	private static void Write(ReceivePresentResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ReceivePresentResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ReceivePresentResult), a.GetType());
		}
		int unreceivedCount = a.unreceivedCount;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(unreceivedCount, b);
		// Elements are written in list order, and the reader appends them in the order read, so
		// list order survives a round trip.
		List<NewCharacter> newCharacter = a.newCharacter;
		if (newCharacter != null)
		{
			List<NewCharacter>.Enumerator enumerator = newCharacter.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NewCharacter value = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(value, b);
				ProtoSerializer.Write(value, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		List<ReceivedPresent> received = a.received;
		if (received != null)
		{
			List<ReceivedPresent>.Enumerator enumerator2 = received.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				ReceivedPresent value2 = enumerator2.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(value2, b);
				ProtoSerializer.Write(value2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
		NewOpenCharacterEpisode newOpenEpisode = a.newOpenEpisode;
		if (newOpenEpisode != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken token3 = ProtoWriter.StartSubItem(newOpenEpisode, b);
			ProtoSerializer.Write(newOpenEpisode, b);
			ProtoWriter.EndSubItem(token3, b);
		}
		// Unlike RefusedScoutResult, which carries one error, this result carries a list of errors
		// written as repeated field 5.
		List<App.Models.Error> error = a.error;
		if (error != null)
		{
			List<App.Models.Error>.Enumerator enumerator3 = error.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				App.Models.Error value3 = enumerator3.Current;
				ProtoWriter.WriteFieldHeader(5, WireType.String, b);
				SubItemToken token4 = ProtoWriter.StartSubItem(value3, b);
				ProtoSerializer.Write(value3, b);
				ProtoWriter.EndSubItem(token4, b);
			}
		}
		// isSuccess goes last as field 6 even though it is a scalar; the Read below accepts fields
		// in any order, so this position has no effect on decoding.
		bool isSuccess = a.isSuccess;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
		ProtoWriter.WriteBoolean(isSuccess, b);
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Lists are extended rather than replaced: each run of entries with the same field number is
	/// appended element by element, and newOpenEpisode is merged into the existing object.
	/// </summary>
	private static ReceivePresentResult Read(ReceivePresentResult a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									if (a == null)
									{
										ReceivePresentResult receivePresentResult = new ReceivePresentResult();
										ProtoReader.NoteObject(receivePresentResult, b);
										a = receivePresentResult;
									}
									b.AppendExtensionData(a);
								}
								else
								{
									if (a == null)
									{
										ReceivePresentResult receivePresentResult2 = new ReceivePresentResult();
										ProtoReader.NoteObject(receivePresentResult2, b);
										a = receivePresentResult2;
									}
									bool isSuccess = b.ReadBoolean();
									a.isSuccess = isSuccess;
								}
							}
							else
							{
								if (a == null)
								{
									ReceivePresentResult receivePresentResult3 = new ReceivePresentResult();
									ProtoReader.NoteObject(receivePresentResult3, b);
									a = receivePresentResult3;
								}
								List<App.Models.Error> list = a.error;
								if (list == null)
								{
									list = new List<App.Models.Error>();
								}
								// Captures the current field number so the do-while keeps reading
								// error entries while the next header is also field 5, stopping at
								// the first other number.
								int field = b.FieldNumber;
								do
								{
									List<App.Models.Error> list2 = list;
									SubItemToken token = ProtoReader.StartSubItem(b);
									// Each element is read with a null target, so every entry
									// becomes a new object instead of merging into an earlier one.
									App.Models.Error item = ProtoSerializer.Read((App.Models.Error)null, b);
									ProtoReader.EndSubItem(token, b);
									list2.Add(item);
								}
								while (b.TryReadFieldHeader(field));
							}
						}
						else
						{
							if (a == null)
							{
								ReceivePresentResult receivePresentResult4 = new ReceivePresentResult();
								ProtoReader.NoteObject(receivePresentResult4, b);
								a = receivePresentResult4;
							}
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							// Unlike list elements, the single episode is read into the existing
							// a.newOpenEpisode, so a second field 4 merges into the first.
							NewOpenCharacterEpisode newOpenCharacterEpisode = ProtoSerializer.Read(a.newOpenEpisode, b);
							ProtoReader.EndSubItem(token2, b);
							NewOpenCharacterEpisode newOpenCharacterEpisode2 = newOpenCharacterEpisode;
							if (newOpenCharacterEpisode2 != null)
							{
								a.newOpenEpisode = newOpenCharacterEpisode2;
							}
						}
					}
					else
					{
						if (a == null)
						{
							ReceivePresentResult receivePresentResult5 = new ReceivePresentResult();
							ProtoReader.NoteObject(receivePresentResult5, b);
							a = receivePresentResult5;
						}
						List<ReceivedPresent> list3 = a.received;
						if (list3 == null)
						{
							list3 = new List<ReceivedPresent>();
						}
						int field2 = b.FieldNumber;
						do
						{
							List<ReceivedPresent> list4 = list3;
							SubItemToken token3 = ProtoReader.StartSubItem(b);
							ReceivedPresent item2 = ProtoSerializer.Read((ReceivedPresent)null, b);
							ProtoReader.EndSubItem(token3, b);
							list4.Add(item2);
						}
						while (b.TryReadFieldHeader(field2));
					}
				}
				else
				{
					if (a == null)
					{
						ReceivePresentResult receivePresentResult6 = new ReceivePresentResult();
						ProtoReader.NoteObject(receivePresentResult6, b);
						a = receivePresentResult6;
					}
					List<NewCharacter> list5 = a.newCharacter;
					if (list5 == null)
					{
						list5 = new List<NewCharacter>();
					}
					int field3 = b.FieldNumber;
					do
					{
						List<NewCharacter> list6 = list5;
						SubItemToken token4 = ProtoReader.StartSubItem(b);
						NewCharacter item3 = ProtoSerializer.Read((NewCharacter)null, b);
						ProtoReader.EndSubItem(token4, b);
						list6.Add(item3);
					}
					while (b.TryReadFieldHeader(field3));
				}
			}
			else
			{
				if (a == null)
				{
					ReceivePresentResult receivePresentResult7 = new ReceivePresentResult();
					ProtoReader.NoteObject(receivePresentResult7, b);
					a = receivePresentResult7;
				}
				int unreceivedCount = b.ReadInt32();
				a.unreceivedCount = unreceivedCount;
			}
		}
		if (a == null)
		{
			ReceivePresentResult receivePresentResult8 = new ReceivePresentResult();
			ProtoReader.NoteObject(receivePresentResult8, b);
			a = receivePresentResult8;
		}
		return a;
	}
	/// <summary>
	/// Writes a recommended user entry: the id, level, last-login value and both flags are always
	/// written, including zeros and false, and the nested user is written only when present.
	/// </summary>
	private static void Write(RecommendUserListResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RecommendUserListResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RecommendUserListResult), a.GetType());
		}
		int friendUserID = a.friendUserID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(friendUserID, b);
		GameUser userData = a.userData;
		if (userData != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(userData, b);
			ProtoSerializer.Write(userData, b);
			ProtoWriter.EndSubItem(token, b);
		}
		int level = a.level;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		ProtoWriter.WriteInt32(level, b);
		uint lastLogin = a.lastLogin;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
		ProtoWriter.WriteUInt32(lastLogin, b);
		bool isRequest = a.isRequest;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
		ProtoWriter.WriteBoolean(isRequest, b);
		bool isApproval = a.isApproval;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
		ProtoWriter.WriteBoolean(isApproval, b);
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Fields map as 1 friendUserID, 2 userData, 3 level, 4 lastLogin, 5 isRequest and 6
	/// isApproval. userData is merged into the existing object, and only a non-null result replaces
	/// it.
	/// </summary>
	private static RecommendUserListResult Read(RecommendUserListResult a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									if (a == null)
									{
										RecommendUserListResult recommendUserListResult = new RecommendUserListResult();
										ProtoReader.NoteObject(recommendUserListResult, b);
										a = recommendUserListResult;
									}
									b.AppendExtensionData(a);
								}
								else
								{
									if (a == null)
									{
										RecommendUserListResult recommendUserListResult2 = new RecommendUserListResult();
										ProtoReader.NoteObject(recommendUserListResult2, b);
										a = recommendUserListResult2;
									}
									bool isApproval = b.ReadBoolean();
									a.isApproval = isApproval;
								}
							}
							else
							{
								if (a == null)
								{
									RecommendUserListResult recommendUserListResult3 = new RecommendUserListResult();
									ProtoReader.NoteObject(recommendUserListResult3, b);
									a = recommendUserListResult3;
								}
								bool isRequest = b.ReadBoolean();
								a.isRequest = isRequest;
							}
						}
						else
						{
							if (a == null)
							{
								RecommendUserListResult recommendUserListResult4 = new RecommendUserListResult();
								ProtoReader.NoteObject(recommendUserListResult4, b);
								a = recommendUserListResult4;
							}
							// lastLogin is read as an unsigned varint to match the WriteUInt32
							// used by the writer.
							uint lastLogin = b.ReadUInt32();
							a.lastLogin = lastLogin;
						}
					}
					else
					{
						if (a == null)
						{
							RecommendUserListResult recommendUserListResult5 = new RecommendUserListResult();
							ProtoReader.NoteObject(recommendUserListResult5, b);
							a = recommendUserListResult5;
						}
						int level = b.ReadInt32();
						a.level = level;
					}
				}
				else
				{
					if (a == null)
					{
						RecommendUserListResult recommendUserListResult6 = new RecommendUserListResult();
						ProtoReader.NoteObject(recommendUserListResult6, b);
						a = recommendUserListResult6;
					}
					SubItemToken token = ProtoReader.StartSubItem(b);
					GameUser gameUser = ProtoSerializer.Read(a.userData, b);
					ProtoReader.EndSubItem(token, b);
					GameUser gameUser2 = gameUser;
					if (gameUser2 != null)
					{
						a.userData = gameUser2;
					}
				}
			}
			else
			{
				if (a == null)
				{
					RecommendUserListResult recommendUserListResult7 = new RecommendUserListResult();
					ProtoReader.NoteObject(recommendUserListResult7, b);
					a = recommendUserListResult7;
				}
				int friendUserID = b.ReadInt32();
				a.friendUserID = friendUserID;
			}
		}
		if (a == null)
		{
			RecommendUserListResult recommendUserListResult8 = new RecommendUserListResult();
			ProtoReader.NoteObject(recommendUserListResult8, b);
			a = recommendUserListResult8;
		}
		return a;
	}
	/// <summary>
	/// Encodes a refusal result as an always-present isSuccess in field 1 and an optional single
	/// error in field 2, followed by any stored extension data.
	/// </summary>
	private static void Write(RefusedScoutResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RefusedScoutResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RefusedScoutResult), a.GetType());
		}
		bool isSuccess = a.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteBoolean(isSuccess, b);
		App.Models.Error error = a.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(error, b);
			ProtoSerializer.Write(error, b);
			ProtoWriter.EndSubItem(token, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
}
