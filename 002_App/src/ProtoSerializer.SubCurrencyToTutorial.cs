/*
 * Hand-written protobuf-net reading and writing for a run of model types, with a static Write and
 * a static Read overload per type on the partial ProtoSerializer model. Each Write checks the
 * runtime type and emits each member as a numbered field with its wire type. It ends by copying
 * any extension data kept on the object. Each Read loops over field headers until the reader
 * reports none, creates its object on the first field, and keeps unknown field numbers as
 * extension data so a later Write emits them again. Lists go out as repeated length-delimited
 * sub-messages and come back through the element type's Read between StartSubItem and EndSubItem.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Fills value from the current message, or builds a new SubCurrency if the caller passed null.
    /// Callers reading a nested item pass null to get a fresh object each time. Field 1 is the
    /// count as a varint int32, and every other field number is kept as extension data rather than
    /// dropped.
    /// </summary>
    static App.Models.SubCurrency Read(App.Models.SubCurrency value, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader gives the next field number, or zero or less once the message or current
        // sub-item is used up, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    // Creation waits for the first field, and NoteObject registers the new object
                    // with the reader before any of its members are read. The same guard repeats
                    // in every case because any field may come first on the wire.
                    if (value == null) { value = new App.Models.SubCurrency(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.count = source.ReadInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.SubCurrency(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Unknown fields are stored on the object as raw data, so a message from a
                    // sender that knows more fields than this model can be written back without
                    // losing them.
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // An empty message still yields a registered, default-constructed object, so this method
        // never returns null.
        if (value == null) { value = new App.Models.SubCurrency(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes SubEffectMaster with five fields. ID, isRaiseRatio and value are written even when
    /// zero or false. The name and type fields are written only when non-null.
    /// </summary>
    static void Write(App.Models.SubEffectMaster value, ProtoBuf.ProtoWriter dest) {
        // Only the exact type is accepted: a derived instance is rejected through
        // ThrowUnexpectedSubtype instead of being written with only the base's fields. A null
        // value already fails on GetType.
        if (value.GetType() != typeof(App.Models.SubEffectMaster)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SubEffectMaster), value.GetType());
        global::System.UInt32 field0 = value.ID;
        // Header for field 1 as a varint; by the protobuf tag rule this is (1 << 3) | 0 = 8 on the
        // wire. Numbers go out as varints, so an ID of 300 takes two bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field0, dest);
        System.String field1 = value.name;
        // Wire type String is the length-delimited type: with field 2 the tag is (2 << 3) | 2 =
        // 18, followed by the UTF-8 byte length and the bytes.
        if (field1 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest); }
        System.String field2 = value.type;
        if (field2 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field2, dest); }
        global::System.Boolean field3 = value.isRaiseRatio;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(field3, dest);
        global::System.UInt32 field4 = value.value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field4, dest);
        // Extension data is written after the known fields, so fields kept from an earlier read go
        // out in the same message again.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Mirrors the SubEffectMaster writer field for field. Arrival order does not matter because
    /// each case sets only its own member, and a field that appears twice keeps the last value.
    /// </summary>
    static App.Models.SubEffectMaster Read(App.Models.SubEffectMaster value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.ID = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        // A null result leaves the member as it was, so an object passed in by the
                        // caller keeps its earlier name instead of having it cleared.
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.name = (System.String)newRef;
                    }
                    break;
                case 3:
                    if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.type = (System.String)newRef;
                    }
                    break;
                case 4:
                    if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Booleans arrive as varints, the counterpart of WriteBoolean on the write
                    // side.
                    value.isRaiseRatio = source.ReadBoolean();
                    break;
                case 5:
                    if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.value = source.ReadUInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.SubEffectMaster(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes SubTutorial: gameUserID and isAccessed always, sceneName only when non-null. Field
    /// numbers 1 to 3 must match the Read below case by case.
    /// </summary>
    static void Write(App.Models.SubTutorial value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.SubTutorial)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SubTutorial), value.GetType());
        global::System.UInt32 field0 = value.gameUserID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field0, dest);
        System.String field1 = value.sceneName;
        if (field1 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest); }
        global::System.Boolean field2 = value.isAccessed;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(field2, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads SubTutorial; any field number outside 1 to 3 lands in extension data.
    /// </summary>
    static App.Models.SubTutorial Read(App.Models.SubTutorial value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.SubTutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.gameUserID = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.SubTutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.sceneName = (System.String)newRef;
                    }
                    break;
                case 3:
                    if (value == null) { value = new App.Models.SubTutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.isAccessed = source.ReadBoolean();
                    break;
                default:
                    if (value == null) { value = new App.Models.SubTutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.SubTutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes SubtutorialInfo: popupPages always, as a varint int32, and popupResourceId only when
    /// non-null. Under protobuf varint rules a negative popupPages is sign-extended to ten bytes,
    /// not zigzag-encoded.
    /// </summary>
    static void Write(App.Models.SubtutorialInfo value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.SubtutorialInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SubtutorialInfo), value.GetType());
        global::System.Int32 field0 = value.popupPages;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(field0, dest);
        System.String field1 = value.popupResourceId;
        if (field1 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads SubtutorialInfo; ReadInt32 is the counterpart of WriteInt32, so negative page counts
    /// survive a round trip.
    /// </summary>
    static App.Models.SubtutorialInfo Read(App.Models.SubtutorialInfo value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.SubtutorialInfo(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.popupPages = source.ReadInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.SubtutorialInfo(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.popupResourceId = (System.String)newRef;
                    }
                    break;
                default:
                    if (value == null) { value = new App.Models.SubtutorialInfo(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.SubtutorialInfo(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes SupportUsageResult: count as field 1, then each reward as its own field 2 entry. A
    /// null list and an empty list both write nothing for field 2, so the reader cannot tell the
    /// two apart.
    /// </summary>
    static void Write(App.Models.SupportUsageResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.SupportUsageResult)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.SupportUsageResult), value.GetType());
        global::System.Int32 field0 = value.count;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(field0, dest);
        System.Collections.Generic.List<App.Models.Reward> field1 = value.rewards;
        if (field1 != null) {
            // Each element gets its own header, so the list is encoded as repeated field 2 entries
            // rather than one packed block; packing does not apply to message elements.
            foreach (var field in field1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-delimited sub-message and returns a token.
                // EndSubItem must receive that same token once the element is written, so the
                // writer can complete the length. Anything written between the two calls ends up
                // inside the element.
                var t = global::ProtoBuf.ProtoWriter.StartSubItem(field, dest);
                // Overload resolution picks the Write that takes App.Models.Reward from the static
                // type of field.
                Write(field, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads SupportUsageResult; rewards are appended to any list already on value, not replaced.
    /// </summary>
    static App.Models.SupportUsageResult Read(App.Models.SupportUsageResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.SupportUsageResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.count = source.ReadInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.SupportUsageResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    System.Collections.Generic.List<App.Models.Reward> tmp1 = value.rewards;
                    // The list is created only when absent, so a value passed in with rewards
                    // already present keeps them and gets the new ones after them.
                    if (tmp1 == null) { value.rewards = tmp1 = new System.Collections.Generic.List<App.Models.Reward>(); }
                    {
                        // FieldNumber is the number of the header just read, 2 here; it is kept so
                        // the loop can go on while the next header repeats it.
                        int num1 = source.FieldNumber;
                        // do-while because the outer loop has already consumed the first element's
                        // header, so at least one element is read. TryReadFieldHeader consumes the
                        // next header only if it carries num1 and otherwise leaves it for the
                        // outer loop. Example: fields 2, 2, 1, 2 give two rewards here, then
                        // count, then a third reward when case 2 is entered again.
                        do {
                            // StartSubItem confines the reader to this element's length, so the
                            // nested Read's ReadFieldHeader stops at the element's end instead of
                            // running on into the parent's fields.
                            var tmp2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the nested Read build a new Reward for each
                            // element.
                            var newItem2 = Read((App.Models.Reward)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp2, source);
                            tmp1.Add(newItem2);
                        } while (source.TryReadFieldHeader(num1));
                    }
                    break;
                default:
                    if (value == null) { value = new App.Models.SupportUsageResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.SupportUsageResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Telop has one string field; with a null message nothing but extension data is written.
    /// </summary>
    static void Write(App.Models.Telop value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.Telop)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Telop), value.GetType());
        System.String field0 = value.message;
        if (field0 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field0, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads Telop; a message with no fields still returns a new Telop.
    /// </summary>
    static App.Models.Telop Read(App.Models.Telop value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.Telop(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.message = (System.String)newRef;
                    }
                    break;
                default:
                    if (value == null) { value = new App.Models.Telop(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.Telop(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Token skips access_token when it is null or empty, and expire_in when it is zero. For a
    /// skipped field the reader sees nothing on the wire and keeps whatever the object holds after
    /// construction.
    /// </summary>
    static void Write(App.Models.Token value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.Token)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Token), value.GetType());
        System.String field0 = value.access_token;
        if (field0 != null && field0 != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field0, dest); }
        // Example: expire_in of 0 writes no bytes for field 2, while 3600 writes tag 16 and a
        // two-byte varint.
        global::System.Int32 field1 = value.expire_in;
        if (field1 != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(field1, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads Token; fields absent from the wire leave access_token and expire_in as the new or
    /// passed-in object has them.
    /// </summary>
    static App.Models.Token Read(App.Models.Token value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.Token(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.access_token = (System.String)newRef;
                    }
                    break;
                case 2:
                    if (value == null) { value = new App.Models.Token(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Read whenever it is present, so an explicit zero on the wire also sets
                    // expire_in.
                    value.expire_in = source.ReadInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.Token(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.Token(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// fromEtherID is always written, count only when non-zero. An item with count 0 therefore
    /// comes back with count as the constructed object sets it.
    /// </summary>
    static void Write(App.Models.TransferEtherItemParameter value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.TransferEtherItemParameter)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.TransferEtherItemParameter), value.GetType());
        global::System.UInt32 field0 = value.fromEtherID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field0, dest);
        global::System.UInt32 field1 = value.count;
        if (field1 != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field1, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads TransferEtherItemParameter; the TransferEtherParameter reader below calls it once per
    /// list element, with null so each element is new.
    /// </summary>
    static App.Models.TransferEtherItemParameter Read(App.Models.TransferEtherItemParameter value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.TransferEtherItemParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.fromEtherID = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.TransferEtherItemParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.count = source.ReadUInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.TransferEtherItemParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.TransferEtherItemParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes TransferEtherParameter: each fromEthers item as a field 1 sub-message, then toEtherID
    /// as field 2 only when non-zero. Items go out in list order and the reader appends in wire
    /// order, so order survives a round trip.
    /// </summary>
    static void Write(App.Models.TransferEtherParameter value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.TransferEtherParameter)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.TransferEtherParameter), value.GetType());
        System.Collections.Generic.List<App.Models.TransferEtherItemParameter> field0 = value.fromEthers;
        if (field0 != null) {
            foreach (var field in field0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // Same StartSubItem and EndSubItem token pairing as for rewards; the nested Write
                // resolves to the TransferEtherItemParameter overload.
                var t = global::ProtoBuf.ProtoWriter.StartSubItem(field, dest);
                Write(field, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(t, dest);
            }
        }
        global::System.UInt32 field1 = value.toEtherID;
        if (field1 != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field1, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads TransferEtherParameter; field 1 items are appended to fromEthers, which is created on
    /// first use.
    /// </summary>
    static App.Models.TransferEtherParameter Read(App.Models.TransferEtherParameter value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.TransferEtherParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    System.Collections.Generic.List<App.Models.TransferEtherItemParameter> tmp1 = value.fromEthers;
                    if (tmp1 == null) { value.fromEthers = tmp1 = new System.Collections.Generic.List<App.Models.TransferEtherItemParameter>(); }
                    {
                        // Same repeated-field loop as in SupportUsageResult: consecutive field 1
                        // entries are read here, and a field 1 that appears again after field 2
                        // re-enters this case and appends to the same list.
                        int num1 = source.FieldNumber;
                        do {
                            var tmp2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var newItem2 = Read((App.Models.TransferEtherItemParameter)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp2, source);
                            tmp1.Add(newItem2);
                        } while (source.TryReadFieldHeader(num1));
                    }
                    break;
                case 2:
                    if (value == null) { value = new App.Models.TransferEtherParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.toEtherID = source.ReadUInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.TransferEtherParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.TransferEtherParameter(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Writes TransferRate: all six uint32 fields always, zeros included, numbered 1 to 6 in the
    /// order shown.
    /// </summary>
    static void Write(App.Models.TransferRate value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.TransferRate)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.TransferRate), value.GetType());
        global::System.UInt32 field0 = value.transferRateID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field0, dest);
        global::System.UInt32 field1 = value.fromRank;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field1, dest);
        global::System.UInt32 field2 = value.toRank;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field2, dest);
        global::System.UInt32 field3 = value.baseConsumeEtherCount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field3, dest);
        global::System.UInt32 field4 = value.baseConsumeGoldCount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field4, dest);
        global::System.UInt32 field5 = value.baseRewardCount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field5, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads TransferRate; each of fields 1 to 6 sets one member, and a duplicated field keeps the
    /// last value read.
    /// </summary>
    static App.Models.TransferRate Read(App.Models.TransferRate value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.transferRateID = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.fromRank = source.ReadUInt32();
                    break;
                case 3:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.toRank = source.ReadUInt32();
                    break;
                case 4:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.baseConsumeEtherCount = source.ReadUInt32();
                    break;
                case 5:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.baseConsumeGoldCount = source.ReadUInt32();
                    break;
                case 6:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.baseRewardCount = source.ReadUInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.TransferRate(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// TransferResult writes etherID and count only when non-zero, so a result with both at zero
    /// has no known fields on the wire.
    /// </summary>
    static void Write(App.Models.TransferResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.TransferResult)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.TransferResult), value.GetType());
        global::System.UInt32 field0 = value.etherID;
        if (field0 != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field0, dest); }
        global::System.UInt32 field1 = value.count;
        if (field1 != 0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field1, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads TransferResult; with both fields absent the result keeps the values of a new or
    /// passed-in object.
    /// </summary>
    static App.Models.TransferResult Read(App.Models.TransferResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (value == null) { value = new App.Models.TransferResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.etherID = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) { value = new App.Models.TransferResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.count = source.ReadUInt32();
                    break;
                default:
                    if (value == null) { value = new App.Models.TransferResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.TransferResult(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
    /// <summary>
    /// Tutorial uses field numbers 2 and 3 and writes no field 1. gameUserID is always written,
    /// progress only when non-null.
    /// </summary>
    static void Write(App.Models.Tutorial value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(App.Models.Tutorial)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Tutorial), value.GetType());
        global::System.UInt32 field0 = value.gameUserID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(field0, dest);
        System.String field1 = value.progress;
        if (field1 != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest); }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads Tutorial; a field 1 from the wire has no case and is kept as extension data, as is any
    /// number other than 2 and 3.
    /// </summary>
    static App.Models.Tutorial Read(App.Models.Tutorial value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 2:
                    if (value == null) { value = new App.Models.Tutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.gameUserID = source.ReadUInt32();
                    break;
                case 3:
                    if (value == null) { value = new App.Models.Tutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    {
                        System.String newRef = source.ReadString();
                        if (newRef != null) value.progress = (System.String)newRef;
                    }
                    break;
                default:
                    if (value == null) { value = new App.Models.Tutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null) { value = new App.Models.Tutorial(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
        return value;
    }
}
