/*
 * Reads and writes protocol buffer messages for selectable units, selection-ticket contents,
 * details and results, a sell-character request and result, an equipment sale result and a sell
 * profit, as static members of a protobuf-net TypeModel. Each Write first rejects any subtype of
 * its exact model type. It then emits fields in field-number order, framing nested messages with
 * StartSubItem/EndSubItem and calling the overload for the nested type. Each Read loops over field
 * headers until it sees zero, dispatches on the field number, and either merges into a passed
 * instance or creates one on demand. Field numbers in each Write must match the cases in the Read
 * for the same type, or values land in extension data instead of members.
 */
#pragma warning disable CS0472, CS0627
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Runtime.Serialization;
using global::System.Threading;
using global::ProtoBuf;
using global::ProtoBuf.Serializers;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{

    /// <summary>
    /// Merges a SelectableUnit message into object_, or into a new instance when object_ is null,
    /// and returns it. Fields 2 to 4 are unsigned varints assigned directly, so if a field appears
    /// twice the last value wins. Field 1 is a nested ListableCharacter message.
    /// </summary>
    private static App.Models.SelectableUnit Read(App.Models.SelectableUnit object_, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message. Inside a nested read, that
        // end is the length boundary set by the caller's StartSubItem, so this loop never runs
        // past its own sub-message.
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    // The instance is created inside each case, so the first field seen allocates
                    // it. NoteObject registers it with the reader right after construction and
                    // before any nested read starts.
                    if(object_ == null) { object_ = new App.Models.SelectableUnit(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.ListableCharacter val;
                    SubItemToken tok_val = ProtoReader.StartSubItem(source);
                    // Passing the current master lets a second occurrence of field 1 merge into
                    // the character already read instead of replacing it. The result is assigned
                    // back only when non-null, so a null return keeps the old value.
                    val = Read((object_.master), source);
                    ProtoReader.EndSubItem(tok_val, source);
                    if(val != null)
                    {
                        object_.master = val;
                    }
                    continue;
                case 2:
                    if(object_ == null) { object_ = new App.Models.SelectableUnit(); ProtoReader.NoteObject(object_, source); }
                    uint num;
                    object_.level = num = source.ReadUInt32();
                    continue;
                case 3:
                    if(object_ == null) { object_ = new App.Models.SelectableUnit(); ProtoReader.NoteObject(object_, source); }
                    uint num2;
                    object_.breakLimit = num2 = source.ReadUInt32();
                    continue;
                case 4:
                    if(object_ == null) { object_ = new App.Models.SelectableUnit(); ProtoReader.NoteObject(object_, source); }
                    uint num3;
                    object_.count = num3 = source.ReadUInt32();
                    continue;
                default:
                    // Field numbers with no case are passed to AppendExtensionData. When the model
                    // type carries extension data, this keeps the raw field on the object, and the
                    // matching Write re-emits it through ProtoWriter.AppendExtensionData.
                    if(object_ == null) { object_ = new App.Models.SelectableUnit(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        // An empty message never enters a case. This branch still returns a fresh default
        // instance, rather than null, when object_ was null.
        if(object_ == null)
        {
            object_ = new App.Models.SelectableUnit();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// Writes the three lists as repeated length-delimited fields 1, 2 and 3, with one header per
    /// element. A null or empty list writes nothing, so the reader never creates that list and it
    /// keeps whatever value the new instance starts with.
    /// </summary>
    private static void Write(App.Models.SelectionTicketContents instance, ProtoWriter dest)
    {
        {
            // The exact-type check throws through ThrowUnexpectedSubtype for any derived instance,
            // because only the fields of this exact type are written here.
            Type type = instance.GetType();
            if(type != typeof(App.Models.SelectionTicketContents))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SelectionTicketContents), type);
            }
        }
        List<App.Models.SelectableEquipment> val6 = instance.equipments;
        if(val6 != null)
        {
            foreach(App.Models.SelectableEquipment element in val6)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem and EndSubItem frame the element as a length-prefixed nested
                // message. The token from StartSubItem must go back to EndSubItem after the nested
                // Write has finished.
                SubItemToken tok = ProtoWriter.StartSubItem(element, dest);
                Write(element, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        List<App.Models.SelectableUnit> val7 = instance.units;
        if(val7 != null)
        {
            foreach(App.Models.SelectableUnit element in val7)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken tok2 = ProtoWriter.StartSubItem(element, dest);
                Write(element, dest);
                ProtoWriter.EndSubItem(tok2, dest);
            }
        }
        List<App.Models.SelectableItem> val8 = instance.items;
        if(val8 != null)
        {
            foreach(App.Models.SelectableItem element in val8)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken tok3 = ProtoWriter.StartSubItem(element, dest);
                Write(element, dest);
                ProtoWriter.EndSubItem(tok3, dest);
            }
        }
        // Extension data that an earlier Read kept on the instance is written after all known
        // fields.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Each list case appends to the existing list instead of replacing it, so reading into an
    /// instance that already holds elements adds to them. A list is created only when its field
    /// first appears in the stream.
    /// </summary>
    private static App.Models.SelectionTicketContents Read(App.Models.SelectionTicketContents object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketContents(); ProtoReader.NoteObject(object_, source); }
                    List<App.Models.SelectableEquipment> val4;
                    int num4;
                    val4 = object_.equipments;
                    if(val4 == null)
                    {
                        val4 = (object_.equipments = new List<App.Models.SelectableEquipment>());
                    }
                    // The current field number is kept so that TryReadFieldHeader consumes
                    // following headers only while they repeat it. This reads a run of consecutive
                    // elements in one pass. For example, headers 1, 1, 2, 1 read two equipments,
                    // then one unit, then re-enter this case and append a third equipment to the
                    // same list.
                    num4 = source.FieldNumber;
                    do
                    {
                        List<App.Models.SelectableEquipment> list4 = val4;
                        SubItemToken token4;
                        App.Models.SelectableEquipment val5;
                        token4 = ProtoReader.StartSubItem(source);
                        // The typed null selects the SelectableEquipment overload at compile time
                        // and asks it for a new element instead of merging into an existing one.
                        val5 = Read((App.Models.SelectableEquipment)null, source);
                        ProtoReader.EndSubItem(token4, source);
                        list4.Add(val5);
                    }
                    while(source.TryReadFieldHeader(num4));
                    continue;
                case 2:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketContents(); ProtoReader.NoteObject(object_, source); }
                    List<App.Models.SelectableUnit> val;
                    int num;
                    val = object_.units;
                    if(val == null)
                    {
                        val = (object_.units = new List<App.Models.SelectableUnit>());
                    }
                    num = source.FieldNumber;
                    do
                    {
                        List<App.Models.SelectableUnit> list = val;
                        SubItemToken token;
                        App.Models.SelectableUnit val2;
                        token = ProtoReader.StartSubItem(source);
                        // The typed null resolves to the SelectableUnit Read above. That method
                        // returns a new instance even for an empty sub-message, so a null is never
                        // added to units.
                        val2 = Read((App.Models.SelectableUnit)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(val2);
                    }
                    while(source.TryReadFieldHeader(num));
                    continue;
                case 3:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketContents(); ProtoReader.NoteObject(object_, source); }
                    List<App.Models.SelectableItem> val6;
                    int num2;
                    val6 = object_.items;
                    if(val6 == null)
                    {
                        val6 = (object_.items = new List<App.Models.SelectableItem>());
                    }
                    num2 = source.FieldNumber;
                    do
                    {
                        List<App.Models.SelectableItem> list2 = val6;
                        SubItemToken token2;
                        App.Models.SelectableItem val3;
                        token2 = ProtoReader.StartSubItem(source);
                        // Items use the same run-based append as fields 1 and 2, so elements from
                        // non-adjacent runs of field 3 end up in one list in stream order.
                        val3 = Read((App.Models.SelectableItem)null, source);
                        ProtoReader.EndSubItem(token2, source);
                        list2.Add(val3);
                    }
                    while(source.TryReadFieldHeader(num2));
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketContents(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SelectionTicketContents();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// presentID is written only when non-zero, so a zero ID and a missing field look the same on
    /// the wire. Reading then leaves presentID at whatever value the target instance already had.
    /// </summary>
    private static void Write(App.Models.SelectionTicketDetail instance, ProtoWriter dest)
    {
        {
            Type type = instance.GetType();
            if(type != typeof(App.Models.SelectionTicketDetail))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SelectionTicketDetail), type);
            }
        }
        uint num = instance.presentID;
        if(num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num, dest);
        }
        App.Models.SelectionTicketContents val = instance.contents;
        if(val != null)
        {
            // A non-null contents value is framed as a nested message and serialized by the
            // SelectionTicketContents writer above. Null contents writes no field 2 at all.
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Field 1 simply overwrites presentID. Field 2 merges into the existing contents, so the
    /// list-appending behaviour of the contents reader also applies when the same detail is read
    /// into twice.
    /// </summary>
    private static App.Models.SelectionTicketDetail Read(App.Models.SelectionTicketDetail object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketDetail(); ProtoReader.NoteObject(object_, source); }
                    uint num;
                    object_.presentID = num = source.ReadUInt32();
                    continue;
                case 2:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketDetail(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.SelectionTicketContents val;
                    SubItemToken tok_val = ProtoReader.StartSubItem(source);
                    // Passing object_.contents merges into it. The returned value replaces the
                    // field only when it is non-null.
                    val = Read(object_.contents, source);
                    ProtoReader.EndSubItem(tok_val, source);
                    if(val != null)
                    {
                        object_.contents = val;
                    }
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketDetail(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SelectionTicketDetail();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// isSuccess is always written, even when false. Each of the six reference fields 2 to 7 is
    /// written only when non-null, so a receiver can tell which parts were present from which field
    /// numbers arrive.
    /// </summary>
    private static void Write(App.Models.SelectionTicketResult instance, ProtoWriter dest)
    {
        {
            Type type = instance.GetType();
            if(type != typeof(App.Models.SelectionTicketResult))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SelectionTicketResult), type);
            }
        }
        // Unlike presentID in SelectionTicketDetail, there is no default check here. A false value
        // still costs two bytes: a one-byte header for field 1 and a one-byte zero varint.
        bool val = instance.isSuccess;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(val, dest);
        App.Models.Error val2 = instance.error;
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(val2, dest);
            Write(val2, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        App.Models.Equipment val3 = instance.havingEquipment;
        if(val3 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token2 = ProtoWriter.StartSubItem(val3, dest);
            Write(val3, dest);
            ProtoWriter.EndSubItem(token2, dest);
        }
        App.Models.ListableUnit val4 = instance.havingUnit;
        if(val4 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token3 = ProtoWriter.StartSubItem(val4, dest);
            Write(val4, dest);
            ProtoWriter.EndSubItem(token3, dest);
        }
        App.Models.ListableHavingItem val5 = instance.havingItem;
        if(val5 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token4 = ProtoWriter.StartSubItem(val5, dest);
            Write(val5, dest);
            ProtoWriter.EndSubItem(token4, dest);
        }
        App.Models.NewCharacter val6 = instance.newCharacter;
        if(val6 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            SubItemToken token5 = ProtoWriter.StartSubItem(val6, dest);
            Write(val6, dest);
            ProtoWriter.EndSubItem(token5, dest);
        }
        App.Models.NewOpenCharacterEpisode val7 = instance.newOpenEpisode;
        if(val7 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token6 = ProtoWriter.StartSubItem(val7, dest);
            Write(val7, dest);
            ProtoWriter.EndSubItem(token6, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Each sub-message case passes the current field value so that repeated occurrences merge, and
    /// only a non-null result overwrites the field. Fields absent from the stream keep whatever the
    /// instance held before the call.
    /// </summary>
    private static App.Models.SelectionTicketResult Read(App.Models.SelectionTicketResult object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    bool flag;
                    // ReadBoolean decodes a varint. If several field-1 entries appear, the last
                    // one decides isSuccess.
                    object_.isSuccess = flag = source.ReadBoolean();
                    continue;
                case 2:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.Error val;
                    SubItemToken tok_val = ProtoReader.StartSubItem(source);
                    val = Read(object_.error, source);
                    ProtoReader.EndSubItem(tok_val, source);
                    if(val != null)
                    {
                        object_.error = val;
                    }
                    continue;
                case 3:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.Equipment val2;
                    SubItemToken tok_val2 = ProtoReader.StartSubItem(source);
                    val2 = Read(object_.havingEquipment, source);
                    ProtoReader.EndSubItem(tok_val2, source);
                    if(val2 != null)
                    {
                        object_.havingEquipment = val2;
                    }
                    continue;
                case 4:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.ListableUnit val3;
                    SubItemToken tok_val3 = ProtoReader.StartSubItem(source);
                    val3 = Read(object_.havingUnit, source);
                    ProtoReader.EndSubItem(tok_val3, source);
                    if(val3 != null)
                    {
                        object_.havingUnit = val3;
                    }
                    continue;
                case 5:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.ListableHavingItem val4;
                    SubItemToken tok_val4 = ProtoReader.StartSubItem(source);
                    val4 = Read(object_.havingItem, source);
                    ProtoReader.EndSubItem(tok_val4, source);
                    if(val4 != null)
                    {
                        object_.havingItem = val4;
                    }
                    continue;
                case 6:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.NewCharacter val5;
                    SubItemToken tok_val5 = ProtoReader.StartSubItem(source);
                    val5 = Read(object_.newCharacter, source);
                    ProtoReader.EndSubItem(tok_val5, source);
                    if(val5 != null)
                    {
                        object_.newCharacter = val5;
                    }
                    continue;
                case 7:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    global::App.Models.NewOpenCharacterEpisode val6;
                    SubItemToken tok_val6 = ProtoReader.StartSubItem(source);
                    val6 = Read(object_.newOpenEpisode, source);
                    ProtoReader.EndSubItem(tok_val6, source);
                    if(val6 != null)
                    {
                        object_.newOpenEpisode = val6;
                    }
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SelectionTicketResult(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SelectionTicketResult();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// Writes each ID as its own field-1 varint rather than as one packed block. WriteInt32
    /// sign-extends negative values to 64 bits, so each negative ID takes ten bytes. For IDs [5, 7]
    /// the output is header, 5, header, 7.
    /// </summary>
    private static void Write(App.Models.SellCharacterParameter instance, ProtoWriter dest)
    {
        {
            Type type = instance.GetType();
            if(type != typeof(App.Models.SellCharacterParameter))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SellCharacterParameter), type);
            }
        }
        List<int> val4 = instance.havingCharacterIds;
        if(val4 != null)
        {
            foreach(int element in val4)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(element, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Accepts both repeated encodings of the int list, unpacked and packed, and appends to any
    /// list already on the instance.
    /// </summary>
    private static App.Models.SellCharacterParameter Read(App.Models.SellCharacterParameter object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SellCharacterParameter(); ProtoReader.NoteObject(object_, source); }
                    List<int> val;
                    val = object_.havingCharacterIds;
                    if(val == null)
                    {
                        val = (object_.havingCharacterIds = new List<int>());
                    }
                    // Any wire type other than String means the unpacked form, with one varint per
                    // header. For [5, 7], 5 is read first. TryReadFieldHeader(1) then matches the
                    // next header, so 7 is read. The loop stops at the next header with a
                    // different number or at the end of the message.
                    if(source.WireType != WireType.String)
                    {
                        int num = source.FieldNumber;
                        do
                        {
                            val.Add(source.ReadInt32());
                        }
                        while(source.TryReadFieldHeader(num));
                    }
                    else
                    {
                        // A String wire type means a packed block: one length-prefixed sub-item
                        // holding consecutive varints. Values are read until HasSubValue reports
                        // the block is used up. For [5, 7] the block is two bytes long and both
                        // values are added in order.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        while(ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            val.Add(source.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, source);
                    }
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SellCharacterParameter(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SellCharacterParameter();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// Each profit item becomes its own length-delimited field 1, written by the SellProfitItem
    /// writer. A null or empty profits list leaves only the extension data in the output.
    /// </summary>
    private static void Write(App.Models.SellCharacterResult instance, ProtoWriter dest)
    {
        {
            Type type = instance.GetType();
            if(type != typeof(App.Models.SellCharacterResult))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SellCharacterResult), type);
            }
        }
        List<App.Models.SellProfitItem> val4 = instance.profits;
        if(val4 != null)
        {
            foreach(App.Models.SellProfitItem element in val4)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken tok = ProtoWriter.StartSubItem(element, dest);
                Write(element, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Works like the SelectionTicketContents reader: runs of field 1 are appended to profits, and
    /// the list is created the first time the field is seen.
    /// </summary>
    private static App.Models.SellCharacterResult Read(App.Models.SellCharacterResult object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SellCharacterResult(); ProtoReader.NoteObject(object_, source); }
                    List<App.Models.SellProfitItem> val4;
                    int num4;
                    val4 = object_.profits;
                    if(val4 == null)
                    {
                        val4 = (object_.profits = new List<App.Models.SellProfitItem>());
                    }
                    num4 = source.FieldNumber;
                    do
                    {
                        List<App.Models.SellProfitItem> list4 = val4;
                        SubItemToken token4;
                        App.Models.SellProfitItem val5;
                        token4 = ProtoReader.StartSubItem(source);
                        val5 = Read((App.Models.SellProfitItem)null, source);
                        ProtoReader.EndSubItem(token4, source);
                        list4.Add(val5);
                    }
                    while(source.TryReadFieldHeader(num4));
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SellCharacterResult(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SellCharacterResult();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// salesGold and totalGold are always written as fields 1 and 2, including zero. As int32
    /// varints, negative values take ten bytes each. The sale items follow as repeated field 3.
    /// </summary>
    private static void Write(App.Models.SellEquipmentResult instance, ProtoWriter dest)
    {
        {
            Type type = instance.GetType();
            if(type != typeof(App.Models.SellEquipmentResult))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SellEquipmentResult), type);
            }
        }
        int num = instance.salesGold;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        int num2 = instance.totalGold;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        List<App.Models.EquipmentSaleResponseItem> val4 = instance.item;
        if(val4 != null)
        {
            foreach(App.Models.EquipmentSaleResponseItem element in val4)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken tok = ProtoWriter.StartSubItem(element, dest);
                Write(element, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// The gold fields keep the last value in the stream, while item entries append to any existing
    /// list. Reading into a reused result therefore overwrites both gold totals but accumulates
    /// items.
    /// </summary>
    private static App.Models.SellEquipmentResult Read(App.Models.SellEquipmentResult object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SellEquipmentResult(); ProtoReader.NoteObject(object_, source); }
                    int num;
                    object_.salesGold = num = source.ReadInt32();
                    continue;
                case 2:
                    if(object_ == null) { object_ = new App.Models.SellEquipmentResult(); ProtoReader.NoteObject(object_, source); }
                    int num2;
                    object_.totalGold = num2 = source.ReadInt32();
                    continue;
                case 3:
                    if(object_ == null) { object_ = new App.Models.SellEquipmentResult(); ProtoReader.NoteObject(object_, source); }
                    List<App.Models.EquipmentSaleResponseItem> val4;
                    int num4;
                    val4 = object_.item;
                    if(val4 == null)
                    {
                        val4 = (object_.item = new List<App.Models.EquipmentSaleResponseItem>());
                    }
                    // Elements are read in runs of consecutive field-3 headers, each into a new
                    // EquipmentSaleResponseItem instance through the typed-null call below.
                    num4 = source.FieldNumber;
                    do
                    {
                        List<App.Models.EquipmentSaleResponseItem> list4 = val4;
                        SubItemToken token4;
                        App.Models.EquipmentSaleResponseItem val5;
                        token4 = ProtoReader.StartSubItem(source);
                        val5 = Read((App.Models.EquipmentSaleResponseItem)null, source);
                        ProtoReader.EndSubItem(token4, source);
                        list4.Add(val5);
                    }
                    while(source.TryReadFieldHeader(num4));
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SellEquipmentResult(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SellEquipmentResult();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }

    /// <summary>
    /// grade, level and valuation are written unconditionally, zero included. valuation uses field
    /// 10 and is emitted after the items in field 3.
    /// </summary>
    private static void Write(App.Models.SellProfit instance, ProtoWriter dest)
    {
        {
            Type type = instance.GetType();
            if(type != typeof(App.Models.SellProfit))
            {
                ThrowUnexpectedSubtype(typeof(App.Models.SellProfit), type);
            }
        }
        uint num = instance.grade;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num, dest);
        uint num2 = instance.level;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num2, dest);
        List<App.Models.SellProfitItem> val4 = instance.items;
        if(val4 != null)
        {
            foreach(App.Models.SellProfitItem element in val4)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken tok = ProtoWriter.StartSubItem(element, dest);
                Write(element, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        uint num3 = instance.valuation;
        // Field 10 still fits in a one-byte header: 10 shifted left by 3 with wire type 0 gives
        // 80, which is below 128.
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num3, dest);
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// The reader's switch accepts fields in any order. Field numbers 4 to 9, and any other
    /// unlisted number, fall to the default branch and are kept as extension data instead of being
    /// set on a member.
    /// </summary>
    private static App.Models.SellProfit Read(App.Models.SellProfit object_, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch(fieldNumber) {
                case 1:
                    if(object_ == null) { object_ = new App.Models.SellProfit(); ProtoReader.NoteObject(object_, source); }
                    uint num;
                    object_.grade = num = source.ReadUInt32();
                    continue;
                case 2:
                    if(object_ == null) { object_ = new App.Models.SellProfit(); ProtoReader.NoteObject(object_, source); }
                    uint num2;
                    object_.level = num2 = source.ReadUInt32();
                    continue;
                case 3:
                    if(object_ == null) { object_ = new App.Models.SellProfit(); ProtoReader.NoteObject(object_, source); }
                    List<App.Models.SellProfitItem> val4;
                    int num4;
                    val4 = object_.items;
                    if(val4 == null)
                    {
                        val4 = (object_.items = new List<App.Models.SellProfitItem>());
                    }
                    num4 = source.FieldNumber;
                    do
                    {
                        List<App.Models.SellProfitItem> list4 = val4;
                        SubItemToken token4;
                        App.Models.SellProfitItem val5;
                        token4 = ProtoReader.StartSubItem(source);
                        val5 = Read((App.Models.SellProfitItem)null, source);
                        ProtoReader.EndSubItem(token4, source);
                        list4.Add(val5);
                    }
                    while(source.TryReadFieldHeader(num4));
                    continue;
                // This case must use the same number as the writer's valuation header. If only one
                // side changes, the value ends up in extension data.
                case 10:
                    if(object_ == null) { object_ = new App.Models.SellProfit(); ProtoReader.NoteObject(object_, source); }
                    uint num3;
                    object_.valuation = num3 = source.ReadUInt32();
                    continue;
                default:
                    if(object_ == null) { object_ = new App.Models.SellProfit(); ProtoReader.NoteObject(object_, source); }
                    source.AppendExtensionData(object_);
                    continue;
            }
        }
        if(object_ == null)
        {
            object_ = new App.Models.SellProfit();
            ProtoReader.NoteObject(object_, source);
        }
        return object_;
    }
}
#pragma warning restore CS0472, CS0627
