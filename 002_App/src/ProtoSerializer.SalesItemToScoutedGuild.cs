/*
 * Converts a group of App.Models types to and from the protobuf wire format inside a protobuf-net
 * TypeModel. The types are SalesItem and its enums, SalesLimit, Scenario, ScoutedGameUser, its
 * list, and ScoutedGuild. Each Read loops over field headers until the current message or sub-item
 * ends. It creates the target instance the first time it needs one and merges every field into it,
 * so a non-null argument is updated in place rather than replaced. Each Write checks that the
 * object is the exact declared type, emits known fields in field-number order, and then appends
 * preserved unknown fields. Nested messages go to the matching Read or Write overload, which may
 * live in another part of this partial class, between StartSubItem and EndSubItem. Enums are
 * mapped to fixed wire numbers through explicit switches.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

    public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges a SalesItem from the reader into value, or into a new instance when value is
        /// null, and returns it. Fields may arrive in any order and may repeat; for scalars the
        /// last occurrence wins. Field numbers 1 to 17 are known, and any other number is kept as
        /// extension data. Field numbers above 15 use two-byte headers. For example, field 17 as a
        /// string has header (17 &lt;&lt; 3) | 2 = 138, which is encoded as 0x8A 0x01.
        /// </summary>
        private static global::App.Models.SalesItem Read(global::App.Models.SalesItem value, global::ProtoBuf.ProtoReader source)
        {
            // These hold the last decoded ItemType and TransferType across loop iterations. Each
            // enum case assigns its slot before copying it into the model.
            global::App.Models.SalesItem.ItemType? obj = default;
            global::App.Models.SalesItem.TransferType? obj2 = default;
            int num;
            // ReadFieldHeader returns 0 when the message, or the current sub-item's length-limited
            // range, is used up. That ends the loop without reading past this object's bytes.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                case 1:
                {
                    // The instance is created lazily inside each case, so a caller's existing
                    // object is reused. NoteObject registers a newly created object with the
                    // reader before any of its fields are filled.
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The salesItemID is a varint read as unsigned 32-bit. For example, bytes 0x08
                    // 0xAC 0x02 give 300.
                    uint num4 = source.ReadUInt32();
                    value.salesItemID = num4;
                    break;
                }
                case 2:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    int num2 = source.ReadInt32();
                    // Wire numbers 0 to 3 map to CURRENCY, CHARACTER, EQUIPMENT and ITEM,
                    // mirroring the standalone ItemType writer. For example, a varint of 2 sets
                    // EQUIPMENT, and any number outside 0 to 3 goes to ThrowEnumException.
                    switch (num2)
                    {
                    default:
                        source.ThrowEnumException(typeof(global::App.Models.SalesItem.ItemType), num2);
                        break;
                    case 0:
                        obj = global::App.Models.SalesItem.ItemType.CURRENCY;
                        break;
                    case 1:
                        obj = global::App.Models.SalesItem.ItemType.CHARACTER;
                        break;
                    case 2:
                        obj = global::App.Models.SalesItem.ItemType.EQUIPMENT;
                        break;
                    case 3:
                        obj = global::App.Models.SalesItem.ItemType.ITEM;
                        break;
                    }
                    // GetValueOrDefault copies the decoded enum from the nullable slot into the
                    // model's non-nullable field.
                    value.type = obj.GetValueOrDefault();
                    break;
                }
                case 3:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The existing character is passed down, so a character field that repeats in
                    // the stream is merged into the same object instead of starting over.
                    global::App.Models.Character character = value.character;
                    // StartSubItem reads the length prefix and limits the nested Read to that many
                    // bytes. EndSubItem then checks that the limit was reached and returns to the
                    // outer message, so the two calls must always be paired around the nested
                    // Read.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.Character character2 = Read(character, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.Character character3 = character2;
                    // A null result leaves the current reference in place rather than clearing it.
                    if (character3 != null)
                    {
                        value.character = character3;
                    }
                    break;
                }
                case 4:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // This follows the same merge-into-existing pattern as the character field,
                    // here for the equipment sub-message in field 4.
                    global::App.Models.EquipmentMaster equipment = value.equipment;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.EquipmentMaster equipmentMaster = Read(equipment, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.EquipmentMaster equipmentMaster2 = equipmentMaster;
                    if (equipmentMaster2 != null)
                    {
                        value.equipment = equipmentMaster2;
                    }
                    break;
                }
                case 5:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The same merge pattern applies to the item sub-message in field 5. It is
                    // decoded by the ListableItem Read overload.
                    global::App.Models.ListableItem item = value.item;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.ListableItem listableItem = Read(item, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.ListableItem listableItem2 = listableItem;
                    if (listableItem2 != null)
                    {
                        value.item = listableItem2;
                    }
                    break;
                }
                case 6:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The count is an unsigned varint. Repeated occurrences keep only the last
                    // value read.
                    uint num4 = source.ReadUInt32();
                    value.count = num4;
                    break;
                }
                case 7:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // This local list collects the decoded pricing entries. When value.pricing
                    // already holds a list, the new entries are appended after the existing ones.
                    global::System.Collections.Generic.List<global::App.Models.Pricing> pricing = value.pricing;
                    if (pricing == null)
                    {
                        pricing = new global::System.Collections.Generic.List<global::App.Models.Pricing>();
                    }
                    // Remembering the current field number lets the loop below keep consuming
                    // back-to-back entries of this same repeated field.
                    int field = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it carries the same
                    // field number. Consecutive Pricing entries are therefore read in one pass,
                    // and a different header is left for the outer loop. Entries that are not
                    // adjacent re-enter this case later.
                    do
                    {
                        global::System.Collections.Generic.List<global::App.Models.Pricing> list = pricing;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes each element a fresh Pricing object instead of
                        // merging into a previous element.
                        global::App.Models.Pricing item2 = Read((global::App.Models.Pricing)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item2);
                    }
                    while (source.TryReadFieldHeader(field));
                    break;
                }
                case 8:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The salesLimit sub-message in field 8 is merged into the existing SalesLimit
                    // through the SalesLimit Read overload defined further down.
                    global::App.Models.SalesLimit salesLimit = value.salesLimit;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.SalesLimit salesLimit2 = Read(salesLimit, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.SalesLimit salesLimit3 = salesLimit2;
                    if (salesLimit3 != null)
                    {
                        value.salesLimit = salesLimit3;
                    }
                    break;
                }
                case 9:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    int num3 = source.ReadInt32();
                    // Wire numbers 0, 1 and 2 map to DEFAULT, PRESENT_BOX and DIRECT, matching the
                    // TransferType writer. Other numbers go to ThrowEnumException.
                    switch (num3)
                    {
                    default:
                        source.ThrowEnumException(typeof(global::App.Models.SalesItem.TransferType), num3);
                        break;
                    case 0:
                        obj2 = global::App.Models.SalesItem.TransferType.DEFAULT;
                        break;
                    case 1:
                        obj2 = global::App.Models.SalesItem.TransferType.PRESENT_BOX;
                        break;
                    case 2:
                        obj2 = global::App.Models.SalesItem.TransferType.DIRECT;
                        break;
                    }
                    // This copies the decoded TransferType into the model. It follows the same
                    // nullable-slot pattern as the ItemType field.
                    value.transferType = obj2.GetValueOrDefault();
                    break;
                }
                case 10:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The expireAt value is read as an unsigned 32-bit varint and stored as-is,
                    // with no conversion applied here.
                    uint num4 = source.ReadUInt32();
                    value.expireAt = num4;
                    break;
                }
                case 11:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    global::System.Collections.Generic.List<global::App.Models.Badge> badges = value.badges;
                    if (badges == null)
                    {
                        badges = new global::System.Collections.Generic.List<global::App.Models.Badge>();
                    }
                    // Adjacent Badge entries in field 11 are gathered with the same do/while and
                    // TryReadFieldHeader pattern as pricing, each decoded into a new instance.
                    int field = source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::App.Models.Badge> list2 = badges;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::App.Models.Badge item3 = Read((global::App.Models.Badge)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list2.Add(item3);
                    }
                    while (source.TryReadFieldHeader(field));
                    break;
                }
                case 12:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    uint num4 = source.ReadUInt32();
                    value.bonusCount = num4;
                    break;
                }
                case 13:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    // The currency sub-message in field 13 is merged into the existing
                    // CurrencyMaster when there is one.
                    global::App.Models.CurrencyMaster currency = value.currency;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.CurrencyMaster currencyMaster = Read(currency, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.CurrencyMaster currencyMaster2 = currencyMaster;
                    if (currencyMaster2 != null)
                    {
                        value.currency = currencyMaster2;
                    }
                    break;
                }
                case 14:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    string text = source.ReadString();
                    // Only a non-null string replaces the current paymentItemID. An empty string
                    // on the wire is still assigned.
                    if (text != null)
                    {
                        value.paymentItemID = text;
                    }
                    break;
                }
                case 15:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        value.paymentItemImgUrl = text;
                    }
                    break;
                }
                case 16:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        value.name = text;
                    }
                    break;
                }
                case 17:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        value.description = text;
                    }
                    break;
                }
                // An unknown field number is copied into the model's extension storage rather than
                // skipped. The matching writer can emit it again, so fields this code does not
                // know survive a read-then-write round trip. The cast requires SalesItem to
                // implement IExtensible.
                default:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    break;
                }
                }
            }
            // An empty payload never enters the loop. This final check makes sure a new,
            // registered instance is returned even then.
            if (value == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesItem(), source);
            }
            return value;
        }

        /// <summary>
        /// The reader for this enum is the Read(ItemType) overload just below.
        /// </summary>
        private static void Write(global::App.Models.SalesItem.ItemType value, global::ProtoBuf.ProtoWriter dest)
        {
            // This writer wraps a bare enum as field 1, so the enum can be serialized as a message
            // of its own. Example: ITEM becomes bytes 0x08 0x03. The mapping goes by member
            // name, so reordering the C# members does not change the wire numbers, but changing a
            // case here does.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
            case global::App.Models.SalesItem.ItemType.CURRENCY:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::App.Models.SalesItem.ItemType.CHARACTER:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::App.Models.SalesItem.ItemType.EQUIPMENT:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::App.Models.SalesItem.ItemType.ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                break;
            }
        }

        /// <summary>
        /// The value parameter is not used. ReadInt32 relies on the wire type from the header the
        /// caller has already consumed, so this must be called right after reading the field-1
        /// header written by the matching Write. For example, a varint of 3 returns ITEM.
        /// </summary>
        private static global::App.Models.SalesItem.ItemType Read(global::App.Models.SalesItem.ItemType value, global::ProtoBuf.ProtoReader source)
        {
            global::App.Models.SalesItem.ItemType result = default(global::App.Models.SalesItem.ItemType);
            int num = source.ReadInt32();
            switch (num)
            {
            default:
                // A number outside 0 to 3 goes to ThrowEnumException. The result otherwise stays
                // at the enum's default.
                source.ThrowEnumException(typeof(global::App.Models.SalesItem.ItemType), num);
                break;
            case 0:
                result = global::App.Models.SalesItem.ItemType.CURRENCY;
                break;
            case 1:
                result = global::App.Models.SalesItem.ItemType.CHARACTER;
                break;
            case 2:
                result = global::App.Models.SalesItem.ItemType.EQUIPMENT;
                break;
            case 3:
                result = global::App.Models.SalesItem.ItemType.ITEM;
                break;
            }
            return result;
        }

        private static void Write(global::App.Models.SalesItem.TransferType value, global::ProtoBuf.ProtoWriter dest)
        {
            // Wraps the value as field 1 in the same way as the ItemType writer. Example: DIRECT
            // becomes 0x08 0x02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
            case global::App.Models.SalesItem.TransferType.DEFAULT:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::App.Models.SalesItem.TransferType.PRESENT_BOX:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::App.Models.SalesItem.TransferType.DIRECT:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                break;
            }
        }

        /// <summary>
        /// This mirrors Read(ItemType) for TransferType, and the value parameter is likewise
        /// ignored. For example, a varint of 1 returns PRESENT_BOX, and numbers above 2 go to
        /// ThrowEnumException.
        /// </summary>
        private static global::App.Models.SalesItem.TransferType Read(global::App.Models.SalesItem.TransferType value, global::ProtoBuf.ProtoReader source)
        {
            global::App.Models.SalesItem.TransferType result = default(global::App.Models.SalesItem.TransferType);
            int num = source.ReadInt32();
            switch (num)
            {
            default:
                source.ThrowEnumException(typeof(global::App.Models.SalesItem.TransferType), num);
                break;
            case 0:
                result = global::App.Models.SalesItem.TransferType.DEFAULT;
                break;
            case 1:
                result = global::App.Models.SalesItem.TransferType.PRESENT_BOX;
                break;
            case 2:
                result = global::App.Models.SalesItem.TransferType.DIRECT;
                break;
            }
            return result;
        }

        /// <summary>
        /// Writes a SalesLimit as up to three varint fields followed by extension data. For
        /// example, type WEEKLY, buyCount 2 and limit 5 give 0x08 0x01 0x10 0x02 0x18 0x05.
        /// </summary>
        private static void Write(global::App.Models.SalesLimit value, global::ProtoBuf.ProtoWriter dest)
        {
            // A derived type is rejected instead of being written with this type's field layout.
            if (value.GetType() != typeof(global::App.Models.SalesLimit))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.SalesLimit), value.GetType());
            }
            global::App.Models.SalesLimit.ResetType value2 = value.type;
            // The type field is always written, even for DAILY, which encodes as 0.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (value2)
            {
            case global::App.Models.SalesLimit.ResetType.DAILY:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::App.Models.SalesLimit.ResetType.WEEKLY:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::App.Models.SalesLimit.ResetType.MONTHLY:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            // NEVER is sent as 3, not 0. A reset type of 0 on the wire means DAILY. Example: NEVER
            // is written as header byte 0x08 followed by 0x03.
            case global::App.Models.SalesLimit.ResetType.NEVER:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value2);
                break;
            }
            // buyCount is also always written, so a zero still produces header 0x10 followed by
            // 0x00.
            uint buyCount = value.buyCount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(buyCount, dest);
            uint limit = value.limit;
            // limit is omitted when it is zero. The reader then leaves the target's limit
            // unchanged, so a zero survives only if the receiving instance already holds zero.
            if (limit != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(limit, dest);
            }
            // Unknown fields kept by the SalesLimit reader are appended after the known ones.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }

        /// <summary>
        /// Merges a SalesLimit from fields 1 to 3. Field 1 uses the same 0-to-3 enum mapping as the
        /// writer, and fields 2 and 3 are unsigned varints. A missing field leaves that member as
        /// it was on the instance.
        /// </summary>
        private static global::App.Models.SalesLimit Read(global::App.Models.SalesLimit value, global::ProtoBuf.ProtoReader source)
        {
            global::App.Models.SalesLimit.ResetType? obj = default;
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                case 1:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesLimit(), source);
                    }
                    int num2 = source.ReadInt32();
                    switch (num2)
                    {
                    default:
                        source.ThrowEnumException(typeof(global::App.Models.SalesLimit.ResetType), num2);
                        break;
                    case 0:
                        obj = global::App.Models.SalesLimit.ResetType.DAILY;
                        break;
                    case 1:
                        obj = global::App.Models.SalesLimit.ResetType.WEEKLY;
                        break;
                    case 2:
                        obj = global::App.Models.SalesLimit.ResetType.MONTHLY;
                        break;
                    case 3:
                        obj = global::App.Models.SalesLimit.ResetType.NEVER;
                        break;
                    }
                    // When field 1 repeats, the last value read is the one stored.
                    value.type = obj.GetValueOrDefault();
                    break;
                }
                case 2:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesLimit(), source);
                    }
                    uint num3 = source.ReadUInt32();
                    value.buyCount = num3;
                    break;
                }
                case 3:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesLimit(), source);
                    }
                    // This reads the limit written only when non-zero. For example, bytes 0x18
                    // 0x05 set it to 5.
                    uint num3 = source.ReadUInt32();
                    value.limit = num3;
                    break;
                }
                default:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesLimit(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    break;
                }
                }
            }
            if (value == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.SalesLimit(), source);
            }
            return value;
        }

        /// <summary>
        /// Same mapping as the type field in the SalesLimit writer, so NEVER is 3 here too.
        /// </summary>
        private static void Write(global::App.Models.SalesLimit.ResetType value, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
            case global::App.Models.SalesLimit.ResetType.DAILY:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::App.Models.SalesLimit.ResetType.WEEKLY:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::App.Models.SalesLimit.ResetType.MONTHLY:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::App.Models.SalesLimit.ResetType.NEVER:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                break;
            }
        }

        /// <summary>
        /// As with the other standalone enum readers, the value parameter is ignored and the caller
        /// must already have read the header. Numbers 0 to 3 map to DAILY, WEEKLY, MONTHLY and
        /// NEVER.
        /// </summary>
        private static global::App.Models.SalesLimit.ResetType Read(global::App.Models.SalesLimit.ResetType value, global::ProtoBuf.ProtoReader source)
        {
            global::App.Models.SalesLimit.ResetType result = default(global::App.Models.SalesLimit.ResetType);
            int num = source.ReadInt32();
            switch (num)
            {
            default:
                source.ThrowEnumException(typeof(global::App.Models.SalesLimit.ResetType), num);
                break;
            case 0:
                result = global::App.Models.SalesLimit.ResetType.DAILY;
                break;
            case 1:
                result = global::App.Models.SalesLimit.ResetType.WEEKLY;
                break;
            case 2:
                result = global::App.Models.SalesLimit.ResetType.MONTHLY;
                break;
            case 3:
                result = global::App.Models.SalesLimit.ResetType.NEVER;
                break;
            }
            return result;
        }

        /// <summary>
        /// Writes a Scenario in field order: id, index, an optional title, isOpen, hasViewed, an
        /// optional sectionTitle, then extension data.
        /// </summary>
        private static void Write(global::App.Models.Scenario value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::App.Models.Scenario))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Scenario), value.GetType());
            }
            // id and index are always written as signed varints. A negative number such as -1
            // takes ten bytes on the wire.
            int id = value.id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            int index = value.index;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(index, dest);
            // title is skipped only when null. An empty title is still written, as header 0x1A
            // followed by length 0x00.
            if (value.title != null)
            {
                string title = value.title;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(title, dest);
            }
            // Both booleans are always written. For example, false becomes header 0x20 followed by
            // 0x00.
            bool isOpen = value.isOpen;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isOpen, dest);
            bool hasViewed = value.hasViewed;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(hasViewed, dest);
            // sectionTitle is skipped when it is null or empty. So an empty section title is never
            // sent, and on read the target keeps whatever sectionTitle it already has.
            if (value.sectionTitle != null && value.sectionTitle != "")
            {
                string sectionTitle = value.sectionTitle;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(sectionTitle, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }

        /// <summary>
        /// Merges a Scenario from fields 1 to 6 into value or a new instance. A null string from
        /// the reader does not overwrite title or sectionTitle.
        /// </summary>
        private static global::App.Models.Scenario Read(global::App.Models.Scenario value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                case 1:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    int num3 = source.ReadInt32();
                    value.id = num3;
                    break;
                }
                case 2:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    int num3 = source.ReadInt32();
                    value.index = num3;
                    break;
                }
                case 3:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        value.title = text;
                    }
                    break;
                }
                case 4:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    // ReadBoolean turns the varint into a bool, so 0x00 gives false and 0x01 gives
                    // true.
                    bool flag = source.ReadBoolean();
                    value.isOpen = flag;
                    break;
                }
                case 5:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    bool flag = source.ReadBoolean();
                    value.hasViewed = flag;
                    break;
                }
                case 6:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        value.sectionTitle = text;
                    }
                    break;
                }
                default:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    break;
                }
                }
            }
            if (value == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.Scenario(), source);
            }
            return value;
        }

        /// <summary>
        /// Writes the signed ID in field 1. When gameUser is present, it is also written as a
        /// length-delimited sub-message in field 2 with header 0x12.
        /// </summary>
        private static void Write(global::App.Models.ScoutedGameUser value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::App.Models.ScoutedGameUser))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ScoutedGameUser), value.GetType());
            }
            int iD = value.ID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
            if (value.gameUser != null)
            {
                global::App.Models.GameUser gameUser = value.gameUser;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the nested write so the writer can set the
                // sub-message's length prefix once the GameUser bytes are known.
                global::ProtoBuf.SubItemToken value2 = global::ProtoBuf.ProtoWriter.StartSubItem(gameUser, dest);
                Write(gameUser, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(value2, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }

        /// <summary>
        /// Merges a ScoutedGameUser from its ID and nested gameUser fields. Unknown fields are kept
        /// as extension data.
        /// </summary>
        private static global::App.Models.ScoutedGameUser Read(global::App.Models.ScoutedGameUser value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                case 1:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUser(), source);
                    }
                    int iD = source.ReadInt32();
                    value.ID = iD;
                    break;
                }
                case 2:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUser(), source);
                    }
                    // The existing gameUser is passed to the GameUser Read overload, so its data
                    // is merged rather than replaced. It is reassigned only when a non-null object
                    // comes back.
                    global::App.Models.GameUser gameUser = value.gameUser;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.GameUser gameUser2 = Read(gameUser, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.GameUser gameUser3 = gameUser2;
                    if (gameUser3 != null)
                    {
                        value.gameUser = gameUser3;
                    }
                    break;
                }
                default:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUser(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    break;
                }
                }
            }
            if (value == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUser(), source);
            }
            return value;
        }

        /// <summary>
        /// Writes each ScoutedGameUser in scoutedGameUser as its own field-1 sub-message, each with
        /// its own header. A null or empty list writes no entries at all.
        /// </summary>
        private static void Write(global::App.Models.ScoutedGameUserList value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::App.Models.ScoutedGameUserList))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ScoutedGameUserList), value.GetType());
            }
            if (value.scoutedGameUser != null)
            {
                global::System.Collections.Generic.List<global::App.Models.ScoutedGameUser> values = value.scoutedGameUser;
                // The list order is the wire order, and the reader restores entries in the order
                // they arrive.
                foreach (global::App.Models.ScoutedGameUser item in values)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken value2 = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(value2, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }

        /// <summary>
        /// Reads a ScoutedGameUserList whose only known field is the repeated field 1. Other field
        /// numbers are kept as extension data.
        /// </summary>
        private static global::App.Models.ScoutedGameUserList Read(global::App.Models.ScoutedGameUserList value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                case 1:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUserList(), source);
                    }
                    // Entries read in this pass are appended to a list local to this case. When
                    // value.scoutedGameUser already exists, it is that same list, and the new
                    // entries follow its existing ones.
                    global::System.Collections.Generic.List<global::App.Models.ScoutedGameUser> scoutedGameUser = value.scoutedGameUser;
                    if (scoutedGameUser == null)
                    {
                        scoutedGameUser = new global::System.Collections.Generic.List<global::App.Models.ScoutedGameUser>();
                    }
                    int field = source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::App.Models.ScoutedGameUser> list = scoutedGameUser;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from null, so every ScoutedGameUser entry becomes a
                        // new object rather than merging into the previous one.
                        global::App.Models.ScoutedGameUser item = Read((global::App.Models.ScoutedGameUser)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(field));
                    break;
                }
                default:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUserList(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    break;
                }
                }
            }
            if (value == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGameUserList(), source);
            }
            return value;
        }

        /// <summary>
        /// Writes a ScoutedGuild in the same shape as ScoutedGameUser: the signed ID in field 1,
        /// then an optional listableGuild sub-message in field 2.
        /// </summary>
        private static void Write(global::App.Models.ScoutedGuild value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::App.Models.ScoutedGuild))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ScoutedGuild), value.GetType());
            }
            int iD = value.ID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
            // The sub-message is emitted only when listableGuild is non-null. Its length prefix
            // comes from the StartSubItem and EndSubItem pair around the ListableGuild writer.
            if (value.listableGuild != null)
            {
                global::App.Models.ListableGuild listableGuild = value.listableGuild;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken value2 = global::ProtoBuf.ProtoWriter.StartSubItem(listableGuild, dest);
                Write(listableGuild, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(value2, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
        }

        /// <summary>
        /// Merges a ScoutedGuild from fields 1 and 2 into value or a new instance. Unknown field
        /// numbers are preserved as extension data.
        /// </summary>
        private static global::App.Models.ScoutedGuild Read(global::App.Models.ScoutedGuild value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                case 1:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuild(), source);
                    }
                    int iD = source.ReadInt32();
                    value.ID = iD;
                    break;
                }
                case 2:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuild(), source);
                    }
                    // The existing listableGuild is passed to the ListableGuild Read overload so
                    // repeated occurrences of field 2 merge into one object.
                    global::App.Models.ListableGuild listableGuild = value.listableGuild;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.ListableGuild listableGuild2 = Read(listableGuild, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::App.Models.ListableGuild listableGuild3 = listableGuild2;
                    if (listableGuild3 != null)
                    {
                        value.listableGuild = listableGuild3;
                    }
                    break;
                }
                default:
                {
                    if (value == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuild(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                    break;
                }
                }
            }
            // An empty ScoutedGuild payload still yields a new, registered instance rather than
            // null.
            if (value == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(value = new global::App.Models.ScoutedGuild(), source);
            }
            return value;
        }
    }

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
