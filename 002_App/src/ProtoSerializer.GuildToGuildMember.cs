/*
 * Encodes and decodes Guild, its PlayStyle and ActivityTime enums, GuildHistory, GuildIcon and its
 * IconType enum, the two list wrappers, and (write side only) GuildMember in protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader. Each object Write rejects subclasses, emits
 * its numbered fields in ascending order and then re-emits any captured extension data. Each
 * object Read loops over field headers, creates its target lazily on the first field, registers it
 * with NoteObject and stores unknown field numbers as extension data. List and nested members are
 * written as length-delimited sub-items bracketed by a StartSubItem/EndSubItem token pair that
 * must close in the order it opened. Enum fields are range-checked on both write and read.
 */
using System.Collections.Generic;
using App.Models;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Fields 1, 3, 7, 8 and 9 are written every time, so a freshly constructed Guild still
    /// produces those five fields. Strings 2, 4, 5 and 6 are skipped only when null, so an empty
    /// string is still written. Text IDs 10 to 12 are skipped when null or empty, and field 13 is
    /// written only when true.
    /// </summary>
    private static void Write(Guild guild, ProtoWriter writer)
    {
        // The check is for the exact type, not assignability, so a derived Guild is rejected here
        // rather than written with only its base fields.
        if (guild.GetType() != typeof(Guild))
        {
            ThrowUnexpectedSubtype(typeof(Guild), guild.GetType());
        }
        // The header for field 1 is written even when id is 0; because it is a varint, a value of
        // 0 encodes as a single byte.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(guild.id, writer);
        string name = guild.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(guild.iconId, writer);
        string resourceId = guild.resourceId;
        if (resourceId != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(resourceId, writer);
        }
        string introduction = guild.introduction;
        if (introduction != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(introduction, writer);
        }
        string message = guild.message;
        if (message != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(message, writer);
        }
        Guild.PlayStyle playStyle = guild.playStyle;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        // Only 0 to 5 are accepted. For example, a PlayStyle cast from 6 goes to
        // ThrowEnumException instead of being written. Read applies the same range to field 7.
        int playStyleValue = (int)playStyle;
        if (playStyleValue >= 0 && playStyleValue <= 5)
        {
            ProtoWriter.WriteInt32(playStyleValue, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, playStyle);
        }
        Guild.ActivityTime activityTime = guild.activityTime;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        // Applies the same 0 to 5 range as the standalone ActivityTime Write below and as Read's
        // case 8.
        int activityTimeValue = (int)activityTime;
        if (activityTimeValue >= 0 && activityTimeValue <= 5)
        {
            ProtoWriter.WriteInt32(activityTimeValue, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, activityTime);
        }
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(guild.autoApprove, writer);
        string introductionTextID = guild.introductionTextID;
        // Unlike the plain-text fields above, an empty text ID is omitted entirely. When reading,
        // the property then keeps whatever value the Guild instance already had.
        if (!string.IsNullOrEmpty(introductionTextID))
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            ProtoWriter.WriteString(introductionTextID, writer);
        }
        string messageTextID = guild.messageTextID;
        if (!string.IsNullOrEmpty(messageTextID))
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            ProtoWriter.WriteString(messageTextID, writer);
        }
        string nameTextID = guild.nameTextID;
        if (!string.IsNullOrEmpty(nameTextID))
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(nameTextID, writer);
        }
        bool isDeleted = guild.isDeleted;
        // A false flag is omitted, so Read leaves isDeleted at the instance's existing value
        // whenever field 13 is absent.
        if (isDeleted)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isDeleted, writer);
        }
        // Writes back any unknown fields that Read's default branch captured, so those fields
        // survive a read-then-write round trip.
        ProtoWriter.AppendExtensionData(guild, writer);
    }

    /// <summary>
    /// The guild argument may be an existing instance, in which case fields are merged into it, or
    /// null. Each field present in the input overwrites the current value. Fields absent from the
    /// input leave the current value unchanged.
    /// </summary>
    private static Guild Read(Guild guild, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created only when the first field arrives, and NoteObject records it
            // with the reader before any of its fields are assigned.
            if (guild == null)
            {
                guild = new Guild();
                ProtoReader.NoteObject(guild, reader);
            }
            string text;
            int value;
            switch (field)
            {
                case 1:
                    guild.id = reader.ReadUInt32();
                    break;
                case 2:
                    text = reader.ReadString();
                    // A null result leaves the existing name in place instead of clearing it.
                    if (text != null)
                    {
                        guild.name = text;
                    }
                    break;
                case 3:
                    guild.iconId = reader.ReadUInt32();
                    break;
                case 4:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        guild.resourceId = text;
                    }
                    break;
                case 5:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        guild.introduction = text;
                    }
                    break;
                case 6:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        guild.message = text;
                    }
                    break;
                case 7:
                    value = reader.ReadInt32();
                    // Mirrors the writer's range check. For example, a wire value of 9 triggers
                    // ThrowEnumException before the cast is reached.
                    if (value < 0 || value > 5)
                    {
                        reader.ThrowEnumException(typeof(Guild.PlayStyle), value);
                    }
                    guild.playStyle = (Guild.PlayStyle)value;
                    break;
                case 8:
                    value = reader.ReadInt32();
                    if (value < 0 || value > 5)
                    {
                        reader.ThrowEnumException(typeof(Guild.ActivityTime), value);
                    }
                    guild.activityTime = (Guild.ActivityTime)value;
                    break;
                case 9:
                    guild.autoApprove = reader.ReadBoolean();
                    break;
                case 10:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        guild.introductionTextID = text;
                    }
                    break;
                case 11:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        guild.messageTextID = text;
                    }
                    break;
                case 12:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        guild.nameTextID = text;
                    }
                    break;
                case 13:
                    guild.isDeleted = reader.ReadBoolean();
                    break;
                default:
                    // An unrecognised field number, such as 14, is buffered on the guild instead
                    // of being dropped, and Write then emits it again.
                    reader.AppendExtensionData(guild);
                    break;
            }
        }
        // Empty input yields a new Guild rather than null, so callers always receive an instance.
        if (guild == null)
        {
            guild = new Guild();
            ProtoReader.NoteObject(guild, reader);
        }
        return guild;
    }

    /// <summary>
    /// Writes the enum on its own as field 1, with the same 0 to 5 range that is enforced inside
    /// Guild.
    /// </summary>
    private static void Write(Guild.ActivityTime activityTime, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int value = (int)activityTime;
        if (value >= 0 && value <= 5)
        {
            ProtoWriter.WriteInt32(value, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, activityTime);
        }
    }

    /// <summary>
    /// Reads a bare varint with no field header and returns it only if it lies between 0 and 5.
    /// </summary>
    private static Guild.ActivityTime Read(Guild.ActivityTime activityTime, ProtoReader reader)
    {
        int value = reader.ReadInt32();
        if (value < 0 || value > 5)
        {
            reader.ThrowEnumException(typeof(Guild.ActivityTime), value);
        }
        return (Guild.ActivityTime)value;
    }

    /// <summary>
    /// Writes PlayStyle on its own as field 1, using the same range as Guild field 7.
    /// </summary>
    private static void Write(Guild.PlayStyle playStyle, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int value = (int)playStyle;
        if (value >= 0 && value <= 5)
        {
            ProtoWriter.WriteInt32(value, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, playStyle);
        }
    }

    /// <summary>
    /// Uses the same 0 to 5 validation as Read's case 7 for Guild.
    /// </summary>
    private static Guild.PlayStyle Read(Guild.PlayStyle playStyle, ProtoReader reader)
    {
        int value = reader.ReadInt32();
        if (value < 0 || value > 5)
        {
            reader.ThrowEnumException(typeof(Guild.PlayStyle), value);
        }
        return (Guild.PlayStyle)value;
    }

    /// <summary>
    /// The only field is detailText as field 1. It is omitted when null, so a history entry with no
    /// text encodes to just its extension data.
    /// </summary>
    private static void Write(GuildHistory history, ProtoWriter writer)
    {
        if (history.GetType() != typeof(GuildHistory))
        {
            ThrowUnexpectedSubtype(typeof(GuildHistory), history.GetType());
        }
        string detailText = history.detailText;
        if (detailText != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(detailText, writer);
        }
        ProtoWriter.AppendExtensionData(history, writer);
    }

    /// <summary>
    /// Follows the same lazy-creation and extension-data pattern as the Guild reader, with a single
    /// known field.
    /// </summary>
    private static GuildHistory Read(GuildHistory history, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (history == null)
            {
                history = new GuildHistory();
                ProtoReader.NoteObject(history, reader);
            }
            if (field == 1)
            {
                string text = reader.ReadString();
                if (text != null)
                {
                    history.detailText = text;
                }
            }
            else
            {
                reader.AppendExtensionData(history);
            }
        }
        if (history == null)
        {
            history = new GuildHistory();
            ProtoReader.NoteObject(history, reader);
        }
        return history;
    }

    /// <summary>
    /// Each element becomes its own field 1 entry, so n items produce n headers. A null list and an
    /// empty list both write no field 1 at all.
    /// </summary>
    private static void Write(GuildHistoryList list, ProtoWriter writer)
    {
        if (list.GetType() != typeof(GuildHistoryList))
        {
            ThrowUnexpectedSubtype(typeof(GuildHistoryList), list.GetType());
        }
        List<GuildHistory> items = list.items;
        if (items != null)
        {
            foreach (GuildHistory item in items)
            {
                // WireType.String is protobuf's length-delimited wire type, and it is used here
                // for a nested message rather than text.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem opens a length-delimited frame, and the token must go to the
                // matching EndSubItem after the nested Write so the frame's length can be
                // completed.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(list, writer);
    }

    private static GuildHistoryList Read(GuildHistoryList list, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (list == null)
            {
                list = new GuildHistoryList();
                ProtoReader.NoteObject(list, reader);
            }
            if (field == 1)
            {
                List<GuildHistory> items = list.items;
                if (items == null)
                {
                    items = new List<GuildHistory>();
                }
                // Saving the current field number lets the do-while consume a run of consecutive
                // field 1 entries in one pass. For example, three adjacent items take three passes
                // through the body before TryReadFieldHeader returns false and control goes back
                // to the outer loop.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing null makes the element reader build a new GuildHistory for each
                    // entry rather than merging into a previous one.
                    GuildHistory item = Read((GuildHistory)null, reader);
                    // Ends the element's frame so the reader resumes at the next header inside the
                    // list message.
                    ProtoReader.EndSubItem(token, reader);
                    items.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                reader.AppendExtensionData(list);
            }
        }
        if (list == null)
        {
            list = new GuildHistoryList();
            ProtoReader.NoteObject(list, reader);
        }
        return list;
    }

    /// <summary>
    /// ID, iconType and isNew are always written. resourceId and name are omitted when null.
    /// </summary>
    private static void Write(GuildIcon icon, ProtoWriter writer)
    {
        if (icon.GetType() != typeof(GuildIcon))
        {
            ThrowUnexpectedSubtype(typeof(GuildIcon), icon.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(icon.ID, writer);
        GuildIcon.IconType iconType = icon.iconType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        int iconTypeValue = (int)iconType;
        // Only 1 and 2 are accepted. An iconType of 0, which is the numeric default for an enum
        // field, is rejected, so it must be set to 1 or 2 before writing.
        if (iconTypeValue == 1 || iconTypeValue == 2)
        {
            ProtoWriter.WriteInt32(iconTypeValue, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, iconType);
        }
        string resourceId = icon.resourceId;
        if (resourceId != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(resourceId, writer);
        }
        string name = icon.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(icon.isNew, writer);
        ProtoWriter.AppendExtensionData(icon, writer);
    }

    private static GuildIcon Read(GuildIcon icon, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (icon == null)
            {
                icon = new GuildIcon();
                ProtoReader.NoteObject(icon, reader);
            }
            string text;
            switch (field)
            {
                case 1:
                    icon.ID = reader.ReadUInt32();
                    break;
                case 2:
                    int value = reader.ReadInt32();
                    // The same two-value rule is applied on input. Any other value, including 0,
                    // goes to ThrowEnumException.
                    if (value != 1 && value != 2)
                    {
                        reader.ThrowEnumException(typeof(GuildIcon.IconType), value);
                    }
                    icon.iconType = (GuildIcon.IconType)value;
                    break;
                case 3:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        icon.resourceId = text;
                    }
                    break;
                case 4:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        icon.name = text;
                    }
                    break;
                case 5:
                    icon.isNew = reader.ReadBoolean();
                    break;
                default:
                    reader.AppendExtensionData(icon);
                    break;
            }
        }
        if (icon == null)
        {
            icon = new GuildIcon();
            ProtoReader.NoteObject(icon, reader);
        }
        return icon;
    }

    /// <summary>
    /// Writes IconType on its own as field 1 under the same rule that only 1 or 2 is accepted.
    /// </summary>
    private static void Write(GuildIcon.IconType iconType, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int value = (int)iconType;
        if (value == 1 || value == 2)
        {
            ProtoWriter.WriteInt32(value, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, iconType);
        }
    }

    /// <summary>
    /// Reads a bare varint and returns it only when it is 1 or 2.
    /// </summary>
    private static GuildIcon.IconType Read(GuildIcon.IconType iconType, ProtoReader reader)
    {
        int value = reader.ReadInt32();
        if (value != 1 && value != 2)
        {
            reader.ThrowEnumException(typeof(GuildIcon.IconType), value);
        }
        return (GuildIcon.IconType)value;
    }

    /// <summary>
    /// Writes the list using the same repeated, unpacked sub-item layout as GuildHistoryList, with
    /// one field 1 entry per icon.
    /// </summary>
    private static void Write(GuildIconList list, ProtoWriter writer)
    {
        if (list.GetType() != typeof(GuildIconList))
        {
            ThrowUnexpectedSubtype(typeof(GuildIconList), list.GetType());
        }
        List<GuildIcon> items = list.items;
        if (items != null)
        {
            foreach (GuildIcon item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(list, writer);
    }

    /// <summary>
    /// Reads the list with the same structure as the GuildHistoryList reader, and each icon is read
    /// into a new GuildIcon.
    /// </summary>
    private static GuildIconList Read(GuildIconList list, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (list == null)
            {
                list = new GuildIconList();
                ProtoReader.NoteObject(list, reader);
            }
            if (field == 1)
            {
                List<GuildIcon> items = list.items;
                if (items == null)
                {
                    items = new List<GuildIcon>();
                }
                // Captured so that TryReadFieldHeader advances only while the next header is also
                // field 1, leaving any other header for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    GuildIcon item = Read((GuildIcon)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    items.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                reader.AppendExtensionData(list);
            }
        }
        if (list == null)
        {
            list = new GuildIconList();
            ProtoReader.NoteObject(list, reader);
        }
        return list;
    }

    /// <summary>
    /// ID is always written. gameUser and post are written as nested sub-items in fields 2 and 3
    /// only when they are non-null, using the Write overloads for GameUser and Post.
    /// </summary>
    private static void Write(GuildMember member, ProtoWriter writer)
    {
        if (member.GetType() != typeof(GuildMember))
        {
            ThrowUnexpectedSubtype(typeof(GuildMember), member.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(member.ID, writer);
        SubItemToken token;
        GameUser gameUser = member.gameUser;
        if (gameUser != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // The token variable is reused for the post field, which is valid only because
            // EndSubItem closes the gameUser frame first, so the frames never overlap.
            token = ProtoWriter.StartSubItem(gameUser, writer);
            Write(gameUser, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Post post = member.post;
        if (post != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            token = ProtoWriter.StartSubItem(post, writer);
            Write(post, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Re-emits any unknown fields stored on the member after its known fields.
        ProtoWriter.AppendExtensionData(member, writer);
    }
}
