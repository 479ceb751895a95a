/*
 * Converts a set of model objects to and from the protobuf wire format, with one Write and one
 * Read overload per model type, and overload resolution on the static parameter type picks the
 * right pair. Write emits each member as a field header plus value in a fixed field order, then
 * re-emits any unknown fields kept on the object. Read loops over field headers until the reader
 * returns a non-positive number, creates the target only when a field or the end of input arrives,
 * and stores unrecognised field numbers in the object's extension data. Nested messages are framed
 * by StartSubItem/EndSubItem token pairs, so each nested Write or Read sits between a matching
 * start and end call on the same writer or reader.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the two string members as length-delimited fields 1 and 2 and leaves out any that are
    /// null, so on the wire a null member and an absent field look the same. For example, type "a"
    /// encodes as header 0x0A ((1 &lt;&lt; 3) | 2), length 0x01, then the single UTF-8 byte of the
    /// character.
    /// </summary>
    private static void Write(App.Models.SellProfitItem obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a derived type would have its extra
        // members silently dropped by the writes below, so it is rejected here before anything
        // reaches dest.
        if (obj.GetType() != typeof(App.Models.SellProfitItem))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SellProfitItem), obj.GetType());
        }
        string value = obj.type;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(value, dest);
        }
        string moveMemberValue = obj.attributes;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(moveMemberValue, dest);
        }
        // Writes back fields that an earlier Read stored because it had no case for their numbers,
        // so a read-then-write round trip keeps them. It runs last, so those fields always follow
        // the known ones in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Fills obj, or a new instance when obj is null, from the fields up to the end of the current
    /// message or stream. Fields may arrive in any order and may repeat. Each case simply assigns,
    /// so for a repeated field the last value wins. Input with no fields still returns a registered
    /// empty instance, never null.
    /// </summary>
    private static App.Models.SellProfitItem Read(App.Models.SellProfitItem obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, and zero once the current sub-message or
        // the stream is exhausted, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The instance is created lazily on the first field so that an obj
                        // supplied by the caller is merged into rather than replaced. NoteObject
                        // registers the new instance with the reader right after construction,
                        // before any member is read into it.
                        if (obj == null)
                        {
                            obj = new App.Models.SellProfitItem();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue = source.ReadString();
                        // A null result leaves the value obj already held instead of clearing it.
                        if (moveMemberValue != null)
                        {
                            obj.type = moveMemberValue;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SellProfitItem();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue2 = source.ReadString();
                        if (moveMemberValue2 != null)
                        {
                            obj.attributes = moveMemberValue2;
                        }
                        continue;
                    }
            }
            // Reached only for a field number with no case in the switch, for example 7 in this
            // message. The raw field is kept on obj's extension data instead of being rejected,
            // after obj is made to exist.
            if (obj == null)
            {
                obj = new App.Models.SellProfitItem();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        // Covers input with no fields at all, such as a zero-length sub-message, when the caller
        // passed null: the caller still gets a fresh, registered instance.
        if (obj == null)
        {
            obj = new App.Models.SellProfitItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes fields 2 to 5 and never emits a field 1. Each non-null nested model goes through the
    /// Write overload for its static type, inside a length-delimited sub-message frame.
    /// </summary>
    private static void Write(App.Models.ShopBuyResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.ShopBuyResult))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ShopBuyResult), obj.GetType());
        }
        App.Models.Error moveMemberValue = obj.error;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            // StartSubItem opens a length-prefixed frame and returns a token. EndSubItem with that
            // same token closes the frame, so every start needs exactly one matching end, in
            // nesting order, around the nested Write.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(moveMemberValue, dest);
            Write(moveMemberValue, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        bool value = obj.isSuccess;
        // Written even when false, unlike the reference-typed members around it, so false still
        // costs two bytes: header 0x18 ((3 << 3) | 0) and value 0x00.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(value, dest);
        App.Models.SalesItem moveMemberValue2 = obj.salesItem;
        if (moveMemberValue2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(moveMemberValue2, dest);
            Write(moveMemberValue2, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
        }
        App.Models.BoughtContent moveMemberValue3 = obj.content;
        if (moveMemberValue3 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(moveMemberValue3, dest);
            Write(moveMemberValue3, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Has no case for field 1, so input that carries it keeps it only as extension data. For each
    /// nested field, the member's current value is handed to the nested Read, and the result is
    /// stored only when it is non-null.
    /// </summary>
    private static App.Models.ShopBuyResult Read(App.Models.ShopBuyResult obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.ShopBuyResult();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        // The existing error, rather than null, is passed on, so a second field 2
                        // in the same input is read with the Error already on obj as its starting
                        // point.
                        App.Models.Error error = obj.error;
                        // The token bounds the nested Read. Inside it, ReadFieldHeader returns
                        // zero at the end of the sub-message, which stops the nested loop, and
                        // EndSubItem then returns the reader to the outer message.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.Error error2 = Read(error, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        App.Models.Error moveMemberValue = error2;
                        if (moveMemberValue != null)
                        {
                            obj.error = moveMemberValue;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.ShopBuyResult();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        // The boolean arrives as a varint. A repeated field 3 simply overwrites
                        // the earlier value.
                        bool isSuccess = source.ReadBoolean();
                        obj.isSuccess = isSuccess;
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.ShopBuyResult();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        App.Models.SalesItem salesItem = obj.salesItem;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.SalesItem salesItem2 = Read(salesItem, source);
                        ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        App.Models.SalesItem moveMemberValue2 = salesItem2;
                        if (moveMemberValue2 != null)
                        {
                            obj.salesItem = moveMemberValue2;
                        }
                        continue;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.ShopBuyResult();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        App.Models.BoughtContent content = obj.content;
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.BoughtContent boughtContent = Read(content, source);
                        ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        App.Models.BoughtContent moveMemberValue3 = boughtContent;
                        if (moveMemberValue3 != null)
                        {
                            obj.content = moveMemberValue3;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.ShopBuyResult();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.ShopBuyResult();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// showCaseID is always written as an unsigned varint. For example, 300 becomes header 0x08
    /// followed by the bytes 0xAC 0x02.
    /// </summary>
    private static void Write(App.Models.ShowCase obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.ShowCase))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ShowCase), obj.GetType());
        }
        uint value = obj.showCaseID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
        // A null list and an empty list encode the same way: no field 2 appears at all.
        List<App.Models.SalesItem> value2 = obj.salesItems;
        if (value2 != null)
        {
            List<App.Models.SalesItem> list = value2;
            // Uses unpacked repeated encoding. The field-2 header is written again before every
            // element, so three items produce three separate length-delimited sub-messages, in
            // list order.
            foreach (App.Models.SalesItem item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Field 1 is a plain assignment. Field 2 collects the run of consecutive element entries in
    /// one pass of the inner loop.
    /// </summary>
    private static App.Models.ShowCase Read(App.Models.ShowCase obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.ShowCase();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        uint showCaseID = source.ReadUInt32();
                        obj.showCaseID = showCaseID;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.ShowCase();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        List<App.Models.SalesItem> list = obj.salesItems;
                        if (list == null)
                        {
                            list = new List<App.Models.SalesItem>();
                        }
                        // The field number is captured so the inner loop can keep consuming
                        // consecutive entries of the same repeated field without going back
                        // through the switch.
                        int fieldNumber = source.FieldNumber;
                        // Uses do/while because the outer loop has already read the header of the
                        // first element. TryReadFieldHeader advances only when the next header
                        // carries the same number; any other header is left for the outer
                        // ReadFieldHeader.
                        do
                        {
                            List<App.Models.SalesItem> arg = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each element starts from null, so every entry is read as its own
                            // object rather than merged into an earlier one.
                            App.Models.SalesItem item = Read((App.Models.SalesItem)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            arg.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.ShowCase();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.ShowCase();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes the repeated scenarios first as field 1, then id, title and publishDate. id and
    /// publishDate go out even when zero, while a null list or a null title is skipped.
    /// </summary>
    private static void Write(App.Models.SideScenario obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.SideScenario))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SideScenario), obj.GetType());
        }
        List<App.Models.Scenario> value = obj.scenarios;
        if (value != null)
        {
            List<App.Models.Scenario> list = value;
            foreach (App.Models.Scenario item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // WriteInt32 as a varint sign-extends negative values, so an id of -1 takes ten bytes
        // after the header, while 1 takes one.
        int value2 = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
        string moveMemberValue = obj.title;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(moveMemberValue, dest);
        }
        // An unsigned 32-bit varint, so any publishDate up to 4294967295 fits in at most five
        // bytes.
        uint value3 = obj.publishDate;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(value3, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Field 1 goes through the repeated-element loop. Fields 2 to 4 are plain assignments, where a
    /// later duplicate wins and a missing field leaves obj's current value.
    /// </summary>
    private static App.Models.SideScenario Read(App.Models.SideScenario obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.SideScenario();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        List<App.Models.Scenario> list = obj.scenarios;
                        if (list == null)
                        {
                            list = new List<App.Models.Scenario>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<App.Models.Scenario> arg = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The cast on the null literal selects the Read overload for Scenario.
                            // Without it the call would be ambiguous among the many Read overloads
                            // that take a reference type.
                            App.Models.Scenario item = Read((App.Models.Scenario)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            arg.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SideScenario();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int id = source.ReadInt32();
                        obj.id = id;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SideScenario();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue = source.ReadString();
                        if (moveMemberValue != null)
                        {
                            obj.title = moveMemberValue;
                        }
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SideScenario();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        uint publishDate = source.ReadUInt32();
                        obj.publishDate = publishDate;
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.SideScenario();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.SideScenario();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// id is always written as a field 1 varint, and body is field 2, skipped when null. So id 5
    /// with a null body encodes as just 0x08 0x05, plus any kept extension data.
    /// </summary>
    private static void Write(App.Models.Skill obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.Skill))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Skill), obj.GetType());
        }
        int value = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        string moveMemberValue = obj.body;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(moveMemberValue, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Two-field version of the same loop. A later duplicate of either field overwrites, and a null
    /// string leaves body unchanged.
    /// </summary>
    private static App.Models.Skill Read(App.Models.Skill obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.Skill();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int id = source.ReadInt32();
                        obj.id = id;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.Skill();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue = source.ReadString();
                        if (moveMemberValue != null)
                        {
                            obj.body = moveMemberValue;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.Skill();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.Skill();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Both members are written as strings, so port travels as text. For example, "443" is header
    /// 0x12, length 0x03, then three UTF-8 bytes.
    /// </summary>
    private static void Write(App.Models.SocketHost obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.SocketHost))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SocketHost), obj.GetType());
        }
        string value = obj.domain;
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(value, dest);
        }
        string moveMemberValue = obj.port;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(moveMemberValue, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Either field may be missing. A missing field leaves the member at obj's existing value, or
    /// at the default for a newly created instance.
    /// </summary>
    private static App.Models.SocketHost Read(App.Models.SocketHost obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.SocketHost();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue = source.ReadString();
                        if (moveMemberValue != null)
                        {
                            obj.domain = moveMemberValue;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SocketHost();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue2 = source.ReadString();
                        if (moveMemberValue2 != null)
                        {
                            obj.port = moveMemberValue2;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.SocketHost();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.SocketHost();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// id is always written, resourceId only when non-null, and effect as a field 3 sub-message.
    /// The effect's own Write produces the inner fields 1 to 3 inside that frame.
    /// </summary>
    private static void Write(App.Models.SpecialUserIcon obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.SpecialUserIcon))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SpecialUserIcon), obj.GetType());
        }
        int value = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        string moveMemberValue = obj.resourceId;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(moveMemberValue, dest);
        }
        // A null effect writes nothing, so a reader cannot tell it apart from a missing effect.
        App.Models.SpecialUserIconEffect moveMemberValue2 = obj.effect;
        if (moveMemberValue2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(moveMemberValue2, dest);
            Write(moveMemberValue2, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes id, resourceId and a nested effect. Unknown numbers go to extension data, as
    /// elsewhere.
    /// </summary>
    private static App.Models.SpecialUserIcon Read(App.Models.SpecialUserIcon obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.SpecialUserIcon();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int id = source.ReadInt32();
                        obj.id = id;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SpecialUserIcon();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue = source.ReadString();
                        if (moveMemberValue != null)
                        {
                            obj.resourceId = moveMemberValue;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SpecialUserIcon();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        // The current effect is passed in, and the effect Read fills a non-null
                        // instance in place and never returns null. So repeated field 3 entries
                        // accumulate into one effect object, and obj.effect is always set after
                        // any field 3.
                        App.Models.SpecialUserIconEffect effect = obj.effect;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.SpecialUserIconEffect specialUserIconEffect = Read(effect, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        App.Models.SpecialUserIconEffect moveMemberValue2 = specialUserIconEffect;
                        if (moveMemberValue2 != null)
                        {
                            obj.effect = moveMemberValue2;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.SpecialUserIcon();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.SpecialUserIcon();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// id and amount are always written, so a zero amount is explicit on the wire (0x18 0x00).
    /// parameteryType is optional.
    /// </summary>
    private static void Write(App.Models.SpecialUserIconEffect obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.SpecialUserIconEffect))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SpecialUserIconEffect), obj.GetType());
        }
        int value = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        string moveMemberValue = obj.parameteryType;
        if (moveMemberValue != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(moveMemberValue, dest);
        }
        int value2 = obj.amount;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Each scalar case assigns directly. A later duplicate overwrites, and an absent field keeps
    /// whatever obj held before the call.
    /// </summary>
    private static App.Models.SpecialUserIconEffect Read(App.Models.SpecialUserIconEffect obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.SpecialUserIconEffect();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int id = source.ReadInt32();
                        obj.id = id;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SpecialUserIconEffect();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        string moveMemberValue = source.ReadString();
                        if (moveMemberValue != null)
                        {
                            obj.parameteryType = moveMemberValue;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.SpecialUserIconEffect();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int amount = source.ReadInt32();
                        obj.amount = amount;
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.SpecialUserIconEffect();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.SpecialUserIconEffect();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// All three ints are written unconditionally as varints in the order min, maxTier1, maxTier2.
    /// Nothing here relates the values to each other, so they round-trip exactly as given.
    /// </summary>
    private static void Write(App.Models.StatusIntParameterMaster obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.StatusIntParameterMaster))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.StatusIntParameterMaster), obj.GetType());
        }
        int value = obj.min;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        int value2 = obj.maxTier1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
        int value3 = obj.maxTier2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Because each case assigns directly, a field missing from the input leaves obj's previous
    /// value, or zero on a fresh instance.
    /// </summary>
    private static App.Models.StatusIntParameterMaster Read(App.Models.StatusIntParameterMaster obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.StatusIntParameterMaster();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int min = source.ReadInt32();
                        obj.min = min;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.StatusIntParameterMaster();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int maxTier = source.ReadInt32();
                        obj.maxTier1 = maxTier;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.StatusIntParameterMaster();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        int maxTier2 = source.ReadInt32();
                        obj.maxTier2 = maxTier2;
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.StatusIntParameterMaster();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.StatusIntParameterMaster();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Floats use Fixed32: a header byte plus exactly four little-endian IEEE 754 bytes. So a min
    /// of 0.5 becomes 0x0D ((1 &lt;&lt; 3) | 5) followed by 0x00 0x00 0x00 0x3F, the same size for
    /// every value.
    /// </summary>
    private static void Write(App.Models.StatusRateParameterMaster obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.StatusRateParameterMaster))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.StatusRateParameterMaster), obj.GetType());
        }
        float value = obj.min;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(value, dest);
        float value2 = obj.maxTier1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(value2, dest);
        float value3 = obj.maxTier2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(value3, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Mirrors the Write above. Each case reads four bytes as a float, and a later duplicate
    /// overwrites the earlier value.
    /// </summary>
    private static App.Models.StatusRateParameterMaster Read(App.Models.StatusRateParameterMaster obj, ProtoBuf.ProtoReader source)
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
                            obj = new App.Models.StatusRateParameterMaster();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        // The four bytes are taken as-is, with no range check here, so any float
                        // pattern the writer produced comes back unchanged.
                        float min = source.ReadSingle();
                        obj.min = min;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.StatusRateParameterMaster();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        float maxTier = source.ReadSingle();
                        obj.maxTier1 = maxTier;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            obj = new App.Models.StatusRateParameterMaster();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                        }
                        float maxTier2 = source.ReadSingle();
                        obj.maxTier2 = maxTier2;
                        continue;
                    }
            }
            if (obj == null)
            {
                obj = new App.Models.StatusRateParameterMaster();
                ProtoBuf.ProtoReader.NoteObject(obj, source);
            }
            source.AppendExtensionData(obj);
        }
        if (obj == null)
        {
            obj = new App.Models.StatusRateParameterMaster();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// count is written as a field 1 varint even when zero, followed by any kept extension data.
    /// For example, a count of 1 encodes as 0x08 0x01.
    /// </summary>
    private static void Write(App.Models.SubCurrency obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.SubCurrency))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SubCurrency), obj.GetType());
        }
        int value = obj.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
