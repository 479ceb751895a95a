/*
 * Converts several App.Models types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one overload of Write and Read per message or enum type. Each
 * message Write checks the exact runtime type, then emits its fields in ascending field-number
 * order. It recurses into nested messages between StartSubItem and EndSubItem, and finishes by
 * appending stored extension data. Each message Read loops over field headers, creates its target
 * object only when first needed, and merges incoming values into it. Enum values travel as Int32
 * varints through fixed switch tables, and a type's Write and Read tables must agree for values to
 * round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

sealed public partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Serializes a CharacterEpisodeReadResult as two optional length-delimited sub-messages, field
    /// 1 and field 2. A null member is simply absent from the output, and reading it back leaves
    /// the target's member untouched.
    /// </summary>
    private static void Write(App.Models.CharacterEpisodeReadResult obj, ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws instead of being written with
        // just the base fields.
        if (obj.GetType() != typeof(App.Models.CharacterEpisodeReadResult))
            ThrowUnexpectedSubtype(typeof(App.Models.CharacterEpisodeReadResult), obj.GetType());
        {
            // Each field sits in its own block, so every field can reuse the local name value. A
            // null reference writes neither a header nor a body.
            var value = obj.newOpenEpisode;
            if (value != null)
            {
                // WireType.String marks a length-delimited payload. The header for field 1 is (1
                // << 3) | 2 = 0x0A.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem reserves room for the length prefix. EndSubItem fills it in once
                // the nested Write has finished, so the token must be passed back unchanged and
                // the calls must stay paired.
                var token = ProtoWriter.StartSubItem(value, dest);
                // Overload resolution on the member's static type picks the matching Write for the
                // nested message.
                Write(value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            var value = obj.episodeReward;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Written last, so any fields the reader did not recognise follow the known ones and are
        // not lost on a read-then-write round trip.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Serializes a CharacterFlavor as two optional strings, eponym in field 1 and text in field 2.
    /// An empty string is still written because only null is skipped.
    /// </summary>
    private static void Write(App.Models.CharacterFlavor obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.CharacterFlavor))
            ThrowUnexpectedSubtype(typeof(App.Models.CharacterFlavor), obj.GetType());
        {
            var value = obj.eponym;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
        {
            var value = obj.text;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Serializes a CharacterGetParameter: a repeated Int32 list in field 1 and a filter enum in
    /// field 2.
    /// </summary>
    private static void Write(App.Models.CharacterGetParameter obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.CharacterGetParameter))
            ThrowUnexpectedSubtype(typeof(App.Models.CharacterGetParameter), obj.GetType());
        {
            // The list is written unpacked, with a separate header per element. For example, [5,
            // 7] becomes 0x08 0x05 0x08 0x07. Both a null list and an empty list produce no bytes
            // for field 1.
            var value = obj.characterIdList;
            if (value != null)
            {
                var list = value;
                foreach (var elem in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(elem, dest);
                }
            }
        }
        {
            var value = obj.type;
            // Unlike the CharacterGroupMaster enums below, this enum is skipped when it equals
            // default(CharacterFilterType), the numeric zero value. A reader then keeps whatever
            // type it already had.
            if (value != default(App.Models.CharacterGetParameter.CharacterFilterType))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                // Maps each named member to a fixed wire number from 0 to 3. Read case 2 and the
                // standalone Read overload decode with the same table.
                switch (value)
                {
                    case App.Models.CharacterGetParameter.CharacterFilterType.All:
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    case App.Models.CharacterGetParameter.CharacterFilterType.Enhance:
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    case App.Models.CharacterGetParameter.CharacterFilterType.Evolution:
                        ProtoWriter.WriteInt32(2, dest);
                        break;
                    case App.Models.CharacterGetParameter.CharacterFilterType.BreakLimit:
                        ProtoWriter.WriteInt32(3, dest);
                        break;
                    // Any value outside the four named members, such as a cast integer, throws
                    // rather than writing an unmapped number.
                    default:
                        ProtoWriter.ThrowEnumException(dest, value);
                        break;
                }
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Writes a bare CharacterFilterType as field 1 using the same 0 to 3 table. Unlike the member
    /// write above, the default value is not skipped here, so a header is always written.
    /// </summary>
    private static void Write(App.Models.CharacterGetParameter.CharacterFilterType obj, ProtoWriter dest)
    {
        var value = obj;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case App.Models.CharacterGetParameter.CharacterFilterType.All:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.CharacterGetParameter.CharacterFilterType.Enhance:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.CharacterGetParameter.CharacterFilterType.Evolution:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.CharacterGetParameter.CharacterFilterType.BreakLimit:
                ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
    /// <summary>
    /// Serializes CharacterGroupMaster fields 1 to 13 in order. The UInt32 and enum fields are
    /// always written, even when zero. Strings and nested messages are written only when non-null.
    /// </summary>
    private static void Write(App.Models.CharacterGroupMaster obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.CharacterGroupMaster))
            ThrowUnexpectedSubtype(typeof(App.Models.CharacterGroupMaster), obj.GetType());
        {
            // ID is always emitted, so a zero ID still costs two bytes, 0x08 0x00. An ID of 300
            // encodes as 0x08 0xAC 0x02, since 300 = 44 + 2 × 128.
            var value = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(value, dest);
        }
        {
            // personGroup is a nested message in field 2, length-delimited, with the header byte
            // (2 << 3) | 2 = 0x12.
            var value = obj.personGroup;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // element goes out as plain text in field 3, not through the Element enum table
            // further down.
            var value = obj.element;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
        {
            // unitType has no default check: every instance writes field 4, and only the five
            // named members from 0 to 4 are accepted.
            var value = obj.unitType;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            switch (value)
            {
                case App.Models.CharacterGroupMaster.UnitType.ATTACKER:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case App.Models.CharacterGroupMaster.UnitType.DEFENDER:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case App.Models.CharacterGroupMaster.UnitType.HEALER:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case App.Models.CharacterGroupMaster.UnitType.TRICKY:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                case App.Models.CharacterGroupMaster.UnitType.BALANCE:
                    ProtoWriter.WriteInt32(4, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        {
            // materialType is likewise always written, and only CHARACTER and MATERIAL have wire
            // numbers (0 and 1).
            var value = obj.materialType;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            switch (value)
            {
                case App.Models.CharacterGroupMaster.MaterialType.CHARACTER:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case App.Models.CharacterGroupMaster.MaterialType.MATERIAL:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        {
            // graduate and affiliation are independent optional strings in fields 6 and 7.
            var value = obj.graduate;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
        {
            var value = obj.affiliation;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
        {
            // relic follows the same nested pattern as personGroup, with field 8 and header 0x42.
            var value = obj.relic;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // publishedAt is an unsigned varint in field 9, so its header byte is (9 << 3) | 0 =
            // 0x48.
            var value = obj.publishedAt;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(value, dest);
        }
        {
            // rarity in field 10 and valuation in field 11 are also always written. The field-10
            // header is 0x50.
            var value = obj.rarity;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(value, dest);
        }
        {
            var value = obj.valuation;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(value, dest);
        }
        {
            // flavor is nested under field 12 using the CharacterFlavor Write above. Its header is
            // (12 << 3) | 2 = 98.
            var value = obj.flavor;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // resourceID is the last known field. Its header is (13 << 3) | 2 = 0x6A.
            var value = obj.resourceID;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
        // Extension data comes after field 13, so the known fields keep their order ahead of any
        // preserved unknown ones.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Element uses NONE=0 through NORMAL=6 on the wire. The Read overload below uses the same table,
    /// and both must change together.
    /// </summary>
    private static void Write(App.Models.CharacterGroupMaster.Element obj, ProtoWriter dest)
    {
        // Standalone enum writes always use field number 1, because the value is written as the
        // only field of its own record.
        var value = obj;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case App.Models.CharacterGroupMaster.Element.NONE:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.CharacterGroupMaster.Element.RED:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.CharacterGroupMaster.Element.BLUE:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.CharacterGroupMaster.Element.GREEN:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case App.Models.CharacterGroupMaster.Element.WHITE:
                ProtoWriter.WriteInt32(4, dest);
                break;
            case App.Models.CharacterGroupMaster.Element.BLACK:
                ProtoWriter.WriteInt32(5, dest);
                break;
            case App.Models.CharacterGroupMaster.Element.NORMAL:
                ProtoWriter.WriteInt32(6, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
    /// <summary>
    /// MaterialType uses CHARACTER=0 and MATERIAL=1, the same as field 5 of CharacterGroupMaster
    /// and the Read overload below.
    /// </summary>
    private static void Write(App.Models.CharacterGroupMaster.MaterialType obj, ProtoWriter dest)
    {
        // A value outside CHARACTER and MATERIAL throws before any value bytes, but the field-1
        // header has already been written by that point.
        var value = obj;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case App.Models.CharacterGroupMaster.MaterialType.CHARACTER:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.CharacterGroupMaster.MaterialType.MATERIAL:
                ProtoWriter.WriteInt32(1, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
    /// <summary>
    /// Writes a bare UnitType as field 1 with the same 0 to 4 table used for field 4 of
    /// CharacterGroupMaster.
    /// </summary>
    private static void Write(App.Models.CharacterGroupMaster.UnitType obj, ProtoWriter dest)
    {
        var value = obj;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case App.Models.CharacterGroupMaster.UnitType.ATTACKER:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.CharacterGroupMaster.UnitType.DEFENDER:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.CharacterGroupMaster.UnitType.HEALER:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.CharacterGroupMaster.UnitType.TRICKY:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case App.Models.CharacterGroupMaster.UnitType.BALANCE:
                ProtoWriter.WriteInt32(4, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
    /// <summary>
    /// Reads a CharacterEpisodeReadResult, merging into obj when one is passed in. When obj is
    /// null, a new instance is returned even if the message contains no fields.
    /// </summary>
    static private App.Models.CharacterEpisodeReadResult Read(App.Models.CharacterEpisodeReadResult obj, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The object is created only when the first field arrives. NoteObject
                        // registers the new instance with the reader before any nested reads take
                        // place.
                        if (obj == default(App.Models.CharacterEpisodeReadResult)) { var __newObj = new App.Models.CharacterEpisodeReadResult(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // StartSubItem limits reading to the length-prefixed payload. EndSubItem
                        // restores the outer limit, and the two calls must stay paired around the
                        // nested Read.
                        var prevGroup = ProtoReader.StartSubItem(source);
                        // Passing the existing member lets the nested Read merge into it instead
                        // of replacing it. When the member is null, a fresh instance comes back.
                        var subField = Read(obj.newOpenEpisode, source);
                        ProtoReader.EndSubItem(prevGroup, source);
                        var subItemObj = subField as App.Models.CharacterEpisode;
                        // A null result leaves the current member as it was.
                        if (subItemObj != null) obj.newOpenEpisode = subItemObj;
                    }
                    continue;
                case 2:
                    {
                        if (obj == default(App.Models.CharacterEpisodeReadResult)) { var __newObj = new App.Models.CharacterEpisodeReadResult(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var prevGroup = ProtoReader.StartSubItem(source);
                        var subField = Read(obj.episodeReward, source);
                        ProtoReader.EndSubItem(prevGroup, source);
                        var subItemObj = subField as App.Models.EpisodeReward;
                        if (subItemObj != null) obj.episodeReward = subItemObj;
                    }
                    continue;
                // Any other field number is handed to AppendExtensionData, which stores it on obj
                // so the matching Write can emit it again.
                default:
                    if (obj == default(App.Models.CharacterEpisodeReadResult)) { var __newObj = new App.Models.CharacterEpisodeReadResult(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        // Covers an empty message, where no case ran and obj may still be null. The caller
        // therefore always receives a non-null result.
        if (obj == default(App.Models.CharacterEpisodeReadResult)) { var __newObj = new App.Models.CharacterEpisodeReadResult(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
        return obj;
    }
    /// <summary>
    /// Reads CharacterFlavor fields 1 and 2 as strings. Any other field number goes to extension
    /// data.
    /// </summary>
    static private App.Models.CharacterFlavor Read(App.Models.CharacterFlavor obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == default(App.Models.CharacterFlavor)) { var __newObj = new App.Models.CharacterFlavor(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // Only a null result is ignored. An empty string still overwrites the
                        // current value.
                        var subField = source.ReadString();
                        if (subField != default(string))
                            obj.eponym = subField;
                    }
                    continue;
                case 2:
                    {
                        if (obj == default(App.Models.CharacterFlavor)) { var __newObj = new App.Models.CharacterFlavor(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var subField = source.ReadString();
                        if (subField != default(string))
                            obj.text = subField;
                    }
                    continue;
                default:
                    if (obj == default(App.Models.CharacterFlavor)) { var __newObj = new App.Models.CharacterFlavor(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if (obj == default(App.Models.CharacterFlavor)) { var __newObj = new App.Models.CharacterFlavor(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
        return obj;
    }
    /// <summary>
    /// Reads CharacterGetParameter: field 1 adds ids to the list and field 2 decodes the filter
    /// enum.
    /// </summary>
    static private App.Models.CharacterGetParameter Read(App.Models.CharacterGetParameter obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == default(App.Models.CharacterGetParameter)) { var __newObj = new App.Models.CharacterGetParameter(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // An existing list is extended, not replaced, so repeated reads into the
                        // same object accumulate ids.
                        var colParsedToken = obj.characterIdList;
                        if (colParsedToken == default(List<int>))
                            colParsedToken = new List<int>();
                        // Accepts both encodings of a repeated Int32. With a varint wire type the
                        // values are unpacked, and TryReadFieldHeader keeps consuming consecutive
                        // headers with the same field number. For example, 0x08 0x05 0x08 0x07
                        // yields 5 and then 7 in one pass.
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                colParsedToken.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            // With a length-delimited wire type the values are packed: one header,
                            // one length, then back-to-back varints read until the sub-item is
                            // exhausted.
                            var prevGroup = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                                colParsedToken.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(prevGroup, source);
                        }
                    }
                    continue;
                case 2:
                    {
                        if (obj == default(App.Models.CharacterGetParameter)) { var __newObj = new App.Models.CharacterGetParameter(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // The wire number is decoded through the same 0 to 3 table the writer
                        // uses. An unknown number throws instead of leaving type unchanged.
                        var subField = source.ReadInt32();
                        switch (subField)
                        {
                            case 0:
                                obj.type = App.Models.CharacterGetParameter.CharacterFilterType.All;
                                break;
                            case 1:
                                obj.type = App.Models.CharacterGetParameter.CharacterFilterType.Enhance;
                                break;
                            case 2:
                                obj.type = App.Models.CharacterGetParameter.CharacterFilterType.Evolution;
                                break;
                            case 3:
                                obj.type = App.Models.CharacterGetParameter.CharacterFilterType.BreakLimit;
                                break;
                            default:
                                source.ThrowEnumException(typeof(App.Models.CharacterGetParameter.CharacterFilterType), subField);
                                break;
                        }
                    }
                    continue;
                default:
                    if (obj == default(App.Models.CharacterGetParameter)) { var __newObj = new App.Models.CharacterGetParameter(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if (obj == default(App.Models.CharacterGetParameter)) { var __newObj = new App.Models.CharacterGetParameter(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
        return obj;
    }
    /// <summary>
    /// Reads a bare CharacterFilterType. The obj argument only selects this overload and is not
    /// used.
    /// </summary>
    private static App.Models.CharacterGetParameter.CharacterFilterType Read(App.Models.CharacterGetParameter.CharacterFilterType obj, ProtoReader source)
    {
        var value = source.ReadInt32();
        switch (value)
        {
            case 0:
                return App.Models.CharacterGetParameter.CharacterFilterType.All;
            case 1:
                return App.Models.CharacterGetParameter.CharacterFilterType.Enhance;
            case 2:
                return App.Models.CharacterGetParameter.CharacterFilterType.Evolution;
            case 3:
                return App.Models.CharacterGetParameter.CharacterFilterType.BreakLimit;
            default:
                source.ThrowEnumException(typeof(App.Models.CharacterGetParameter.CharacterFilterType), value);
                // This return is reached only if ThrowEnumException does not throw. It gives every
                // path a value.
                return default(App.Models.CharacterGetParameter.CharacterFilterType);
        }
    }
    /// <summary>
    /// Reads CharacterGroupMaster fields 1 to 13 into obj, creating obj on the first field. Fields
    /// absent from the input keep their previous values.
    /// </summary>
    static private App.Models.CharacterGroupMaster Read(App.Models.CharacterGroupMaster obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // UInt32 fields such as ID are assigned unconditionally, so an explicit
                        // zero on the wire overwrites an existing value.
                        var subField = source.ReadUInt32();
                        obj.ID = subField;
                    }
                    continue;
                case 2:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var prevGroup = ProtoReader.StartSubItem(source);
                        // personGroup, relic and flavor are each read as length-delimited
                        // sub-items, merging into the current member when it is non-null.
                        var subField = Read(obj.personGroup, source);
                        ProtoReader.EndSubItem(prevGroup, source);
                        var subItemObj = subField as App.Models.PersonGroupMaster;
                        if (subItemObj != null) obj.personGroup = subItemObj;
                    }
                    continue;
                case 3:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // element is read back as a string, matching the WriteString in field 3 of
                        // the writer.
                        var subField = source.ReadString();
                        if (subField != default(string))
                            obj.element = subField;
                    }
                    continue;
                case 4:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // Field 4 decodes the unitType table from 0 to 4. Any other number throws,
                        // so the writer and reader must add members together.
                        var subField = source.ReadInt32();
                        switch (subField)
                        {
                            case 0:
                                obj.unitType = App.Models.CharacterGroupMaster.UnitType.ATTACKER;
                                break;
                            case 1:
                                obj.unitType = App.Models.CharacterGroupMaster.UnitType.DEFENDER;
                                break;
                            case 2:
                                obj.unitType = App.Models.CharacterGroupMaster.UnitType.HEALER;
                                break;
                            case 3:
                                obj.unitType = App.Models.CharacterGroupMaster.UnitType.TRICKY;
                                break;
                            case 4:
                                obj.unitType = App.Models.CharacterGroupMaster.UnitType.BALANCE;
                                break;
                            default:
                                source.ThrowEnumException(typeof(App.Models.CharacterGroupMaster.UnitType), subField);
                                break;
                        }
                    }
                    continue;
                case 5:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // Field 5 accepts only 0 and 1, mirroring the materialType switch in the
                        // writer.
                        var subField = source.ReadInt32();
                        switch (subField)
                        {
                            case 0:
                                obj.materialType = App.Models.CharacterGroupMaster.MaterialType.CHARACTER;
                                break;
                            case 1:
                                obj.materialType = App.Models.CharacterGroupMaster.MaterialType.MATERIAL;
                                break;
                            default:
                                source.ThrowEnumException(typeof(App.Models.CharacterGroupMaster.MaterialType), subField);
                                break;
                        }
                    }
                    continue;
                case 6:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var subField = source.ReadString();
                        if (subField != default(string))
                            obj.graduate = subField;
                    }
                    continue;
                case 7:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var subField = source.ReadString();
                        if (subField != default(string))
                            obj.affiliation = subField;
                    }
                    continue;
                case 8:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var prevGroup = ProtoReader.StartSubItem(source);
                        var subField = Read(obj.relic, source);
                        ProtoReader.EndSubItem(prevGroup, source);
                        var subItemObj = subField as App.Models.Relic;
                        if (subItemObj != null) obj.relic = subItemObj;
                    }
                    continue;
                case 9:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        // publishedAt, rarity and valuation are decoded as plain unsigned varints
                        // with no range check.
                        var subField = source.ReadUInt32();
                        obj.publishedAt = subField;
                    }
                    continue;
                case 10:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var subField = source.ReadUInt32();
                        obj.rarity = subField;
                    }
                    continue;
                case 11:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var subField = source.ReadUInt32();
                        obj.valuation = subField;
                    }
                    continue;
                case 12:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var prevGroup = ProtoReader.StartSubItem(source);
                        // The nested Read fills CharacterFlavor strings from fields 1 and 2 of the
                        // sub-item only.
                        var subField = Read(obj.flavor, source);
                        ProtoReader.EndSubItem(prevGroup, source);
                        var subItemObj = subField as App.Models.CharacterFlavor;
                        if (subItemObj != null) obj.flavor = subItemObj;
                    }
                    continue;
                case 13:
                    {
                        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                        var subField = source.ReadString();
                        if (subField != default(string))
                            obj.resourceID = subField;
                    }
                    continue;
                // Unknown fields are preserved on the object rather than skipped and discarded.
                default:
                    if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        // Guarantees a non-null CharacterGroupMaster even for a zero-length input.
        if (obj == default(App.Models.CharacterGroupMaster)) { var __newObj = new App.Models.CharacterGroupMaster(); ProtoReader.NoteObject(__newObj, source); obj = __newObj; }
        return obj;
    }
    /// <summary>
    /// Decodes a bare Element varint using the 0 to 6 table in the Element Write above. A number
    /// such as 7 throws.
    /// </summary>
    private static App.Models.CharacterGroupMaster.Element Read(App.Models.CharacterGroupMaster.Element obj, ProtoReader source)
    {
        var value = source.ReadInt32();
        switch (value)
        {
            case 0:
                return App.Models.CharacterGroupMaster.Element.NONE;
            case 1:
                return App.Models.CharacterGroupMaster.Element.RED;
            case 2:
                return App.Models.CharacterGroupMaster.Element.BLUE;
            case 3:
                return App.Models.CharacterGroupMaster.Element.GREEN;
            case 4:
                return App.Models.CharacterGroupMaster.Element.WHITE;
            case 5:
                return App.Models.CharacterGroupMaster.Element.BLACK;
            case 6:
                return App.Models.CharacterGroupMaster.Element.NORMAL;
            default:
                // ThrowEnumException reports the type and the raw number. The following return
                // only satisfies the requirement that every path returns a value.
                source.ThrowEnumException(typeof(App.Models.CharacterGroupMaster.Element), value);
                return default(App.Models.CharacterGroupMaster.Element);
        }
    }
    /// <summary>
    /// Decodes a bare MaterialType, where 0 means CHARACTER and 1 means MATERIAL. Any other number
    /// throws.
    /// </summary>
    private static App.Models.CharacterGroupMaster.MaterialType Read(App.Models.CharacterGroupMaster.MaterialType obj, ProtoReader source)
    {
        var value = source.ReadInt32();
        switch (value)
        {
            case 0:
                return App.Models.CharacterGroupMaster.MaterialType.CHARACTER;
            case 1:
                return App.Models.CharacterGroupMaster.MaterialType.MATERIAL;
            default:
                // Reached for any number other than 0 or 1. The default return is used only if the
                // exception call returns.
                source.ThrowEnumException(typeof(App.Models.CharacterGroupMaster.MaterialType), value);
                return default(App.Models.CharacterGroupMaster.MaterialType);
        }
    }
}
