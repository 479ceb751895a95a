/*
 * Encodes and decodes several character-related models as protocol buffer messages, using
 * protobuf-net's ProtoWriter and ProtoReader through pairs of static Write and Read overloads on a
 * partial serializer class. Each Write rejects subclasses and emits known fields in ascending
 * field-number order. It then emits any unknown fields that were stored on the object. Each
 * message Read loops over field headers, creates its target on the first field when given null,
 * and keeps unrecognized fields as extension data so a later Write sends them again. Nested
 * messages sit inside StartSubItem/EndSubItem tokens and are decoded by calling the matching Read
 * overload, so these overloads call one another and other overloads of the same partial class.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Maps the wire number to a UnitType: 0 is ATTACKER, 1 DEFENDER, 2 HEALER, 3 TRICKY and 4
	/// BALANCE. Renumbering a member changes what stored data decodes to.
	/// </summary>
	private static App.Models.CharacterGroupMaster.UnitType Read(App.Models.CharacterGroupMaster.UnitType value, ProtoBuf.ProtoReader source)
	{
		// Every matched case overwrites this enum default before it is returned.
		App.Models.CharacterGroupMaster.UnitType result = default(App.Models.CharacterGroupMaster.UnitType);
		// The wire value is read as a signed 32-bit varint, and the switch selects the member by
		// that number, not by declaration position.
		int number = source.ReadInt32();
		switch (number)
		{
		case 0:
			result = App.Models.CharacterGroupMaster.UnitType.ATTACKER;
			break;
		case 1:
			result = App.Models.CharacterGroupMaster.UnitType.DEFENDER;
			break;
		case 2:
			result = App.Models.CharacterGroupMaster.UnitType.HEALER;
			break;
		case 3:
			result = App.Models.CharacterGroupMaster.UnitType.TRICKY;
			break;
		case 4:
			result = App.Models.CharacterGroupMaster.UnitType.BALANCE;
			break;
		default:
			// Numbers outside 0 to 4, such as 5 or -1, land here and are reported through the
			// reader's enum exception rather than being cast to an undefined member.
			source.ThrowEnumException(typeof(App.Models.CharacterGroupMaster.UnitType), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Writes groupID as field 1, then each acquisition as a length-delimited field 2, then the
	/// retained extension data.
	/// </summary>
	private static void Write(App.Models.CharacterLibraryContent obj, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted, because a subclass would carry members this writer
		// cannot encode. A null obj already fails at GetType.
		Type type = obj.GetType();
		if (type != typeof(App.Models.CharacterLibraryContent))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterLibraryContent), type);
		}
		// groupID is written even when it is 0. For example, groupID 5 becomes the header byte
		// 0x08 (field 1, varint) followed by 0x05.
		uint groupID = obj.groupID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(groupID, dest);
		List<App.Models.CharacterAcquisition> characterAcquisitions = obj.characterAcquisitions;
		// A null list writes nothing, which on the wire looks the same as an empty list.
		if (characterAcquisitions != null)
		{
			List<App.Models.CharacterAcquisition>.Enumerator enumerator = characterAcquisitions.GetEnumerator();
			while (enumerator.MoveNext())
			{
				App.Models.CharacterAcquisition current = enumerator.Current;
				// Each element gets its own field-2 header, so the list is sent as repeated
				// entries rather than one packed block.
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				// StartSubItem opens a length-prefixed region for the nested message, and
				// EndSubItem with the same token closes it. The calls must stay paired around the
				// nested Write.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				ProtoSerializer.Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Extension data goes last, after all known fields.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Decodes a CharacterLibraryContent into obj, or into a new instance when obj is null. Reading
	/// stops when the reader reports no further field header.
	/// </summary>
	private static App.Models.CharacterLibraryContent Read(App.Models.CharacterLibraryContent obj, ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop.
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					// The instance is created only on the first field and passed to NoteObject
					// right after construction, before any field is read into it.
					if (obj == null)
					{
						App.Models.CharacterLibraryContent characterLibraryContent = new App.Models.CharacterLibraryContent();
						ProtoBuf.ProtoReader.NoteObject(characterLibraryContent, source);
						obj = characterLibraryContent;
					}
					// Any field number other than 1 or 2 is kept as raw extension data on obj
					// rather than being discarded.
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						App.Models.CharacterLibraryContent characterLibraryContent2 = new App.Models.CharacterLibraryContent();
						ProtoBuf.ProtoReader.NoteObject(characterLibraryContent2, source);
						obj = characterLibraryContent2;
					}
					List<App.Models.CharacterAcquisition> list = obj.characterAcquisitions;
					if (list == null)
					{
						list = new List<App.Models.CharacterAcquisition>();
					}
					// The current field number is saved so the do-while keeps taking directly
					// following field-2 entries with TryReadFieldHeader. A different number ends
					// the loop and returns to the outer header loop.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<App.Models.CharacterAcquisition> target = list;
						// Each entry is a length-delimited sub-item. The token must be ended after
						// the element Read so the reader moves past exactly that entry.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes the element overload build a fresh
						// CharacterAcquisition for every entry.
						App.Models.CharacterAcquisition item = ProtoSerializer.Read((App.Models.CharacterAcquisition)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
			}
			else
			{
				if (obj == null)
				{
					App.Models.CharacterLibraryContent characterLibraryContent3 = new App.Models.CharacterLibraryContent();
					ProtoBuf.ProtoReader.NoteObject(characterLibraryContent3, source);
					obj = characterLibraryContent3;
				}
				// If field 1 occurs more than once, the last value read wins.
				uint value = source.ReadUInt32();
				obj.groupID = value;
			}
		}
		// Input with no fields leaves obj null, so an empty instance is created here. The method
		// therefore never returns null.
		if (obj == null)
		{
			App.Models.CharacterLibraryContent characterLibraryContent4 = new App.Models.CharacterLibraryContent();
			ProtoBuf.ProtoReader.NoteObject(characterLibraryContent4, source);
			obj = characterLibraryContent4;
		}
		return obj;
	}
	/// <summary>
	/// Writes the message strings as fields 1 to 5 and 7. Field 6 is not used by this type.
	/// </summary>
	private static void Write(App.Models.CharacterMessage obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(App.Models.CharacterMessage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterMessage), type);
		}
		string content = obj.content;
		// content is the only string tested for null alone. An empty content is still sent as
		// field 1 with length 0 (bytes 0A 00), while the strings below are skipped when empty.
		if (content != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(content, dest);
		}
		string characterResourceIDLeft = obj.characterResourceIDLeft;
		// An empty or null left resource ID produces no field 2 at all, so a reader leaves its
		// property at whatever value it had.
		if (!string.IsNullOrEmpty(characterResourceIDLeft))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(characterResourceIDLeft, dest);
		}
		string characterResourceIDRight = obj.characterResourceIDRight;
		if (!string.IsNullOrEmpty(characterResourceIDRight))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(characterResourceIDRight, dest);
		}
		string characterName = obj.characterName;
		if (!string.IsNullOrEmpty(characterName))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(characterName, dest);
		}
		string characterResourceIDCenter = obj.characterResourceIDCenter;
		if (!string.IsNullOrEmpty(characterResourceIDCenter))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(characterResourceIDCenter, dest);
		}
		string voiceResourceID = obj.voiceResourceID;
		if (!string.IsNullOrEmpty(voiceResourceID))
		{
			// voiceResourceID uses field 7. Fields 5 and 7 are not adjacent numbers.
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(voiceResourceID, dest);
		}
		// Unknown fields kept from an earlier Read are written after the known strings.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Decodes a CharacterMessage by checking each field number in turn. Each known string field
	/// sets one property, and anything else becomes extension data.
	/// </summary>
	private static App.Models.CharacterMessage Read(App.Models.CharacterMessage obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								// Field 6 and every other unrecognized number fall through to
								// here.
								if (field != 7)
								{
									if (obj == null)
									{
										App.Models.CharacterMessage characterMessage = new App.Models.CharacterMessage();
										ProtoBuf.ProtoReader.NoteObject(characterMessage, source);
										obj = characterMessage;
									}
									// The unknown field's raw bytes are kept on obj so a later
									// Write re-emits them.
									source.AppendExtensionData(obj);
								}
								else
								{
									if (obj == null)
									{
										App.Models.CharacterMessage characterMessage2 = new App.Models.CharacterMessage();
										ProtoBuf.ProtoReader.NoteObject(characterMessage2, source);
										obj = characterMessage2;
									}
									string text = source.ReadString();
									// Only a non-null result replaces the property. When the same
									// field repeats, the last one wins.
									if (text != null)
									{
										obj.voiceResourceID = text;
									}
								}
							}
							else
							{
								if (obj == null)
								{
									App.Models.CharacterMessage characterMessage3 = new App.Models.CharacterMessage();
									ProtoBuf.ProtoReader.NoteObject(characterMessage3, source);
									obj = characterMessage3;
								}
								string text2 = source.ReadString();
								if (text2 != null)
								{
									obj.characterResourceIDCenter = text2;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								App.Models.CharacterMessage characterMessage4 = new App.Models.CharacterMessage();
								ProtoBuf.ProtoReader.NoteObject(characterMessage4, source);
								obj = characterMessage4;
							}
							string text3 = source.ReadString();
							if (text3 != null)
							{
								obj.characterName = text3;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							App.Models.CharacterMessage characterMessage5 = new App.Models.CharacterMessage();
							ProtoBuf.ProtoReader.NoteObject(characterMessage5, source);
							obj = characterMessage5;
						}
						string text4 = source.ReadString();
						if (text4 != null)
						{
							obj.characterResourceIDRight = text4;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						App.Models.CharacterMessage characterMessage6 = new App.Models.CharacterMessage();
						ProtoBuf.ProtoReader.NoteObject(characterMessage6, source);
						obj = characterMessage6;
					}
					string text5 = source.ReadString();
					if (text5 != null)
					{
						obj.characterResourceIDLeft = text5;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					App.Models.CharacterMessage characterMessage7 = new App.Models.CharacterMessage();
					ProtoBuf.ProtoReader.NoteObject(characterMessage7, source);
					obj = characterMessage7;
				}
				string text6 = source.ReadString();
				if (text6 != null)
				{
					obj.content = text6;
				}
			}
		}
		// With no fields read, an empty CharacterMessage is returned instead of null.
		if (obj == null)
		{
			App.Models.CharacterMessage characterMessage8 = new App.Models.CharacterMessage();
			ProtoBuf.ProtoReader.NoteObject(characterMessage8, source);
			obj = characterMessage8;
		}
		return obj;
	}
	/// <summary>
	/// Writes normal episodes as repeated field 1 and secret episodes as repeated field 2, each as
	/// a nested message. The optional character follows as field 3.
	/// </summary>
	private static void Write(App.Models.CharacterScenario obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(App.Models.CharacterScenario))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterScenario), type);
		}
		List<App.Models.CharacterEpisode> normalEpisodes = obj.normalEpisodes;
		// Each episode list is skipped when null. Otherwise every element is framed as its own
		// sub-item.
		if (normalEpisodes != null)
		{
			List<App.Models.CharacterEpisode>.Enumerator enumerator = normalEpisodes.GetEnumerator();
			while (enumerator.MoveNext())
			{
				App.Models.CharacterEpisode current = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				ProtoSerializer.Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<App.Models.CharacterEpisode> secretEpisodes = obj.secretEpisodes;
		if (secretEpisodes != null)
		{
			List<App.Models.CharacterEpisode>.Enumerator enumerator2 = secretEpisodes.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				App.Models.CharacterEpisode current2 = enumerator2.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current2, dest);
				ProtoSerializer.Write(current2, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
			}
		}
		App.Models.ListableCharacter character = obj.character;
		// A null character omits field 3 entirely.
		if (character != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(character, dest);
			ProtoSerializer.Write(character, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Decodes a CharacterScenario. The two episode fields are repeated lists of nested messages,
	/// and field 3 is a single nested character.
	/// </summary>
	private static App.Models.CharacterScenario Read(App.Models.CharacterScenario obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (obj == null)
						{
							App.Models.CharacterScenario characterScenario = new App.Models.CharacterScenario();
							ProtoBuf.ProtoReader.NoteObject(characterScenario, source);
							obj = characterScenario;
						}
						source.AppendExtensionData(obj);
					}
					else
					{
						if (obj == null)
						{
							App.Models.CharacterScenario characterScenario2 = new App.Models.CharacterScenario();
							ProtoBuf.ProtoReader.NoteObject(characterScenario2, source);
							obj = characterScenario2;
						}
						// The current character is passed to the ListableCharacter Read overload
						// instead of null, the same way these overloads receive an existing
						// instance to fill.
						App.Models.ListableCharacter listableCharacter = obj.character;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						App.Models.ListableCharacter listableCharacter2 = ProtoSerializer.Read(listableCharacter, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						App.Models.ListableCharacter listableCharacter3 = listableCharacter2;
						// The decoded character is assigned only when it is non-null, so a null
						// result keeps the previous value.
						if (listableCharacter3 != null)
						{
							obj.character = listableCharacter3;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						App.Models.CharacterScenario characterScenario3 = new App.Models.CharacterScenario();
						ProtoBuf.ProtoReader.NoteObject(characterScenario3, source);
						obj = characterScenario3;
					}
					List<App.Models.CharacterEpisode> list = obj.secretEpisodes;
					if (list == null)
					{
						list = new List<App.Models.CharacterEpisode>();
					}
					// The field number is saved so consecutive field-2 entries are read in one
					// pass before control returns to the outer loop.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<App.Models.CharacterEpisode> target = list;
						ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
						// Every secret episode starts from null, so each entry becomes a separate
						// CharacterEpisode.
						App.Models.CharacterEpisode item = ProtoSerializer.Read((App.Models.CharacterEpisode)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token2, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
			}
			else
			{
				if (obj == null)
				{
					App.Models.CharacterScenario characterScenario4 = new App.Models.CharacterScenario();
					ProtoBuf.ProtoReader.NoteObject(characterScenario4, source);
					obj = characterScenario4;
				}
				List<App.Models.CharacterEpisode> list2 = obj.normalEpisodes;
				if (list2 == null)
				{
					list2 = new List<App.Models.CharacterEpisode>();
				}
				// This is the same repeated-entry loop as the secret episodes, but for field 1.
				int fieldNumber2 = source.FieldNumber;
				do
				{
					List<App.Models.CharacterEpisode> target2 = list2;
					ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
					App.Models.CharacterEpisode item2 = ProtoSerializer.Read((App.Models.CharacterEpisode)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token3, source);
					target2.Add(item2);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
			}
		}
		// A message with no fields still yields a new CharacterScenario.
		if (obj == null)
		{
			App.Models.CharacterScenario characterScenario5 = new App.Models.CharacterScenario();
			ProtoBuf.ProtoReader.NoteObject(characterScenario5, source);
			obj = characterScenario5;
		}
		return obj;
	}
	/// <summary>
	/// Writes each character ID as its own field-1 varint, for example ID 7 as bytes 08 07. A
	/// negative ID takes the ten-byte varint form that the protobuf standard uses for negative
	/// int32 values.
	/// </summary>
	private static void Write(App.Models.CharacterSeeParameter obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(App.Models.CharacterSeeParameter))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterSeeParameter), type);
		}
		List<int> characterIdList = obj.characterIdList;
		// A null ID list writes no field 1.
		if (characterIdList != null)
		{
			List<int>.Enumerator enumerator = characterIdList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(current, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Decodes the character ID list. It accepts both separate entries and one packed block for
	/// field 1.
	/// </summary>
	private static App.Models.CharacterSeeParameter Read(App.Models.CharacterSeeParameter obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (obj == null)
				{
					App.Models.CharacterSeeParameter characterSeeParameter = new App.Models.CharacterSeeParameter();
					ProtoBuf.ProtoReader.NoteObject(characterSeeParameter, source);
					obj = characterSeeParameter;
				}
				source.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					App.Models.CharacterSeeParameter characterSeeParameter2 = new App.Models.CharacterSeeParameter();
					ProtoBuf.ProtoReader.NoteObject(characterSeeParameter2, source);
					obj = characterSeeParameter2;
				}
				List<int> list = obj.characterIdList;
				if (list == null)
				{
					list = new List<int>();
				}
				// A non-length-delimited wire type means unpacked entries, so consecutive field-1
				// varints are read one per header.
				if (source.WireType != ProtoBuf.WireType.String)
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// The length-delimited form is a packed block. For example, IDs 1 and 2 arrive
					// as 0A 02 01 02, and all varints inside the block are read until it is used
					// up.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// HasSubValue stays true while bytes remain in the packed block. EndSubItem
					// then checks that the block was consumed.
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list.Add(source.ReadInt32());
					}
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
			}
		}
		// Without any fields, an empty CharacterSeeParameter is returned.
		if (obj == null)
		{
			App.Models.CharacterSeeParameter characterSeeParameter3 = new App.Models.CharacterSeeParameter();
			ProtoBuf.ProtoReader.NoteObject(characterSeeParameter3, source);
			obj = characterSeeParameter3;
		}
		return obj;
	}
	/// <summary>
	/// Writes all fifteen scalar stats unconditionally, including zero values. The equipment list
	/// follows as field 100.
	/// </summary>
	private static void Write(App.Models.CharacterStatus obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(App.Models.CharacterStatus))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterStatus), type);
		}
		uint hp = obj.hp;
		// Integer stats use varints. For example, hp 300 becomes header 0x08 followed by AC 02.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(hp, dest);
		uint attack = obj.attack;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(attack, dest);
		uint defence = obj.defence;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(defence, dest);
		uint agility = obj.agility;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(agility, dest);
		float guardRate = obj.guardRate;
		// Rate stats are 32-bit floats in Fixed32 form. For example, guardRate 0.5 becomes header
		// byte 0x2D followed by four little-endian IEEE 754 bytes.
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(guardRate, dest);
		float criticalRate = obj.criticalRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(criticalRate, dest);
		float additionalAttackRate = obj.additionalAttackRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(additionalAttackRate, dest);
		float unexpectedAttackRate = obj.unexpectedAttackRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(unexpectedAttackRate, dest);
		float counterAttackRate = obj.counterAttackRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(counterAttackRate, dest);
		float criticalAttackDamageRate = obj.criticalAttackDamageRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(criticalAttackDamageRate, dest);
		uint hate = obj.hate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(hate, dest);
		float debuffEffectiveRate = obj.debuffEffectiveRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(debuffEffectiveRate, dest);
		float debuffTolerant = obj.debuffTolerant;
		ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(debuffTolerant, dest);
		float avoidRate = obj.avoidRate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(avoidRate, dest);
		// unitChageTime is field 15, the last scalar before the gap up to 100.
		uint unitChageTime = obj.unitChageTime;
		ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(unitChageTime, dest);
		List<App.Models.Equipment> equipments = obj.equipments;
		if (equipments != null)
		{
			List<App.Models.Equipment>.Enumerator enumerator = equipments.GetEnumerator();
			while (enumerator.MoveNext())
			{
				App.Models.Equipment current = enumerator.Current;
				// Field 100 with the length-delimited type needs a two-byte header, A2 06, because
				// (100 << 3) | 2 = 802 does not fit in one varint byte.
				ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				ProtoSerializer.Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Extension data is appended after the equipment entries.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Decodes a CharacterStatus by switching on the field number. Cases 1 to 15 each set one
	/// scalar, and the default branch handles field 100 and unknown numbers.
	/// </summary>
	private static App.Models.CharacterStatus Read(App.Models.CharacterStatus obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus, source);
					obj = characterStatus;
				}
				// Each scalar case reads the value with the matching wire reader. If a field
				// repeats, the later value overwrites the earlier one.
				uint uintValue = source.ReadUInt32();
				obj.hp = uintValue;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus2 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus2, source);
					obj = characterStatus2;
				}
				uint uintValue = source.ReadUInt32();
				obj.attack = uintValue;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus3 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus3, source);
					obj = characterStatus3;
				}
				uint uintValue = source.ReadUInt32();
				obj.defence = uintValue;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus4 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus4, source);
					obj = characterStatus4;
				}
				uint uintValue = source.ReadUInt32();
				obj.agility = uintValue;
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus5 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus5, source);
					obj = characterStatus5;
				}
				// Float fields are read with ReadSingle, matching the Fixed32 form used by Write.
				float floatValue = source.ReadSingle();
				obj.guardRate = floatValue;
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus6 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus6, source);
					obj = characterStatus6;
				}
				float floatValue = source.ReadSingle();
				obj.criticalRate = floatValue;
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus7 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus7, source);
					obj = characterStatus7;
				}
				float floatValue = source.ReadSingle();
				obj.additionalAttackRate = floatValue;
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus8 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus8, source);
					obj = characterStatus8;
				}
				float floatValue = source.ReadSingle();
				obj.unexpectedAttackRate = floatValue;
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus9 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus9, source);
					obj = characterStatus9;
				}
				float floatValue = source.ReadSingle();
				obj.counterAttackRate = floatValue;
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus10 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus10, source);
					obj = characterStatus10;
				}
				float floatValue = source.ReadSingle();
				obj.criticalAttackDamageRate = floatValue;
				break;
			}
			case 11:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus11 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus11, source);
					obj = characterStatus11;
				}
				uint uintValue = source.ReadUInt32();
				obj.hate = uintValue;
				break;
			}
			case 12:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus12 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus12, source);
					obj = characterStatus12;
				}
				float floatValue = source.ReadSingle();
				obj.debuffEffectiveRate = floatValue;
				break;
			}
			case 13:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus13 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus13, source);
					obj = characterStatus13;
				}
				float floatValue = source.ReadSingle();
				obj.debuffTolerant = floatValue;
				break;
			}
			case 14:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus14 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus14, source);
					obj = characterStatus14;
				}
				float floatValue = source.ReadSingle();
				obj.avoidRate = floatValue;
				break;
			}
			case 15:
			{
				if (obj == null)
				{
					App.Models.CharacterStatus characterStatus15 = new App.Models.CharacterStatus();
					ProtoBuf.ProtoReader.NoteObject(characterStatus15, source);
					obj = characterStatus15;
				}
				uint uintValue = source.ReadUInt32();
				obj.unitChageTime = uintValue;
				break;
			}
			// Field 100 is not a case label, so it is tested here alongside the unknown-field
			// path.
			default:
				if (field != 100)
				{
					if (obj == null)
					{
						App.Models.CharacterStatus characterStatus16 = new App.Models.CharacterStatus();
						ProtoBuf.ProtoReader.NoteObject(characterStatus16, source);
						obj = characterStatus16;
					}
					// Unknown numbers, including gaps such as 16 to 99, are kept as extension data
					// on obj.
					source.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						App.Models.CharacterStatus characterStatus17 = new App.Models.CharacterStatus();
						ProtoBuf.ProtoReader.NoteObject(characterStatus17, source);
						obj = characterStatus17;
					}
					List<App.Models.Equipment> list = obj.equipments;
					if (list == null)
					{
						list = new List<App.Models.Equipment>();
					}
					// The saved field number lets the do-while consume each directly following
					// field-100 entry.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<App.Models.Equipment> target = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each equipment entry is decoded into a fresh Equipment inside its own
						// sub-item.
						App.Models.Equipment item = ProtoSerializer.Read((App.Models.Equipment)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				break;
			}
		}
		// Empty input produces a new CharacterStatus, so callers never get null back.
		if (obj == null)
		{
			App.Models.CharacterStatus characterStatus18 = new App.Models.CharacterStatus();
			ProtoBuf.ProtoReader.NoteObject(characterStatus18, source);
			obj = characterStatus18;
		}
		return obj;
	}
}
