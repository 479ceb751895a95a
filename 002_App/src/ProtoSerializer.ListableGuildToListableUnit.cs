#pragma warning disable CS1591
#pragma warning disable CS0612
#pragma warning disable CS3021
#pragma warning disable IDE1006
public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges a guild message (fields 1 to 6) into obj, or into a new instance when obj is null.
    /// Passing an existing object means only the fields present in the data are overwritten and the
    /// rest keep their values. A field number that appears twice simply overwrites the earlier
    /// value, so the last occurrence wins.
    /// </summary>
    private static global::App.Models.ListableGuild Read(global::App.Models.ListableGuild obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; inside a nested read, that end is the sub-item's length limit set by StartSubItem.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    // Each case repeats this lazy creation because any field may arrive first;
                    // NoteObject registers the fresh instance with the reader at the moment it is
                    // created.
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    // Field 1 is a varint: for example, the bytes 0x08 0x96 0x01 are header field
                    // 1 with wire type 0, followed by the value 0x16 + 1×128 = 150.
                    obj.ID = source.ReadUInt32();
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    string sobj0001;
                    // Only a non-null string replaces the property, so a value already set on a
                    // passed-in obj is kept otherwise.
                    if((sobj0001 = source.ReadString()) != null)
                    {
                        obj.name = sobj0001;
                    }
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    string sobj0002;
                    if((sobj0002 = source.ReadString()) != null)
                    {
                        obj.masterName = sobj0002;
                    }
                    continue;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    string sobj0003;
                    if((sobj0003 = source.ReadString()) != null)
                    {
                        obj.iconResourceId = sobj0003;
                    }
                    continue;
                case 5:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    obj.totalMemberCount = source.ReadUInt32();
                    continue;
                case 6:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    obj.maxMemberCount = source.ReadUInt32();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
                    // Any field number other than 1 to 6 is stored on the object as extension data
                    // instead of being skipped or rejected.
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        // For an empty message the loop body never runs, so the object is created here; Read
        // therefore returns a non-null guild in every path.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableGuild(), source);
        return obj;
    }

    /// <summary>
    /// Serialises a held item, which must be non-null because GetType is called on it first. Fields
    /// 1 (id) and 3 (count) are always written, even when zero. Field 2 (master) is written only
    /// when it is non-null, and field 4 (expiredDate) only when it is non-zero.
    /// </summary>
    private static void Write(global::App.Models.ListableHavingItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; an instance of a subclass throws rather than being
        // written with this type's field layout.
        if((object)obj.GetType() != (object)typeof(global::App.Models.ListableHavingItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableHavingItem), obj.GetType());
        // The header for field 1 with the Variant wire type is (1 << 3) | 0 = 0x08, followed by id
        // as a varint.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.id, dest);
        global::App.Models.ListableItem sobj0001 = obj.master;
        if(sobj0001 != null)
        {
            // The String wire type means length-delimited: the header for field 2 is (2 << 3) | 2
            // = 0x12, and the nested item's bytes follow behind a length prefix.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // The token from StartSubItem must be handed to the matching EndSubItem after the
            // nested Write so the writer can close the length-delimited block; StartSubItem and
            // EndSubItem calls have to stay paired and properly nested.
            global::ProtoBuf.SubItemToken token0001 = global::ProtoBuf.ProtoWriter.StartSubItem(sobj0001, dest);
            // Overload resolution selects the ListableItem Write below, so a held item embeds a
            // full item definition.
            Write(sobj0001, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token0001, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.count, dest);
        uint value0001;
        // A zero expiredDate is left out, so a reader keeps whatever value a new
        // ListableHavingItem starts with; an obj passed in to Read keeps its previous value.
        if((value0001 = obj.expiredDate) != 0U)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32((uint)value0001, dest);
        }
        // Extension data collected by Read is written after the known fields, which carries
        // unrecognised field numbers through unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Mirrors the held-item Write, merging fields 1 to 4 into obj (created lazily when null).
    /// Field 2 is decoded as a nested ListableItem message.
    /// </summary>
    private static global::App.Models.ListableHavingItem Read(global::App.Models.ListableHavingItem obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableHavingItem(), source);
                    obj.id = source.ReadUInt32();
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableHavingItem(), source);
                    // The current master is handed to the nested Read so its fields are merged
                    // into the existing object; when master is null the nested Read creates a new
                    // one.
                    global::App.Models.ListableItem sobj0001 = obj.master;
                    // StartSubItem reads the length prefix and limits the reader to the nested
                    // message, which is what lets the inner loop stop at its own end; EndSubItem
                    // closes that limit.
                    global::ProtoBuf.SubItemToken token0001 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.ListableItem objValue0001 = Read(sobj0001, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token0001, source);
                    global::App.Models.ListableItem objValue0002;
                    // Read(ListableItem) returns a non-null object on every path shown, so master
                    // is assigned after each field 2.
                    if((objValue0002 = objValue0001) != null)
                    {
                        obj.master = objValue0002;
                    }
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableHavingItem(), source);
                    obj.count = source.ReadUInt32();
                    continue;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableHavingItem(), source);
                    obj.expiredDate = source.ReadUInt32();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableHavingItem(), source);
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableHavingItem(), source);
        return obj;
    }

    /// <summary>
    /// Serialises an item definition in field order 1 to 8. Fields 1 (id), 5 (endDate) and 8
    /// (category) are always written. Fields 2, 3, 4 and 6 (strings) are written only when
    /// non-null, and field 7 (rarity) only when non-zero. Like the other Write methods, it needs a
    /// non-null obj of the exact type.
    /// </summary>
    private static void Write(global::App.Models.ListableItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.ListableItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableItem), obj.GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.id, dest);
        string sobj0001;
        if((sobj0001 = obj.name) != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(sobj0001, dest);
        }
        string sobj0002;
        if((sobj0002 = obj.description) != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(sobj0002, dest);
        }
        string sobj0003;
        if((sobj0003 = obj.iconId) != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(sobj0003, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.endDate, dest);
        string sobj0004;
        if((sobj0004 = obj.resourceID) != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(sobj0004, dest);
        }
        uint value0001;
        // Rarity 0 is not written, so on reading it stays at the model's initial value rather than
        // being set explicitly.
        if((value0001 = obj.rarity) != 0U)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32((uint)value0001, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        // The category is written as a fixed wire number from 1 to 7 per enum member instead of as
        // the enum's own underlying value; for example CURRENCY becomes header 0x40 ((8 << 3) |
        // 0), then 0x02.
        switch(obj.category)
        {
            case global::App.Models.ListableItem.ItemCategory.FREE_PAYMENT_CURRENCY:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.CURRENCY:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.EVOLUTION_MATERIAL:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.LOTTERY_ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.SELECTABLE_ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.ITEM_PACK:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.COMMON_ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                break;
            default:
                // Any value outside these seven members, for instance an integer cast to the enum,
                // throws, so an unmapped category is never written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.category);
                break;
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Merges item fields 1 to 8 into obj (created lazily when null), turning the wire numbers 1 to
    /// 7 of field 8 back into category members.
    /// </summary>
    private static global::App.Models.ListableItem Read(global::App.Models.ListableItem obj, global::ProtoBuf.ProtoReader source)
    {
        // This local holds the decoded category for field 8; it is declared once outside the loop
        // and overwritten on each field-8 occurrence before being assigned.
        global::App.Models.ListableItem.ItemCategory id = default(global::App.Models.ListableItem.ItemCategory);
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    obj.id = source.ReadUInt32();
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    string sobj0001;
                    if((sobj0001 = source.ReadString()) != null)
                    {
                        obj.name = sobj0001;
                    }
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    string sobj0002;
                    if((sobj0002 = source.ReadString()) != null)
                    {
                        obj.description = sobj0002;
                    }
                    continue;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    string sobj0003;
                    if((sobj0003 = source.ReadString()) != null)
                    {
                        obj.iconId = sobj0003;
                    }
                    continue;
                case 5:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    obj.endDate = source.ReadUInt32();
                    continue;
                case 6:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    string sobj0004;
                    if((sobj0004 = source.ReadString()) != null)
                    {
                        obj.resourceID = sobj0004;
                    }
                    continue;
                case 7:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    obj.rarity = source.ReadUInt32();
                    continue;
                case 8:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    // The wire number is mapped back case by case; for example, 6 becomes
                    // ITEM_PACK.
                    int value0001 = source.ReadInt32();
                    switch(value0001)
                    {
                        case 1:
                            id = global::App.Models.ListableItem.ItemCategory.FREE_PAYMENT_CURRENCY;
                            break;
                        case 2:
                            id = global::App.Models.ListableItem.ItemCategory.CURRENCY;
                            break;
                        case 3:
                            id = global::App.Models.ListableItem.ItemCategory.EVOLUTION_MATERIAL;
                            break;
                        case 4:
                            id = global::App.Models.ListableItem.ItemCategory.LOTTERY_ITEM;
                            break;
                        case 5:
                            id = global::App.Models.ListableItem.ItemCategory.SELECTABLE_ITEM;
                            break;
                        case 6:
                            id = global::App.Models.ListableItem.ItemCategory.ITEM_PACK;
                            break;
                        case 7:
                            id = global::App.Models.ListableItem.ItemCategory.COMMON_ITEM;
                            break;
                        default:
                            // An unknown wire number throws here, so the assignment below never
                            // runs for it.
                            source.ThrowEnumException(typeof(global::App.Models.ListableItem.ItemCategory), value0001);
                            break;
                    }
                    // category is assigned only after a successful mapping, so a bad value never
                    // reaches the object.
                    obj.category = id;
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItem(), source);
        return obj;
    }

    /// <summary>
    /// Writes a category on its own as field 1, using the same 1-to-7 mapping as field 8 of
    /// ListableItem; any unmapped value throws.
    /// </summary>
    private static void Write(global::App.Models.ListableItem.ItemCategory obj, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(obj)
        {
            case global::App.Models.ListableItem.ItemCategory.FREE_PAYMENT_CURRENCY:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.CURRENCY:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.EVOLUTION_MATERIAL:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.LOTTERY_ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.SELECTABLE_ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.ITEM_PACK:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                break;
            case global::App.Models.ListableItem.ItemCategory.COMMON_ITEM:
                global::ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }
    /// <summary>
    /// Reads a category as a bare int32 from the current position, with no field-header loop, and
    /// ignores the obj argument. It uses the same 1-to-7 mapping as above, and the default return
    /// after ThrowEnumException exists only because every path of a non-void method must return a
    /// value.
    /// </summary>
    private static global::App.Models.ListableItem.ItemCategory Read(global::App.Models.ListableItem.ItemCategory obj, global::ProtoBuf.ProtoReader source)
    {
        int value0001 = source.ReadInt32();
        switch(value0001)
        {
            case 1:
                return global::App.Models.ListableItem.ItemCategory.FREE_PAYMENT_CURRENCY;
            case 2:
                return global::App.Models.ListableItem.ItemCategory.CURRENCY;
            case 3:
                return global::App.Models.ListableItem.ItemCategory.EVOLUTION_MATERIAL;
            case 4:
                return global::App.Models.ListableItem.ItemCategory.LOTTERY_ITEM;
            case 5:
                return global::App.Models.ListableItem.ItemCategory.SELECTABLE_ITEM;
            case 6:
                return global::App.Models.ListableItem.ItemCategory.ITEM_PACK;
            case 7:
                return global::App.Models.ListableItem.ItemCategory.COMMON_ITEM;
            default:
                source.ThrowEnumException(typeof(global::App.Models.ListableItem.ItemCategory), value0001);
                return default(global::App.Models.ListableItem.ItemCategory);
        }
    }

    /// <summary>
    /// Serialises an item drop. Field 1 (item) is written only when non-null and reuses the
    /// ListableItem Write, and field 3 (rarity) is written only when non-null; here rarity is a
    /// string, unlike the uint rarity of ListableItem. Field 2 (count) is always written.
    /// </summary>
    private static void Write(global::App.Models.ListableItemDrop obj, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.ListableItemDrop)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableItemDrop), obj.GetType());
        global::App.Models.ListableItem sobj0001 = obj.item;
        if(sobj0001 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token0001 = global::ProtoBuf.ProtoWriter.StartSubItem(sobj0001, dest);
            Write(sobj0001, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token0001, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // count is a signed int32 written as a plain varint, so a negative value such as -1 is
        // sign-extended and takes 10 bytes on the wire, while 5 takes one.
        global::ProtoBuf.ProtoWriter.WriteInt32(obj.count, dest);
        string sobj0002;
        if((sobj0002 = obj.rarity) != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(sobj0002, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Merges item-drop fields 1 to 3 into obj (created lazily when null). Field 1 is merged into
    /// any existing item through a nested ListableItem read.
    /// </summary>
    private static global::App.Models.ListableItemDrop Read(global::App.Models.ListableItemDrop obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItemDrop(), source);
                    // The existing item is passed down so its fields are updated in place; a null
                    // item leads the nested Read to create one.
                    global::App.Models.ListableItem sobj0001 = obj.item;
                    global::ProtoBuf.SubItemToken token0001 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.ListableItem objValue0001 = Read(sobj0001, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token0001, source);
                    global::App.Models.ListableItem objValue0002;
                    if((objValue0002 = objValue0001) != null)
                    {
                        obj.item = objValue0002;
                    }
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItemDrop(), source);
                    // ReadInt32 matches the signed varint that the Write above produces, so
                    // negative counts round-trip.
                    obj.count = source.ReadInt32();
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItemDrop(), source);
                    string sobj0002;
                    if((sobj0002 = source.ReadString()) != null)
                    {
                        // Only a non-null string overwrites rarity, so an existing value is kept
                        // otherwise.
                        obj.rarity = sobj0002;
                    }
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItemDrop(), source);
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableItemDrop(), source);
        return obj;
    }

    /// <summary>
    /// Serialises a match as the single field 1 (matchID), written even when zero; for example,
    /// matchID 0 gives the bytes 0x08 0x00.
    /// </summary>
    private static void Write(global::App.Models.ListableMatch obj, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.ListableMatch)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableMatch), obj.GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.matchID, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads matchID from field 1 and keeps every other field number as extension data, returning a
    /// new match even for an empty message.
    /// </summary>
    private static global::App.Models.ListableMatch Read(global::App.Models.ListableMatch obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableMatch(), source);
                    obj.matchID = source.ReadUInt32();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableMatch(), source);
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableMatch(), source);
        return obj;
    }

    /// <summary>
    /// Serialises a support candidate. Fields 1 (gameUser) and 2 (unit) are nested messages written
    /// through the GameUser and Unit overloads of Write, and each is left out when null. Field 3
    /// (isFriend) is always written.
    /// </summary>
    private static void Write(global::App.Models.ListableSupportUserCandidate obj, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.ListableSupportUserCandidate)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableSupportUserCandidate), obj.GetType());
        global::App.Models.GameUser sobj0001 = obj.gameUser;
        if(sobj0001 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token0001 = global::ProtoBuf.ProtoWriter.StartSubItem(sobj0001, dest);
            Write(sobj0001, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token0001, dest);
        }
        global::App.Models.Unit sobj0002 = obj.unit;
        if(sobj0002 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token0002 = global::ProtoBuf.ProtoWriter.StartSubItem(sobj0002, dest);
            Write(sobj0002, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token0002, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // A bool is written as a varint 0 or 1, so false is the bytes 0x18 0x00 ((3 << 3) | 0,
        // then 0).
        global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isFriend, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Merges candidate fields 1 to 3 into obj (created lazily when null). The gameUser and unit
    /// fields are each merged through their own nested read, bracketed by StartSubItem and
    /// EndSubItem.
    /// </summary>
    private static global::App.Models.ListableSupportUserCandidate Read(global::App.Models.ListableSupportUserCandidate obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableSupportUserCandidate(), source);
                    // The existing gameUser is passed to the nested Read so that a repeated field
                    // 1 merges into the same object instead of replacing it.
                    global::App.Models.GameUser sobj0001 = obj.gameUser;
                    global::ProtoBuf.SubItemToken token0001 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.GameUser objValue0001 = Read(sobj0001, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token0001, source);
                    global::App.Models.GameUser objValue0002;
                    if((objValue0002 = objValue0001) != null)
                    {
                        obj.gameUser = objValue0002;
                    }
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableSupportUserCandidate(), source);
                    // The same merge pattern for the unit: the nested Read gets the current value,
                    // and only a non-null result is assigned back.
                    global::App.Models.Unit sobj0002 = obj.unit;
                    global::ProtoBuf.SubItemToken token0002 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.Unit objValue0003 = Read(sobj0002, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token0002, source);
                    global::App.Models.Unit objValue0004;
                    if((objValue0004 = objValue0003) != null)
                    {
                        obj.unit = objValue0004;
                    }
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableSupportUserCandidate(), source);
                    // isFriend is set on every occurrence of field 3; when field 3 is absent, the
                    // object keeps its initial value.
                    obj.isFriend = source.ReadBoolean();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableSupportUserCandidate(), source);
                    source.AppendExtensionData(obj);
                    continue;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ListableSupportUserCandidate(), source);
        return obj;
    }

    /// <summary>
    /// Serialises a unit. Fields 1 and 3 to 7 are always written; field 2 (character) and field 100
    /// (status) are written only when non-null; and the flags in fields 8 to 10 are written only
    /// when true. As with the other Write methods, a subclass instance throws before anything is
    /// emitted.
    /// </summary>
    private static void Write(global::App.Models.ListableUnit obj, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.ListableUnit)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableUnit), obj.GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // id is a signed int32 varint, unlike the uint32 ids used by the item models above, so a
        // negative id takes 10 bytes.
        global::ProtoBuf.ProtoWriter.WriteInt32(obj.id, dest);
        global::App.Models.ListableCharacter sobj0001 = obj.character;
        if(sobj0001 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token0002 = global::ProtoBuf.ProtoWriter.StartSubItem(sobj0001, dest);
            Write(sobj0001, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token0002, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.breakLimit, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.level, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.experience, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(obj.favorite, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(obj.acquisitionAt, dest);
        bool value0001;
        // default(bool) is false, so isOwner, isCanEvolution and isNew are each emitted only when
        // true; a reader sees a missing field and keeps its own initial value.
        if((value0001 = obj.isOwner) != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean((bool)value0001, dest);
        }
        bool value0002;
        if((value0002 = obj.isCanEvolution) != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean((bool)value0002, dest);
        }
        bool value0003;
        if((value0003 = obj.isNew) != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean((bool)value0003, dest);
        }
        global::App.Models.ListableCharacterStatus sobj0002 = obj.status;
        if(sobj0002 != null)
        {
            // The header for field 100 with the String wire type is (100 << 3) | 2 = 802, which
            // needs two varint bytes: 0xA2 0x06, since 802 = 6 × 128 + 34.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token0010 = global::ProtoBuf.ProtoWriter.StartSubItem(sobj0002, dest);
            Write(sobj0002, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token0010, dest);
        }
        // Extension data goes last here too, after the status sub-message, so unrecognised unit
        // fields are written back after all known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
