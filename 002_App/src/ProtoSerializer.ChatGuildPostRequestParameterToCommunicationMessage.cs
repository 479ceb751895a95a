/*
 * Hand-written protobuf-net read and write routines for chat, purchase-check and communication
 * message types, as overloads on the serializer's TypeModel subclass. Each Write first rejects any
 * subclass of the exact model type. It then emits fields in ascending number, skips some zero,
 * null or empty values, wraps nested messages in sub-item tokens, and finally replays any stored
 * extension data. Each Read loops over field headers until the current message or sub-item ends
 * and creates the target object lazily on its first field. Unknown field numbers go into extension
 * data, and a new empty object is returned if no field appeared at all. Nested messages move
 * between overloads by the static type of their argument, so for example a ChatPersonalMessage
 * field always reaches the ChatPersonalMessage overloads.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Fills a ChatGuildPostRequestParameter from field 1 (message), 2 (stamp), 3 (guild_id) and 4
	/// (textID). Passing an existing obj merges the stream into it, and passing null makes the
	/// routine allocate one.
	/// </summary>
	private static global::App.Models.ChatGuildPostRequestParameter Read(global::App.Models.ChatGuildPostRequestParameter obj, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader yields 0 once the current message or sub-item is exhausted, which ends
		// the loop; any positive value is a field number to dispatch on.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							// This null check is repeated in every branch so the object is created
							// on the first field of any kind; NoteObject registers the new
							// instance with the reader before it is filled.
							if (obj == null)
							{
								ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildPostRequestParameter(), reader);
							}
							// An unrecognised number such as 5 is stored as extension data on obj
							// rather than dropped, so a matching Write can emit it again through
							// AppendExtensionData.
							reader.AppendExtensionData(obj);
						}
						else
						{
							if (obj == null)
							{
								ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildPostRequestParameter(), reader);
							}
							string str;
							// Only a non-null string overwrites textID; if field 4 never appears,
							// the value obj already held stays in place.
							if ((str = reader.ReadString()) != null)
							{
								obj.textID = str;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildPostRequestParameter(), reader);
						}
						int num2;
						// When a field repeats in the stream, each occurrence overwrites the last,
						// so the final value wins.
						obj.guild_id = (num2 = reader.ReadInt32());
					}
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildPostRequestParameter(), reader);
					}
					int num2;
					obj.stamp = (num2 = reader.ReadInt32());
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildPostRequestParameter(), reader);
				}
				string str;
				if ((str = reader.ReadString()) != null)
				{
					obj.message = str;
				}
			}
		}
		// Covers an input with no fields, such as a zero-length sub-item, where the loop never
		// ran; the caller still receives a new instance instead of null.
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildPostRequestParameter(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Serialises ChatIndexMessage as fields 1 to 8. A runtime subclass is rejected by
	/// ThrowUnexpectedSubtype because only the base type's fields are known here.
	/// </summary>
	private static void Write(global::App.Models.ChatIndexMessage obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.ChatIndexMessage);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ChatIndexMessage), obj.GetType());
		}
		int id = obj.id;
		// The header for field 1 with varint wire type is the single byte (1 << 3) | 0 = 0x08. id,
		// is_guild, created_datetime and is_read are written even when 0 or false, unlike guild_id
		// and chatPersonalRoomID.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		bool is_guild = obj.is_guild;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(is_guild, writer);
		global::App.Models.ChatGuildMessage chat_guild_message = obj.chat_guild_message;
		if (chat_guild_message != null)
		{
			// A nested message is length-delimited (WireType.String). StartSubItem and EndSubItem
			// must bracket the nested Write so that its length prefix is produced; EndSubItem
			// takes the token from the matching StartSubItem.
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(chat_guild_message, writer);
			Write(chat_guild_message, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int guild_id = obj.guild_id;
		// guild_id = 0 is not written, so a reader sees no field 4 and keeps whatever guild_id its
		// object already holds.
		if (guild_id != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(guild_id, writer);
		}
		global::App.Models.ChatPersonalMessage chat_personal_message = obj.chat_personal_message;
		if (chat_personal_message != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(chat_personal_message, writer);
			Write(chat_personal_message, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int chatPersonalRoomID = obj.chatPersonalRoomID;
		// The same rule applies to chatPersonalRoomID: 0 is omitted and any other value goes out
		// as field 6.
		if (chatPersonalRoomID != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(chatPersonalRoomID, writer);
		}
		uint created_datetime = obj.created_datetime;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		// created_datetime is an unsigned 32-bit value, written as a varint whatever its size.
		ProtoWriter.WriteUInt32(created_datetime, writer);
		bool is_read = obj.is_read;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(is_read, writer);
		// Called last, so unknown fields captured by an earlier Read follow the known ones and
		// survive a read-write round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Mirror of the Write above: dispatches field numbers 1 to 8 onto id, is_guild,
	/// chat_guild_message, guild_id, chat_personal_message, chatPersonalRoomID, created_datetime
	/// and is_read.
	/// </summary>
	private static global::App.Models.ChatIndexMessage Read(global::App.Models.ChatIndexMessage obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (obj == null)
											{
												ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
											}
											reader.AppendExtensionData(obj);
										}
										else
										{
											if (obj == null)
											{
												ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
											}
											bool boolValue;
											// ReadBoolean turns the varint into a bool.
											obj.is_read = (boolValue = reader.ReadBoolean());
										}
									}
									else
									{
										if (obj == null)
										{
											ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
										}
										uint uintValue;
										obj.created_datetime = (uintValue = reader.ReadUInt32());
									}
								}
								else
								{
									if (obj == null)
									{
										ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
									}
									int intValue;
									obj.chatPersonalRoomID = (intValue = reader.ReadInt32());
								}
							}
							else
							{
								if (obj == null)
								{
									ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
								}
								// The current nested value is handed to Read so an existing
								// ChatPersonalMessage is merged into, not replaced; when it is
								// null, Read allocates one.
								var chat_personal_message = obj.chat_personal_message;
								// StartSubItem limits the inner Read to the nested length, so the
								// inner loop stops at the end of the sub-message and not at the
								// end of the outer one.
								var token = ProtoReader.StartSubItem(reader);
								var personalMessage = Read(chat_personal_message, reader);
								ProtoReader.EndSubItem(token, reader);
								global::App.Models.ChatPersonalMessage chat_personal_message2 = personalMessage;
								// Read(ChatPersonalMessage) returns the instance it was given or
								// the one it created, so the assignment installs a newly created
								// object or re-stores the merged one.
								if (chat_personal_message2 != null)
								{
									obj.chat_personal_message = chat_personal_message2;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
							}
							int intValue;
							obj.guild_id = (intValue = reader.ReadInt32());
						}
					}
					else
					{
						if (obj == null)
						{
							ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
						}
						// Field 3 follows the same merge-then-assign pattern as field 5, using the
						// ChatGuildMessage overload.
						var chat_guild_message = obj.chat_guild_message;
						var token = ProtoReader.StartSubItem(reader);
						var guildMessage = Read(chat_guild_message, reader);
						ProtoReader.EndSubItem(token, reader);
						global::App.Models.ChatGuildMessage chat_guild_message2 = guildMessage;
						if (chat_guild_message2 != null)
						{
							obj.chat_guild_message = chat_guild_message2;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
					}
					bool boolValue;
					obj.is_guild = (boolValue = reader.ReadBoolean());
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
				}
				int intValue;
				obj.id = (intValue = reader.ReadInt32());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatIndexMessage(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes the two fields of ChatPersonalGetRequestParameter, omitting offsetID when it is 0
	/// while always writing chatPersonalRoomID.
	/// </summary>
	private static void Write(global::App.Models.ChatPersonalGetRequestParameter obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.ChatPersonalGetRequestParameter);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ChatPersonalGetRequestParameter), obj.GetType());
		}
		int offsetID = obj.offsetID;
		// Example: offsetID 0 and chatPersonalRoomID 12 produce just the two bytes 0x10 0x0C:
		// header (2 << 3) | 0 = 0x10 followed by the varint 12.
		if (offsetID != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(offsetID, writer);
		}
		int chatPersonalRoomID = obj.chatPersonalRoomID;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(chatPersonalRoomID, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads field 1 into offsetID and field 2 into chatPersonalRoomID; if a field is absent, obj
	/// keeps its existing value or the constructor's default.
	/// </summary>
	private static global::App.Models.ChatPersonalGetRequestParameter Read(global::App.Models.ChatPersonalGetRequestParameter obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalGetRequestParameter(), reader);
					}
					reader.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalGetRequestParameter(), reader);
					}
					int intValue;
					obj.chatPersonalRoomID = (intValue = reader.ReadInt32());
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalGetRequestParameter(), reader);
				}
				int intValue;
				obj.offsetID = (intValue = reader.ReadInt32());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalGetRequestParameter(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Serialises ChatPersonalMessage as fields 1 to 9. The two user ids and created_datetime are
	/// always written, while the strings and stamp are conditional.
	/// </summary>
	private static void Write(global::App.Models.ChatPersonalMessage obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.ChatPersonalMessage);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ChatPersonalMessage), obj.GetType());
		}
		int id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		int sender_game_user_id = obj.sender_game_user_id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(sender_game_user_id, writer);
		string sender_name = obj.sender_name;
		// sender_name, another_name and icon_id are skipped only when null, so an empty string is
		// still written as a zero-length field.
		if (sender_name != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(sender_name, writer);
		}
		int another_game_user_id = obj.another_game_user_id;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(another_game_user_id, writer);
		string another_name = obj.another_name;
		if (another_name != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(another_name, writer);
		}
		string icon_id = obj.icon_id;
		if (icon_id != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(icon_id, writer);
		}
		string message = obj.message;
		// message is skipped when null or empty, so "" and null produce identical bytes and a
		// reader cannot tell them apart.
		if (message != null && !(message == ""))
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		int stamp = obj.stamp;
		// A stamp of 0 is omitted; any other value, including a negative one, goes out as field 8.
		if (stamp != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(stamp, writer);
		}
		uint created_datetime = obj.created_datetime;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(created_datetime, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Dispatches fields 1 to 9 onto id, sender_game_user_id, sender_name, another_game_user_id,
	/// another_name, icon_id, message, stamp and created_datetime, in that order.
	/// </summary>
	private static global::App.Models.ChatPersonalMessage Read(global::App.Models.ChatPersonalMessage obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (obj == null)
												{
													ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
												}
												reader.AppendExtensionData(obj);
											}
											else
											{
												if (obj == null)
												{
													ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
												}
												uint uintValue;
												obj.created_datetime = (uintValue = reader.ReadUInt32());
											}
										}
										else
										{
											if (obj == null)
											{
												ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
											}
											int intValue;
											obj.stamp = (intValue = reader.ReadInt32());
										}
									}
									else
									{
										if (obj == null)
										{
											ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
										}
										string stringValue;
										// Because Write drops an empty message, a missing field 7
										// leaves obj.message as it already was rather than setting
										// it to "".
										if ((stringValue = reader.ReadString()) != null)
										{
											obj.message = stringValue;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
									}
									string stringValue;
									if ((stringValue = reader.ReadString()) != null)
									{
										obj.icon_id = stringValue;
									}
								}
							}
							else
							{
								if (obj == null)
								{
									ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
								}
								string stringValue;
								if ((stringValue = reader.ReadString()) != null)
								{
									obj.another_name = stringValue;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
							}
							int intValue;
							obj.another_game_user_id = (intValue = reader.ReadInt32());
						}
					}
					else
					{
						if (obj == null)
						{
							ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
						}
						string stringValue;
						if ((stringValue = reader.ReadString()) != null)
						{
							obj.sender_name = stringValue;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
					}
					int intValue;
					obj.sender_game_user_id = (intValue = reader.ReadInt32());
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
				}
				int intValue;
				// Field 1 is the first branch of the nested ifs; numbers above 9 reach the
				// extension-data branch at the innermost level.
				obj.id = (intValue = reader.ReadInt32());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalMessage(), reader);
		}
		return obj;
	}

	/// <summary>
	/// ChatPersonalPostRequestParameter numbers its fields differently from the guild request Read
	/// above: 1 is chatPersonalRoomID, 2 message, 3 stamp and 4 textID.
	/// </summary>
	private static void Write(global::App.Models.ChatPersonalPostRequestParameter obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.ChatPersonalPostRequestParameter);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ChatPersonalPostRequestParameter), obj.GetType());
		}
		int chatPersonalRoomID = obj.chatPersonalRoomID;
		// chatPersonalRoomID and stamp are written unconditionally, so a 0 still produces a header
		// and a single zero byte.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(chatPersonalRoomID, writer);
		string message = obj.message;
		// A non-null message is written even when empty, whereas textID below is also skipped when
		// "".
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		int stamp = obj.stamp;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(stamp, writer);
		string textID = obj.textID;
		if (textID != null && !(textID == ""))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(textID, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads fields 1 to 4 into chatPersonalRoomID, message, stamp and textID, using the same lazy
	/// creation and extension-data fallback as the other readers.
	/// </summary>
	private static global::App.Models.ChatPersonalPostRequestParameter Read(global::App.Models.ChatPersonalPostRequestParameter obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (obj == null)
							{
								ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalPostRequestParameter(), reader);
							}
							reader.AppendExtensionData(obj);
						}
						else
						{
							if (obj == null)
							{
								ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalPostRequestParameter(), reader);
							}
							string str;
							if ((str = reader.ReadString()) != null)
							{
								obj.textID = str;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalPostRequestParameter(), reader);
						}
						int num2;
						obj.stamp = (num2 = reader.ReadInt32());
					}
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalPostRequestParameter(), reader);
					}
					string str;
					// A null string never replaces message, so a message set before the call
					// survives if field 2 is absent.
					if ((str = reader.ReadString()) != null)
					{
						obj.message = str;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalPostRequestParameter(), reader);
				}
				int num2;
				obj.chatPersonalRoomID = (num2 = reader.ReadInt32());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalPostRequestParameter(), reader);
		}
		return obj;
	}

	/// <summary>
	/// ChatPersonalRoomID has the single field id, always written. For example, id 300 encodes as
	/// 0x08 0xAC 0x02: header 0x08, then the low seven bits 0x2C with the continuation bit giving
	/// 0xAC, then 300 &gt;&gt; 7 = 2.
	/// </summary>
	private static void Write(global::App.Models.ChatPersonalRoomID obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.ChatPersonalRoomID);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ChatPersonalRoomID), obj.GetType());
		}
		int id = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads field 1 into id and sends every other number to extension data.
	/// </summary>
	private static global::App.Models.ChatPersonalRoomID Read(global::App.Models.ChatPersonalRoomID obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalRoomID(), reader);
				}
				reader.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalRoomID(), reader);
				}
				int intValue;
				obj.id = (intValue = reader.ReadInt32());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatPersonalRoomID(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes isSuccess unconditionally as field 1 and error as nested field 2 only when present;
	/// the nested body comes from the Write(Error) overload between the sub-item tokens.
	/// </summary>
	private static void Write(global::App.Models.ChatPostResult obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.ChatPostResult);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ChatPostResult), obj.GetType());
		}
		bool isSuccess = obj.isSuccess;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isSuccess, writer);
		global::App.Models.Error error = obj.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(error, writer);
			Write(error, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads isSuccess from field 1 and merges field 2 into the existing error through Read(Error)
	/// inside a sub-item.
	/// </summary>
	private static global::App.Models.ChatPostResult Read(global::App.Models.ChatPostResult obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatPostResult(), reader);
					}
					reader.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.ChatPostResult(), reader);
					}
					var error = obj.error;
					var token = ProtoReader.StartSubItem(reader);
					var readError = Read(error, reader);
					ProtoReader.EndSubItem(token, reader);
					global::App.Models.Error error2 = readError;
					// error is replaced only by a non-null result, so an error already set on obj
					// is never cleared by this branch.
					if (error2 != null)
					{
						obj.error = error2;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.ChatPostResult(), reader);
				}
				bool boolValue;
				obj.isSuccess = (boolValue = reader.ReadBoolean());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.ChatPostResult(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Same shape as ChatPostResult, with canBuy as field 1 and an optional nested Error as field
	/// 2.
	/// </summary>
	private static void Write(global::App.Models.CheckSalesItemResult obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.CheckSalesItemResult);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.CheckSalesItemResult), obj.GetType());
		}
		bool canBuy = obj.canBuy;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(canBuy, writer);
		global::App.Models.Error error = obj.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(error, writer);
			Write(error, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads canBuy from field 1 and merges a nested Error from field 2; other field numbers become
	/// extension data.
	/// </summary>
	private static global::App.Models.CheckSalesItemResult Read(global::App.Models.CheckSalesItemResult obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.CheckSalesItemResult(), reader);
					}
					reader.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.CheckSalesItemResult(), reader);
					}
					var error = obj.error;
					var token = ProtoReader.StartSubItem(reader);
					var readError = Read(error, reader);
					ProtoReader.EndSubItem(token, reader);
					global::App.Models.Error error2 = readError;
					if (error2 != null)
					{
						obj.error = error2;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.CheckSalesItemResult(), reader);
				}
				bool boolValue;
				obj.canBuy = (boolValue = reader.ReadBoolean());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.CheckSalesItemResult(), reader);
		}
		return obj;
	}
	/// <summary>
	/// Writes type as an unsigned varint in field 1 and payload as a length-delimited byte field 2.
	/// A null payload is skipped, while an empty array is still written as a header followed by
	/// length 0.
	/// </summary>
	private static void Write(global::App.Models.CommunicationMessage obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(global::App.Models.CommunicationMessage);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.CommunicationMessage), obj.GetType());
		}
		uint type = obj.type;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(type, writer);
		byte[] payload = obj.payload;
		if (payload != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteBytes(payload, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads type from field 1 and payload from field 2 of a CommunicationMessage.
	/// </summary>
	private static global::App.Models.CommunicationMessage Read(global::App.Models.CommunicationMessage obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.CommunicationMessage(), reader);
					}
					reader.AppendExtensionData(obj);
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new global::App.Models.CommunicationMessage(), reader);
					}
					byte[] array;
					// AppendBytes adds the bytes read to the array passed in instead of replacing
					// it. For example, an existing 3-byte payload followed by a 2-byte field 2
					// yields 5 bytes, and a repeated field 2 grows the array the same way.
					if ((array = ProtoReader.AppendBytes(obj.payload, reader)) != null)
					{
						obj.payload = array;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new global::App.Models.CommunicationMessage(), reader);
				}
				uint uintValue;
				// type is read as an unsigned 32-bit varint, matching WriteUInt32 in the Write
				// above.
				obj.type = (uintValue = reader.ReadUInt32());
			}
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new global::App.Models.CommunicationMessage(), reader);
		}
		return obj;
	}
}
