/*
 * Serializes and deserializes the gacha message types through static Write and Read overloads on
 * the partial ProtoSerializer type model. Overload resolution on the first argument's type picks
 * which message or enum is handled, and nested messages call back into the matching overloads.
 * Write emits each field as a header followed by its value in ascending field order, skips
 * optional fields that hold their default, and ends by appending stored unknown fields. Read loops
 * over field headers until the message ends and creates the target lazily so an existing instance
 * can be merged into. It maps enum numbers to members, throws on unknown numbers and stashes
 * unrecognised fields as extension data. Nested messages on both sides are bracketed by
 * StartSubItem and EndSubItem.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Writes the body of a GachaCategory. obj must be non-null, since GetType is called on it.
    /// When the category is nested, callers write the field header and open a sub-item first, as
    /// the loops below do for child messages.
    /// </summary>
    private static void Write(App.Models.GachaCategory obj, ProtoWriter dest)
    {
        // Subtypes are rejected because this method writes only this exact class's fields.
        if (obj.GetType() != typeof(App.Models.GachaCategory)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GachaCategory), obj.GetType());
        uint id = obj.id;
        // Field 1 is required and written even when 0. Variant encodes the uint as a varint: for
        // id 300, header byte 08 is followed by AC 02.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(id, dest);
        string imageResouceID = obj.imageResouceID;
        // A null string is left out, but an empty string is still written, since this field
        // declares no default.
        if (imageResouceID != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(imageResouceID, dest);
        }
        System.Collections.Generic.List<App.Models.ListableItem> itemsList = obj.itemsList;
        if (itemsList != null)
        {
            // Each element becomes its own field-3 record with a length-delimited body, in list
            // order. An empty list writes nothing, so the reader cannot tell an empty list from an
            // absent one.
            System.Collections.Generic.List<App.Models.ListableItem>.Enumerator enumerator = itemsList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    App.Models.ListableItem item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    // The token ties EndSubItem to this StartSubItem so the writer can put the
                    // element's byte length ahead of its body; start/end pairs must nest properly.
                    SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                    // Overload resolution picks the ListableItem writer for the element body.
                    ProtoSerializer.Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                // Runs even if a nested write throws.
                enumerator.Dispose();
            }
        }
        System.Collections.Generic.List<App.Models.PickupEquipmentGroup> equipmentsList = obj.equipmentsList;
        if (equipmentsList != null)
        {
            System.Collections.Generic.List<App.Models.PickupEquipmentGroup>.Enumerator enumerator = equipmentsList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    App.Models.PickupEquipmentGroup equipmentGroup = enumerator.Current;
                    // Fields 4, 5 and 6 repeat the field-3 pattern for equipment groups, pickup
                    // units and gachas, each element as a separate length-delimited record.
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(equipmentGroup, dest);
                    ProtoSerializer.Write(equipmentGroup, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        System.Collections.Generic.List<App.Models.PickupUnit> charactersList = obj.charactersList;
        if (charactersList != null)
        {
            System.Collections.Generic.List<App.Models.PickupUnit>.Enumerator enumerator = charactersList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    App.Models.PickupUnit unit = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(unit, dest);
                    ProtoSerializer.Write(unit, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        System.Collections.Generic.List<App.Models.Gacha> gachasList = obj.gachasList;
        if (gachasList != null)
        {
            System.Collections.Generic.List<App.Models.Gacha>.Enumerator enumerator = gachasList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    App.Models.Gacha gacha = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(gacha, dest);
                    ProtoSerializer.Write(gacha, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        uint expiryDate = obj.expiryDate;
        // expiryDate is optional with default 0, so 0 is skipped. A reader then leaves the
        // property at its initial 0, which round-trips the same value.
        if (expiryDate != 0u)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(expiryDate, dest);
        }
        App.Models.GachaCategory.GachaKind gachaKind = obj.gachaKind;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
        // The switch maps each member to its wire number. Any other value, such as the 0 a new
        // GachaCategory starts with, goes to ThrowEnumException after the header has already been
        // written.
        switch (gachaKind)
        {
            case App.Models.GachaCategory.GachaKind.NormalGacha:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.GachaCategory.GachaKind.TutorialGacha:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.GachaCategory.GachaKind.EventGacha:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case App.Models.GachaCategory.GachaKind.FixedExchangeGacha:
                ProtoWriter.WriteInt32(4, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, gachaKind);
                break;
        }
        string bannerID = obj.bannerID;
        // Written only when non-null; an empty string is still written.
        if (bannerID != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(bannerID, dest);
        }
        uint startDate = obj.startDate;
        // Required, so it is written even when 0.
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(startDate, dest);
        string emissionRateID = obj.emissionRateID;
        // Its default is the empty string, so both null and "" are left out, and a reader then
        // leaves the property at its initial "".
        if (emissionRateID != null && !System.String.Equals(emissionRateID, ""))
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(emissionRateID, dest);
        }
        // Unknown fields kept from an earlier Read are appended after the known ones, so they
        // survive a read-modify-write cycle.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. Values
    /// are merged into obj when one is passed; otherwise a new instance is built. Fields may arrive
    /// in any order, and a scalar field that appears twice keeps the last value read.
    /// </summary>
    private static App.Models.GachaCategory Read(App.Models.GachaCategory obj, ProtoReader source)
    {
        // Starts at 0, which is no member. It is copied to obj only in the field-8 branch, after
        // the switch has either mapped a number or thrown.
        App.Models.GachaCategory.GachaKind gachaKind = default(App.Models.GachaCategory.GachaKind);
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // obj is created on the first field seen and registered with the reader through
                // NoteObject before any value is set; every branch repeats this check because any
                // field may come first.
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                uint id = source.ReadUInt32();
                obj.id = id;
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                string imageResouceID = source.ReadString();
                // The null check keeps any existing value when no string comes back.
                if (imageResouceID != null) obj.imageResouceID = imageResouceID;
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                // New items are appended to the existing list, so reading into a populated
                // instance adds to its items rather than replacing them.
                System.Collections.Generic.List<App.Models.ListableItem> itemsList = obj.itemsList;
                if (itemsList == null) itemsList = new System.Collections.Generic.List<App.Models.ListableItem>();
                // Remembers the field number so the loop keeps reading while the next header is
                // the same field. TryReadFieldHeader consumes that header only on a match, so a
                // different field is left for the outer loop.
                int fieldNumber = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<App.Models.ListableItem> target = itemsList;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                    // Passing null rather than an earlier element means the ListableItem reader
                    // gets no instance to merge into.
                    App.Models.ListableItem item = ProtoSerializer.Read((App.Models.ListableItem)null, source);
                    // Closes the length-limited region opened by StartSubItem; the two calls must
                    // pair up around the nested Read.
                    ProtoReader.EndSubItem(subItemToken, source);
                    target.Add(item);
                }
                while (source.TryReadFieldHeader(fieldNumber));
            }
            else if (num == 4)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                // Fields 4, 5 and 6 use the same append loop for their own lists and element
                // types.
                System.Collections.Generic.List<App.Models.PickupEquipmentGroup> equipmentsList = obj.equipmentsList;
                if (equipmentsList == null) equipmentsList = new System.Collections.Generic.List<App.Models.PickupEquipmentGroup>();
                int fieldNumber = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<App.Models.PickupEquipmentGroup> target = equipmentsList;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                    App.Models.PickupEquipmentGroup equipmentGroup = ProtoSerializer.Read((App.Models.PickupEquipmentGroup)null, source);
                    ProtoReader.EndSubItem(subItemToken, source);
                    target.Add(equipmentGroup);
                }
                while (source.TryReadFieldHeader(fieldNumber));
            }
            else if (num == 5)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                System.Collections.Generic.List<App.Models.PickupUnit> charactersList = obj.charactersList;
                if (charactersList == null) charactersList = new System.Collections.Generic.List<App.Models.PickupUnit>();
                int fieldNumber = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<App.Models.PickupUnit> target = charactersList;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                    App.Models.PickupUnit unit = ProtoSerializer.Read((App.Models.PickupUnit)null, source);
                    ProtoReader.EndSubItem(subItemToken, source);
                    target.Add(unit);
                }
                while (source.TryReadFieldHeader(fieldNumber));
            }
            else if (num == 6)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                System.Collections.Generic.List<App.Models.Gacha> gachasList = obj.gachasList;
                if (gachasList == null) gachasList = new System.Collections.Generic.List<App.Models.Gacha>();
                int fieldNumber = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<App.Models.Gacha> target = gachasList;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                    App.Models.Gacha gacha = ProtoSerializer.Read((App.Models.Gacha)null, source);
                    ProtoReader.EndSubItem(subItemToken, source);
                    target.Add(gacha);
                }
                while (source.TryReadFieldHeader(fieldNumber));
            }
            else if (num == 7)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                uint expiryDate = source.ReadUInt32();
                obj.expiryDate = expiryDate;
            }
            else if (num == 8)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                // Wire numbers 1 to 4 map to the members. Any other number, e.g. 7, reaches
                // ThrowEnumException and aborts the read.
                int rawKind = source.ReadInt32();
                switch (rawKind)
                {
                    case 1:
                        gachaKind = App.Models.GachaCategory.GachaKind.NormalGacha;
                        break;
                    case 2:
                        gachaKind = App.Models.GachaCategory.GachaKind.TutorialGacha;
                        break;
                    case 3:
                        gachaKind = App.Models.GachaCategory.GachaKind.EventGacha;
                        break;
                    case 4:
                        gachaKind = App.Models.GachaCategory.GachaKind.FixedExchangeGacha;
                        break;
                    default:
                        source.ThrowEnumException(typeof(App.Models.GachaCategory.GachaKind), rawKind);
                        break;
                }
                obj.gachaKind = gachaKind;
            }
            else if (num == 9)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                string bannerID = source.ReadString();
                if (bannerID != null) obj.bannerID = bannerID;
            }
            else if (num == 10)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                uint startDate = source.ReadUInt32();
                obj.startDate = startDate;
            }
            else if (num == 11)
            {
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                string emissionRateID = source.ReadString();
                if (emissionRateID != null) obj.emissionRateID = emissionRateID;
            }
            else
            {
                // Unrecognised field numbers, e.g. 12, are read past and saved into obj's
                // extension object, which the writer later appends back.
                if (obj == null)
                {
                    App.Models.GachaCategory created = new App.Models.GachaCategory();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                source.AppendExtensionData(obj);
            }
        }
        // An empty message, where the first header read is already 0, still yields a new
        // GachaCategory rather than null.
        if (obj == null)
        {
            App.Models.GachaCategory created = new App.Models.GachaCategory();
            ProtoReader.NoteObject(created, source);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the enum by itself under field number 1, with the same member-to-number mapping as
    /// field 8 of GachaCategory.
    /// </summary>
    private static void Write(App.Models.GachaCategory.GachaKind obj, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (obj)
        {
            case App.Models.GachaCategory.GachaKind.NormalGacha:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.GachaCategory.GachaKind.TutorialGacha:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.GachaCategory.GachaKind.EventGacha:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case App.Models.GachaCategory.GachaKind.FixedExchangeGacha:
                ProtoWriter.WriteInt32(4, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }
    /// <summary>
    /// Decodes a single int32 into the enum, discarding the incoming obj value; unknown numbers
    /// throw. It reads no header, so the reader must already be positioned on the value.
    /// </summary>
    private static App.Models.GachaCategory.GachaKind Read(App.Models.GachaCategory.GachaKind obj, ProtoReader source)
    {
        int rawKind = source.ReadInt32();
        switch (rawKind)
        {
            case 1:
                obj = App.Models.GachaCategory.GachaKind.NormalGacha;
                break;
            case 2:
                obj = App.Models.GachaCategory.GachaKind.TutorialGacha;
                break;
            case 3:
                obj = App.Models.GachaCategory.GachaKind.EventGacha;
                break;
            case 4:
                obj = App.Models.GachaCategory.GachaKind.FixedExchangeGacha;
                break;
            default:
                source.ThrowEnumException(typeof(App.Models.GachaCategory.GachaKind), rawKind);
                break;
        }
        return obj;
    }
    /// <summary>
    /// Writes kind, amount and resourceID as fields 1, 2 and 3. Kind and amount are written even
    /// when they are 0, because both are required.
    /// </summary>
    private static void Write(App.Models.GachaCost obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.GachaCost)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GachaCost), obj.GetType());
        App.Models.GachaCost.CostKind kind = obj.kind;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (kind)
        {
            case App.Models.GachaCost.CostKind.Gem:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.GachaCost.CostKind.Item:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.GachaCost.CostKind.Coin:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.GachaCost.CostKind.Equipment:
                ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, kind);
                break;
        }
        uint amount = obj.amount;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(amount, dest);
        string resourceID = obj.resourceID;
        // resourceID is skipped when it is null or empty, matching its empty-string default.
        if (resourceID != null && !System.String.Equals(resourceID, ""))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(resourceID, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Uses the same lazy-create, last-value-wins loop as the GachaCategory reader, over fields 1
    /// to 3.
    /// </summary>
    private static App.Models.GachaCost Read(App.Models.GachaCost obj, ProtoReader source)
    {
        App.Models.GachaCost.CostKind kind = default(App.Models.GachaCost.CostKind);
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    App.Models.GachaCost created = new App.Models.GachaCost();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                // 0 decodes to Gem; values outside 0 to 3 throw.
                int rawKind = source.ReadInt32();
                switch (rawKind)
                {
                    case 0:
                        kind = App.Models.GachaCost.CostKind.Gem;
                        break;
                    case 1:
                        kind = App.Models.GachaCost.CostKind.Item;
                        break;
                    case 2:
                        kind = App.Models.GachaCost.CostKind.Coin;
                        break;
                    case 3:
                        kind = App.Models.GachaCost.CostKind.Equipment;
                        break;
                    default:
                        source.ThrowEnumException(typeof(App.Models.GachaCost.CostKind), rawKind);
                        break;
                }
                obj.kind = kind;
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    App.Models.GachaCost created = new App.Models.GachaCost();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                uint amount = source.ReadUInt32();
                obj.amount = amount;
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    App.Models.GachaCost created = new App.Models.GachaCost();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                string resourceID = source.ReadString();
                if (resourceID != null) obj.resourceID = resourceID;
            }
            else
            {
                if (obj == null)
                {
                    App.Models.GachaCost created = new App.Models.GachaCost();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                source.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            App.Models.GachaCost created = new App.Models.GachaCost();
            ProtoReader.NoteObject(created, source);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Standalone enum writer under field 1, mirroring the kind branch of the GachaCost writer.
    /// </summary>
    private static void Write(App.Models.GachaCost.CostKind obj, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (obj)
        {
            case App.Models.GachaCost.CostKind.Gem:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.GachaCost.CostKind.Item:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.GachaCost.CostKind.Coin:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.GachaCost.CostKind.Equipment:
                ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }
    /// <summary>
    /// Reads one int32 with no header and maps 0 to 3 onto the members; obj's incoming value is
    /// discarded.
    /// </summary>
    private static App.Models.GachaCost.CostKind Read(App.Models.GachaCost.CostKind obj, ProtoReader source)
    {
        int rawKind = source.ReadInt32();
        switch (rawKind)
        {
            case 0:
                obj = App.Models.GachaCost.CostKind.Gem;
                break;
            case 1:
                obj = App.Models.GachaCost.CostKind.Item;
                break;
            case 2:
                obj = App.Models.GachaCost.CostKind.Coin;
                break;
            case 3:
                obj = App.Models.GachaCost.CostKind.Equipment;
                break;
            default:
                source.ThrowEnumException(typeof(App.Models.GachaCost.CostKind), rawKind);
                break;
        }
        return obj;
    }
    /// <summary>
    /// Writes the required flag as field 1, then each non-null nested message as fields 2 to 6 in
    /// order; null slots produce no bytes.
    /// </summary>
    private static void Write(App.Models.GachaReceivedContent obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.GachaReceivedContent)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GachaReceivedContent), obj.GetType());
        bool isNewlyAcquired = obj.isNewlyAcquired;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // false goes out as varint 0 and true as 1; the field is written either way because it is
        // required.
        ProtoWriter.WriteBoolean(isNewlyAcquired, dest);
        App.Models.Equipment havingEquipment = obj.havingEquipment;
        if (havingEquipment != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            // The Equipment body goes inside a length-delimited sub-item written by the Equipment
            // overload; fields 3 to 6 below follow the same pattern.
            SubItemToken token = ProtoWriter.StartSubItem(havingEquipment, dest);
            ProtoSerializer.Write(havingEquipment, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        App.Models.ListableHavingItem havingItem = obj.havingItem;
        if (havingItem != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(havingItem, dest);
            ProtoSerializer.Write(havingItem, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        App.Models.ListableUnit havingUnit = obj.havingUnit;
        if (havingUnit != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(havingUnit, dest);
            ProtoSerializer.Write(havingUnit, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        App.Models.NewCharacter newCharacter = obj.newCharacter;
        if (newCharacter != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(newCharacter, dest);
            ProtoSerializer.Write(newCharacter, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        App.Models.NewEpisode newEpisode = obj.newEpisode;
        if (newEpisode != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(newEpisode, dest);
            ProtoSerializer.Write(newEpisode, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Loops over fields 1 to 6 and creates obj on the first one. A nested field that appears again
    /// merges into the same child object rather than replacing it.
    /// </summary>
    private static App.Models.GachaReceivedContent Read(App.Models.GachaReceivedContent obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                bool isNewlyAcquired = source.ReadBoolean();
                obj.isNewlyAcquired = isNewlyAcquired;
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                // The current child, possibly null, is handed to the nested reader so that a
                // second field-2 record updates it in place. A non-null result is stored back,
                // which also covers a child that was just created.
                App.Models.Equipment existing = obj.havingEquipment;
                SubItemToken token = ProtoReader.StartSubItem(source);
                App.Models.Equipment havingEquipment = ProtoSerializer.Read(existing, source);
                ProtoReader.EndSubItem(token, source);
                if (havingEquipment != null) obj.havingEquipment = havingEquipment;
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                App.Models.ListableHavingItem existing = obj.havingItem;
                SubItemToken token = ProtoReader.StartSubItem(source);
                App.Models.ListableHavingItem havingItem = ProtoSerializer.Read(existing, source);
                ProtoReader.EndSubItem(token, source);
                if (havingItem != null) obj.havingItem = havingItem;
            }
            else if (num == 4)
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                App.Models.ListableUnit existing = obj.havingUnit;
                SubItemToken token = ProtoReader.StartSubItem(source);
                App.Models.ListableUnit havingUnit = ProtoSerializer.Read(existing, source);
                ProtoReader.EndSubItem(token, source);
                if (havingUnit != null) obj.havingUnit = havingUnit;
            }
            else if (num == 5)
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                App.Models.NewCharacter existing = obj.newCharacter;
                SubItemToken token = ProtoReader.StartSubItem(source);
                App.Models.NewCharacter newCharacter = ProtoSerializer.Read(existing, source);
                ProtoReader.EndSubItem(token, source);
                if (newCharacter != null) obj.newCharacter = newCharacter;
            }
            else if (num == 6)
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                App.Models.NewEpisode existing = obj.newEpisode;
                SubItemToken token = ProtoReader.StartSubItem(source);
                App.Models.NewEpisode newEpisode = ProtoSerializer.Read(existing, source);
                ProtoReader.EndSubItem(token, source);
                if (newEpisode != null) obj.newEpisode = newEpisode;
            }
            else
            {
                if (obj == null)
                {
                    App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
                    ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                // Unknown field numbers are kept as extension data on obj.
                source.AppendExtensionData(obj);
            }
        }
        // An empty message still produces an instance rather than null.
        if (obj == null)
        {
            App.Models.GachaReceivedContent created = new App.Models.GachaReceivedContent();
            ProtoReader.NoteObject(created, source);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes fields 1, 2, 6, 7 and 10. The two enum fields are omitted when they equal their
    /// declared defaults, the flag is always written, and the error and contents only when present.
    /// </summary>
    private static void Write(App.Models.GachaResult obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(App.Models.GachaResult)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GachaResult), obj.GetType());
        App.Models.GachaResult.GachaTimesType timesType = obj.gachaTimesType;
        // Only MultiDouble is skipped, because it is the field default; Single (0) is written even
        // though it is the enum's 0 member. A Multi result, for example, writes header 08 and then
        // value 01.
        if (timesType != App.Models.GachaResult.GachaTimesType.GachaTimesTypeMultiDouble)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            switch (timesType)
            {
                case App.Models.GachaResult.GachaTimesType.GachaTimesTypeSingle:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case App.Models.GachaResult.GachaTimesType.GachaTimesTypeMulti:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case App.Models.GachaResult.GachaTimesType.GachaTimesTypeMultiDouble:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, timesType);
                    break;
            }
        }
        App.Models.GachaResult.GachaKind gachaKind = obj.gachaKind;
        // Premium (4) is skipped as the default; Normal, Event and Shop write 1, 2 and 3.
        if (gachaKind != App.Models.GachaResult.GachaKind.Premium)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            switch (gachaKind)
            {
                case App.Models.GachaResult.GachaKind.Normal:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case App.Models.GachaResult.GachaKind.Event:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case App.Models.GachaResult.GachaKind.Shop:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                case App.Models.GachaResult.GachaKind.Premium:
                    ProtoWriter.WriteInt32(4, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, gachaKind);
                    break;
            }
        }
        bool isSuccess = obj.isSuccess;
        // Required, so false is still written: header byte 30 ((6 << 3) | 0) followed by 00.
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(isSuccess, dest);
        App.Models.Error error = obj.error;
        // The error is written only when set, as a nested field-7 message.
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(error, dest);
            ProtoSerializer.Write(error, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        System.Collections.Generic.List<App.Models.GachaReceivedContent> receivedContents = obj.receivedContents;
        if (receivedContents != null)
        {
            // Each received entry becomes one field-10 record: header byte 52 ((10 << 3) | 2),
            // then its length, then the GachaReceivedContent body written by the overload above.
            System.Collections.Generic.List<App.Models.GachaReceivedContent>.Enumerator enumerator = receivedContents.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    App.Models.GachaReceivedContent content = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(content, dest);
                    ProtoSerializer.Write(content, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        // Unknown fields saved on obj are appended last.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
}
