public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Serializes a Post, and the caller must pass a non-null reference because value.GetType() is
    /// called on it directly. Fields are written in number order. Field 1 is the post type as an
    /// enum varint and is always written. Field 2 is the name and is written only when it is not
    /// null. Field 3 is the icon and is always written. Any unknown fields kept from an earlier
    /// read come last. The matching Read below expects the same field numbers and wire types.
    /// </summary>
    private static void Write(App.Models.Post value, ProtoBuf.ProtoWriter writer) {
        // The exact-type comparison rejects subclasses. This method only knows Post's three
        // members, so a derived instance would lose its extra data. ThrowUnexpectedSubtype raises
        // instead of writing a partial message.
        if (value.GetType() != typeof(App.Models.Post))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Post), value.GetType());
        }
        App.Models.Post.PostType type = value.type;
        // The field-1 header goes onto the stream before the switch. If an unmapped enum value
        // sends the switch to its default branch, that branch throws after the tag is already
        // written.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Each member is mapped to a fixed wire number instead of being cast: NonPost is 0, Master
        // is 1 and SubMaster is 2. This keeps the wire form independent of the enum's underlying
        // integers. The Read switch uses the inverse table, so both must change together.
        switch (type)
        {
            case App.Models.Post.PostType.NonPost:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.Post.PostType.Master:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.Post.PostType.SubMaster:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                // Reached for any value outside the three named members, such as (PostType)7
                // produced by a cast. ThrowEnumException raises here, so none of the remaining
                // fields of this object are written.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, type);
                break;
        }
        string name = value.name;
        // Only null suppresses field 2. An empty name is still written as a zero-length string,
        // unlike textID in PostUserNameParameter below, which also skips "".
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int icon = value.icon;
        // The icon is written even when it is 0, so output from this writer always contains field
        // 3.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(icon, writer);
        // Writes back the unknown fields that Read stored on the object with AppendExtensionData.
        // A Post read from a payload carrying extra field numbers therefore keeps them when
        // written again. They appear after fields 1 to 3 in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Deserializes a Post. If the caller passes an existing instance, the fields are merged into
    /// it; otherwise an instance is created on the first field met. The loop dispatches on each
    /// field number until ReadFieldHeader returns 0, which marks the end of the current message or
    /// sub-item. Fields may arrive in any order or more than once. A repeated scalar field simply
    /// overwrites the earlier value. The method never returns null.
    /// </summary>
    private static App.Models.Post Read(App.Models.Post value, ProtoBuf.ProtoReader reader) {
        // This local is declared outside the loop and is set by the switch before each assignment
        // to value.type. The only exception is an unknown number, which makes the switch throw.
        App.Models.Post.PostType type = default (App.Models.Post.PostType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // Every branch repeats this null check because any field can be the first one on
                // the wire. The instance must be created by whichever branch happens to run first.
                if (value == null)
                {
                    App.Models.Post created = new App.Models.Post();
                    // The new instance is registered with the reader through NoteObject as soon as
                    // it exists, before any field value is applied to it.
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // The varint is read as a signed 32-bit number and mapped back through the same
                // table Write uses. For example, 1 becomes Master and 2 becomes SubMaster.
                int number = reader.ReadInt32();
                switch (number)
                {
                    case 0:
                        type = App.Models.Post.PostType.NonPost;
                        break;
                    case 1:
                        type = App.Models.Post.PostType.Master;
                        break;
                    case 2:
                        type = App.Models.Post.PostType.SubMaster;
                        break;
                    default:
                        // Any number without a matching member throws here, for example 3 or -1.
                        // Such a field is neither stored as an undefined enum value nor kept as
                        // extension data.
                        reader.ThrowEnumException(typeof (App.Models.Post.PostType), number);
                        break;
                }
                // Assigned on every field-1 occurrence, so when field 1 appears twice the last
                // value wins.
                value.type = type;
                continue;
            }
            if (field == 2)
            {
                if (value == null)
                {
                    App.Models.Post created = new App.Models.Post();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string name = reader.ReadString();
                // A null from ReadString leaves any name already present on a merged instance in
                // place instead of clearing it.
                if (name != null)
                {
                    value.name = name;
                }
                continue;
            }
            if (field == 3)
            {
                if (value == null)
                {
                    App.Models.Post created = new App.Models.Post();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                int icon = reader.ReadInt32();
                // Written as a signed varint and read the same way, so negative icons round-trip
                // unchanged.
                value.icon = icon;
                continue;
            }
            // Reached only for field numbers other than 1 to 3. The instance is still created here
            // so the unknown data has an object to attach to.
            if (value == null)
            {
                App.Models.Post created = new App.Models.Post();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Stores the unknown field on the object so the Write method above can emit it again
            // through AppendExtensionData, instead of it being lost.
            reader.AppendExtensionData(value);
        }
        // When the message is empty, the first ReadFieldHeader returns 0 and the loop never runs.
        // A fresh Post with its constructor defaults is created here, so callers always get a
        // non-null result.
        if (value == null)
        {
            App.Models.Post created = new App.Models.Post();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a bare PostType wrapped in its own field-1 header, using the same 0/1/2 table as the
    /// Post writer. This keeps the numbers for an enum written alone identical to those for the
    /// enum inside a Post.
    /// </summary>
    private static void Write(App.Models.Post.PostType value, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case App.Models.Post.PostType.NonPost:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.Post.PostType.Master:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.Post.PostType.SubMaster:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                // Throws for any value outside the three members, after the field-1 header has
                // already been emitted.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    /// <summary>
    /// Reads a bare PostType varint. No field header is read here, so the reader must already be
    /// positioned on the value itself. The incoming value argument is not consulted; the result
    /// depends only on the number read.
    /// </summary>
    private static App.Models.Post.PostType Read(App.Models.Post.PostType value, ProtoBuf.ProtoReader reader) {
        // The default initializer satisfies definite assignment for the default branch, which
        // calls ThrowEnumException instead of assigning a member.
        App.Models.Post.PostType result = default (App.Models.Post.PostType);
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0:
                result = App.Models.Post.PostType.NonPost;
                break;
            case 1:
                result = App.Models.Post.PostType.Master;
                break;
            case 2:
                result = App.Models.Post.PostType.SubMaster;
                break;
            default:
                reader.ThrowEnumException(typeof (App.Models.Post.PostType), number);
                break;
        }
        return result;
    }
    /// <summary>
    /// Serializes a PostUserNameParameter. Field 1 is the name, written when not null. Field 2 is
    /// textID, written only when it is neither null nor empty. Extension data follows. The two
    /// strings treat "" differently: an empty name is sent, but an empty textID is not.
    /// </summary>
    private static void Write(App.Models.PostUserNameParameter value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(App.Models.PostUserNameParameter))
        {
            // Subclasses are rejected for the same reason as in the Post writer: only the two
            // known string fields would be written.
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.PostUserNameParameter), value.GetType());
        }
        string name = value.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string textID = value.textID;
        // For example, textID "" is skipped. After a round trip the reader never sees field 2, and
        // the new instance keeps whatever textID its constructor sets, which need not be "".
        if (textID != null && textID != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(textID, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Mirrors the writer with the same merge-or-create loop as Post. Field 1 sets name, field 2
    /// sets textID, and any other number is kept as extension data. A non-null instance is always
    /// returned, even for an empty message.
    /// </summary>
    private static App.Models.PostUserNameParameter Read(App.Models.PostUserNameParameter value, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (value == null)
                {
                    App.Models.PostUserNameParameter created = new App.Models.PostUserNameParameter();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string name = reader.ReadString();
                // A null string leaves the current name untouched, while an empty string read from
                // the wire is assigned as is.
                if (name != null)
                {
                    value.name = name;
                }
                continue;
            }
            if (field == 2)
            {
                if (value == null)
                {
                    App.Models.PostUserNameParameter created = new App.Models.PostUserNameParameter();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string textID = reader.ReadString();
                // The same null rule applies to textID: null keeps the existing value, and a
                // zero-length string from the wire replaces it.
                if (textID != null)
                {
                    value.textID = textID;
                }
                continue;
            }
            if (value == null)
            {
                App.Models.PostUserNameParameter created = new App.Models.PostUserNameParameter();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            App.Models.PostUserNameParameter created = new App.Models.PostUserNameParameter();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes a Present. The id (field 1) and receivableExpireDatetime (field 3) are always
    /// written. presentDetailText (field 2) is written when not null. usableExpireDateTime (field
    /// 4) is written only when non-zero. content (field 5) is written as a nested PresentContent
    /// message when not null.
    /// </summary>
    private static void Write(App.Models.Present value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(App.Models.Present))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Present), value.GetType());
        }
        int id = value.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        string detailText = value.presentDetailText;
        if (detailText != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(detailText, writer);
        }
        uint receivableExpire = value.receivableExpireDatetime;
        // The receivable expiry is written even when it is 0, unlike the usable expiry just below.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(receivableExpire, writer);
        uint usableExpire = value.usableExpireDateTime;
        // Zero is treated as absent, so a value of 0 produces no field 4. On read, the instance
        // then keeps its constructor value for this member.
        if (usableExpire != 0u)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(usableExpire, writer);
        }
        App.Models.PresentContent content = value.content;
        if (content != null)
        {
            // WireType.String here means length-delimited, which is how nested messages are
            // framed; it does not mean content is text.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            // StartSubItem opens the nested length-delimited block and returns a token that
            // EndSubItem needs to close it. The nested Write must run between the two calls so its
            // bytes land inside the block.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(content, writer);
            // Resolves by static type to the PresentContent overload below. That overload rejects
            // subclasses of PresentContent, just as this method rejects subclasses of Present.
            Write(content, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Deserializes a Present with the same merge-or-create loop as Post. Field 5 is read as a
    /// bounded sub-item and merged into any content the instance already holds. Unknown numbers go
    /// to extension data, and an empty message still yields a new instance.
    /// </summary>
    private static App.Models.Present Read(App.Models.Present value, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (value == null)
                {
                    App.Models.Present created = new App.Models.Present();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                int id = reader.ReadInt32();
                value.id = id;
                continue;
            }
            if (field == 2)
            {
                if (value == null)
                {
                    App.Models.Present created = new App.Models.Present();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string detailText = reader.ReadString();
                if (detailText != null)
                {
                    value.presentDetailText = detailText;
                }
                continue;
            }
            if (field == 3)
            {
                if (value == null)
                {
                    App.Models.Present created = new App.Models.Present();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Both expiry fields are read as unsigned 32-bit varints, matching the WriteUInt32
                // calls in the writer.
                uint receivableExpire = reader.ReadUInt32();
                value.receivableExpireDatetime = receivableExpire;
                continue;
            }
            if (field == 4)
            {
                if (value == null)
                {
                    App.Models.Present created = new App.Models.Present();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                uint usableExpire = reader.ReadUInt32();
                // An explicit 0 arriving in field 4 is stored as is. The writer above never sends
                // it, but another producer might.
                value.usableExpireDateTime = usableExpire;
                continue;
            }
            if (field == 5)
            {
                if (value == null)
                {
                    App.Models.Present created = new App.Models.Present();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Passing the current content lets the nested Read merge into it. If field 5
                // appears twice, both parts combine into one object rather than the second
                // replacing the first.
                App.Models.PresentContent existing = value.content;
                // StartSubItem limits the reader to the nested message's length. The nested loop's
                // ReadFieldHeader then returns 0 at the sub-message's end instead of consuming the
                // outer Present's remaining fields. EndSubItem with the token restores the outer
                // bounds.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                App.Models.PresentContent content = Read(existing, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // The nested Read always returns an instance, so this assigns on every field-5
                // occurrence.
                if (content != null)
                {
                    value.content = content;
                }
                continue;
            }
            if (value == null)
            {
                App.Models.Present created = new App.Models.Present();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            App.Models.Present created = new App.Models.Present();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes a PresentContent as fields 1 to 8. itemID, grade, count and the type enum are
    /// always written. resourceID and name are written when not null. unitType and
    /// equipmentSiteType are written only when neither null nor empty. The Present and PresentLog
    /// writers in this file call it between StartSubItem and EndSubItem.
    /// </summary>
    private static void Write(App.Models.PresentContent value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(App.Models.PresentContent))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.PresentContent), value.GetType());
        }
        int itemID = value.itemID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(itemID, writer);
        string resourceID = value.resourceID;
        // Only null suppresses resourceID; an empty string is still sent. This contrasts with the
        // unitType and equipmentSiteType checks further down.
        if (resourceID != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceID, writer);
        }
        int grade = value.grade;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(grade, writer);
        string name = value.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int count = value.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        // count is written even when 0 or negative, as a signed varint.
        ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        App.Models.PresentContent.PresentType type = value.type;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        // The mapping is Item 0, Equipment 1, Character 2, SummonTicketItem 3 and SelectableTicket
        // 4. It must stay identical to the Read switch and to the bare PresentType writer and
        // reader below.
        switch (type)
        {
            case App.Models.PresentContent.PresentType.Item:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.PresentContent.PresentType.Equipment:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.PresentContent.PresentType.Character:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case App.Models.PresentContent.PresentType.SummonTicketItem:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case App.Models.PresentContent.PresentType.SelectableTicket:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            default:
                // Throws for an unmapped value, after fields 1 to 5 and the field-6 header have
                // already been written.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, type);
                break;
        }
        string unitType = value.unitType;
        // For example, unitType "" and unitType null both produce no field 7. Only a non-empty
        // string such as "A" is sent.
        if (unitType != null && unitType != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(unitType, writer);
        }
        string equipmentSiteType = value.equipmentSiteType;
        if (equipmentSiteType != null && equipmentSiteType != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(equipmentSiteType, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Deserializes a PresentContent, merging into value when one is given. This is how Present and
    /// PresentLog combine a repeated content field. Fields 1 to 8 map as in Write, and any other
    /// number is kept as extension data. An empty sub-message yields a fresh instance.
    /// </summary>
    private static App.Models.PresentContent Read(App.Models.PresentContent value, ProtoBuf.ProtoReader reader) {
        // This local is kept outside the loop and overwritten by each field-6 occurrence before
        // being stored on the instance.
        App.Models.PresentContent.PresentType type = default (App.Models.PresentContent.PresentType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                int itemID = reader.ReadInt32();
                value.itemID = itemID;
                continue;
            }
            if (field == 2)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string resourceID = reader.ReadString();
                if (resourceID != null)
                {
                    value.resourceID = resourceID;
                }
                continue;
            }
            if (field == 3)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                int grade = reader.ReadInt32();
                value.grade = grade;
                continue;
            }
            if (field == 4)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string name = reader.ReadString();
                if (name != null)
                {
                    value.name = name;
                }
                continue;
            }
            if (field == 5)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                int count = reader.ReadInt32();
                value.count = count;
                continue;
            }
            if (field == 6)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Reverse table of the writer: for example, 4 becomes SelectableTicket, while 5 or
                // any negative number throws.
                int number = reader.ReadInt32();
                switch (number)
                {
                    case 0:
                        type = App.Models.PresentContent.PresentType.Item;
                        break;
                    case 1:
                        type = App.Models.PresentContent.PresentType.Equipment;
                        break;
                    case 2:
                        type = App.Models.PresentContent.PresentType.Character;
                        break;
                    case 3:
                        type = App.Models.PresentContent.PresentType.SummonTicketItem;
                        break;
                    case 4:
                        type = App.Models.PresentContent.PresentType.SelectableTicket;
                        break;
                    default:
                        reader.ThrowEnumException(typeof (App.Models.PresentContent.PresentType), number);
                        break;
                }
                // A repeated field 6 overwrites the earlier type, so the last occurrence wins.
                value.type = type;
                continue;
            }
            if (field == 7)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string unitType = reader.ReadString();
                // Null leaves an existing unitType in place, but an empty string from the wire is
                // stored, even though the writer never sends "".
                if (unitType != null)
                {
                    value.unitType = unitType;
                }
                continue;
            }
            if (field == 8)
            {
                if (value == null)
                {
                    App.Models.PresentContent created = new App.Models.PresentContent();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string equipmentSiteType = reader.ReadString();
                if (equipmentSiteType != null)
                {
                    value.equipmentSiteType = equipmentSiteType;
                }
                continue;
            }
            if (value == null)
            {
                App.Models.PresentContent created = new App.Models.PresentContent();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Fields such as 9 that this reader does not know are attached to the object and
            // emitted again by the writer's AppendExtensionData.
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            App.Models.PresentContent created = new App.Models.PresentContent();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a bare PresentType in its own field-1 header, using the same 0 to 4 table as field 6
    /// of PresentContent.
    /// </summary>
    private static void Write(App.Models.PresentContent.PresentType value, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case App.Models.PresentContent.PresentType.Item:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.PresentContent.PresentType.Equipment:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.PresentContent.PresentType.Character:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case App.Models.PresentContent.PresentType.SummonTicketItem:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case App.Models.PresentContent.PresentType.SelectableTicket:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            default:
                // Throws for values outside the five members after the field-1 header is already
                // on the stream.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
    /// <summary>
    /// Reads one bare PresentType varint with no field header, so the reader must already be
    /// positioned on it. The incoming value is not consulted. Numbers outside 0 to 4 throw.
    /// </summary>
    private static App.Models.PresentContent.PresentType Read(App.Models.PresentContent.PresentType value, ProtoBuf.ProtoReader reader) {
        App.Models.PresentContent.PresentType result = default (App.Models.PresentContent.PresentType);
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0:
                result = App.Models.PresentContent.PresentType.Item;
                break;
            case 1:
                result = App.Models.PresentContent.PresentType.Equipment;
                break;
            case 2:
                result = App.Models.PresentContent.PresentType.Character;
                break;
            case 3:
                result = App.Models.PresentContent.PresentType.SummonTicketItem;
                break;
            case 4:
                result = App.Models.PresentContent.PresentType.SelectableTicket;
                break;
            default:
                reader.ThrowEnumException(typeof (App.Models.PresentContent.PresentType), number);
                break;
        }
        return result;
    }
    /// <summary>
    /// Serializes a PresentLog. presentDetailText (field 1) is written when not null. content
    /// (field 2) is written as a nested PresentContent sub-item when not null. receivedDateTime
    /// (field 3) is always written. usableExpireDateTime (field 4) is written only when non-zero.
    /// The field numbers differ from Present's: content is 2 here but 5 there.
    /// </summary>
    private static void Write(App.Models.PresentLog value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(App.Models.PresentLog))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.PresentLog), value.GetType());
        }
        string detailText = value.presentDetailText;
        if (detailText != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(detailText, writer);
        }
        App.Models.PresentContent content = value.content;
        if (content != null)
        {
            // As in Present, the nested message uses the length-delimited wire type, and the token
            // from StartSubItem must be handed to EndSubItem after the nested Write.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(content, writer);
            Write(content, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // received is written even when 0, while usableExpire below is dropped at 0.
        uint received = value.receivedDateTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(received, writer);
        uint usableExpire = value.usableExpireDateTime;
        if (usableExpire != 0u)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(usableExpire, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Deserializes a PresentLog with the same merge-or-create loop. Field 2 is read inside a
    /// bounded sub-item and merged into existing content. Unknown fields go to extension data, and
    /// a non-null instance is always returned.
    /// </summary>
    private static App.Models.PresentLog Read(App.Models.PresentLog value, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (value == null)
                {
                    App.Models.PresentLog created = new App.Models.PresentLog();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string detailText = reader.ReadString();
                if (detailText != null)
                {
                    value.presentDetailText = detailText;
                }
                continue;
            }
            if (field == 2)
            {
                if (value == null)
                {
                    App.Models.PresentLog created = new App.Models.PresentLog();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                App.Models.PresentContent existing = value.content;
                // Bounding the reader to the sub-item keeps the nested PresentContent loop from
                // reading the log's fields 3 and 4 as its own.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                App.Models.PresentContent content = Read(existing, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (content != null)
                {
                    value.content = content;
                }
                continue;
            }
            if (field == 3)
            {
                if (value == null)
                {
                    App.Models.PresentLog created = new App.Models.PresentLog();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                uint received = reader.ReadUInt32();
                value.receivedDateTime = received;
                continue;
            }
            if (field == 4)
            {
                if (value == null)
                {
                    App.Models.PresentLog created = new App.Models.PresentLog();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                uint usableExpire = reader.ReadUInt32();
                value.usableExpireDateTime = usableExpire;
                continue;
            }
            if (value == null)
            {
                App.Models.PresentLog created = new App.Models.PresentLog();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            App.Models.PresentLog created = new App.Models.PresentLog();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes a Pricing. The PaidType enum (field 1) and amount (field 3) are always written.
    /// itemID (field 2) is written only when non-zero. resourceID (field 4) is written only when
    /// neither null nor empty.
    /// </summary>
    private static void Write(App.Models.Pricing value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(App.Models.Pricing))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Pricing), value.GetType());
        }
        App.Models.Pricing.PaidType type = value.type;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // The mapping is REAL_MONEY 0, CURRENCY_PAID_ONLY 1, CURRENCY 2, SUB_CURRENCY 3, GOLD 4,
        // ITEM 5 and PVP_POINT 6. The Read switch and the bare PaidType writer below use the same
        // numbers.
        switch (type)
        {
            case App.Models.Pricing.PaidType.REAL_MONEY:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.Pricing.PaidType.CURRENCY_PAID_ONLY:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.Pricing.PaidType.CURRENCY:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case App.Models.Pricing.PaidType.SUB_CURRENCY:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case App.Models.Pricing.PaidType.GOLD:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case App.Models.Pricing.PaidType.ITEM:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case App.Models.Pricing.PaidType.PVP_POINT:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            default:
                // Throws for any value outside the seven members, after the field-1 header is
                // written.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, type);
                break;
        }
        uint itemID = value.itemID;
        // For example, itemID 0 sends nothing for field 2. On read, field 2 is absent and the new
        // instance keeps its constructor's itemID.
        if (itemID != 0u)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(itemID, writer);
        }
        uint amount = value.amount;
        // amount is always written, so a reader sees field 3 even for an amount of 0.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(amount, writer);
        string resourceID = value.resourceID;
        // An empty resourceID is omitted just like null, so a round trip cannot tell them apart.
        if (resourceID != null && resourceID != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceID, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Deserializes a Pricing with the same merge-or-create loop as the other readers. Field 1 goes
    /// through the seven-entry enum table, fields 2 and 3 are read as unsigned varints, and field 4
    /// is read as a string. Other numbers become extension data.
    /// </summary>
    private static App.Models.Pricing Read(App.Models.Pricing value, ProtoBuf.ProtoReader reader) {
        App.Models.Pricing.PaidType type = default (App.Models.Pricing.PaidType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (value == null)
                {
                    App.Models.Pricing created = new App.Models.Pricing();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Read as signed and mapped back. For example, 5 becomes ITEM, while 7 or any
                // negative number throws.
                int number = reader.ReadInt32();
                switch (number)
                {
                    case 0:
                        type = App.Models.Pricing.PaidType.REAL_MONEY;
                        break;
                    case 1:
                        type = App.Models.Pricing.PaidType.CURRENCY_PAID_ONLY;
                        break;
                    case 2:
                        type = App.Models.Pricing.PaidType.CURRENCY;
                        break;
                    case 3:
                        type = App.Models.Pricing.PaidType.SUB_CURRENCY;
                        break;
                    case 4:
                        type = App.Models.Pricing.PaidType.GOLD;
                        break;
                    case 5:
                        type = App.Models.Pricing.PaidType.ITEM;
                        break;
                    case 6:
                        type = App.Models.Pricing.PaidType.PVP_POINT;
                        break;
                    default:
                        reader.ThrowEnumException(typeof (App.Models.Pricing.PaidType), number);
                        break;
                }
                value.type = type;
                continue;
            }
            if (field == 2)
            {
                if (value == null)
                {
                    App.Models.Pricing created = new App.Models.Pricing();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                uint itemID = reader.ReadUInt32();
                // An explicit 0 arriving in field 2 is stored as is, even though this writer never
                // sends it.
                value.itemID = itemID;
                continue;
            }
            if (field == 3)
            {
                if (value == null)
                {
                    App.Models.Pricing created = new App.Models.Pricing();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                uint amount = reader.ReadUInt32();
                value.amount = amount;
                continue;
            }
            if (field == 4)
            {
                if (value == null)
                {
                    App.Models.Pricing created = new App.Models.Pricing();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                string resourceID = reader.ReadString();
                // Null keeps the current resourceID, while an empty string from the wire is
                // stored.
                if (resourceID != null)
                {
                    value.resourceID = resourceID;
                }
                continue;
            }
            if (value == null)
            {
                App.Models.Pricing created = new App.Models.Pricing();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if (value == null)
        {
            App.Models.Pricing created = new App.Models.Pricing();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a bare PaidType in its own field-1 header with the same 0 to 6 table as the Pricing
    /// writer. Values outside the seven members throw after the header is written.
    /// </summary>
    private static void Write(App.Models.Pricing.PaidType value, ProtoBuf.ProtoWriter writer) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (value)
        {
            case App.Models.Pricing.PaidType.REAL_MONEY:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.Pricing.PaidType.CURRENCY_PAID_ONLY:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.Pricing.PaidType.CURRENCY:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case App.Models.Pricing.PaidType.SUB_CURRENCY:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case App.Models.Pricing.PaidType.GOLD:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case App.Models.Pricing.PaidType.ITEM:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case App.Models.Pricing.PaidType.PVP_POINT:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }
}
