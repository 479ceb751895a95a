/*
 * Reads and writes a set of equipment model types in protobuf wire format using the protobuf-net
 * ProtoWriter and ProtoReader primitives. Each type has a Write overload, and most have a matching
 * Read. Each Write checks the object's exact runtime type, then emits each field as a header plus
 * a value in ascending field-number order. Nested messages are written inside length-prefixed
 * sub-items, and retained unknown fields are appended last. Each Read loops over field headers
 * until the reader returns zero and creates its target lazily on the first field. Nested reads run
 * between StartSubItem and EndSubItem, whose token must be passed from the first call to the
 * second.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes field 1 as the nested equipment message, field 2 as count and field 3 as the rarity
    /// string. obj must be non-null, because obj.GetType() is called before anything is written.
    /// </summary>
    private static void Write(global::App.Models.EquipmentDrop obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type passes this check. A derived instance makes ThrowUnexpectedSubtype
        // throw rather than being written with just the fields listed here.
        if (obj.GetType() != typeof(global::App.Models.EquipmentDrop))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentDrop), obj.GetType());
        }
        var tmp1 = obj.equipment;
        // A null equipment writes nothing for field 1, so a later Read leaves that member as the
        // target already had it.
        if(tmp1 != null)
        {
            // Nested messages use the length-delimited String wire type. The token from
            // StartSubItem tells EndSubItem which length prefix to close, so these calls must stay
            // paired and keep this order.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var tmp2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, writer);
            // The compiler picks the Write overload that matches the static type of equipment.
            Write(tmp1, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp2, writer);
        }
        var tmp3 = obj.count;
        // count is written even when it is zero, unlike valuation and acquiredAt further down. For
        // example, count 0 costs two bytes: a one-byte header for field 2 and a single zero
        // varint.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
        var tmp4 = obj.rarity;
        if(tmp4 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp4, writer);
        }
        // Fields with no case in Read are kept by reader.AppendExtensionData there and written
        // back here, so they survive a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// obj may be null or an existing instance to merge into. For scalar members the last
    /// occurrence wins: two field-2 entries holding 3 and then 5 leave count at 5.
    /// </summary>
    private static global::App.Models.EquipmentDrop Read(global::App.Models.EquipmentDrop obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    // The instance is created on the first field and passed to NoteObject before
                    // any member is assigned. The same lazy check repeats in every case because
                    // any field may arrive first.
                    if(obj == null) { obj = new global::App.Models.EquipmentDrop(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // The current nested value is handed to Read, so a second field-1 entry merges
                    // into the existing equipment instead of starting over.
                    var tmp1_ = obj.equipment;
                    var tmp2_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var tmp3_ = Read(tmp1_, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp2_, reader);
                    var tmp4_ = tmp3_;
                    // A null result keeps whatever equipment the object already held.
                    if(tmp4_ != null) obj.equipment = tmp4_;
                    break;
                }
                case 2:
                    if(obj == null) { obj = new global::App.Models.EquipmentDrop(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.count = reader.ReadInt32();
                    break;
                case 3:
                    if(obj == null) { obj = new global::App.Models.EquipmentDrop(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp1 = reader.ReadString();
                    // A null string leaves the previous rarity in place.
                    if(tmp1 != null) obj.rarity = tmp1;
                    break;
                default:
                    // Unknown field numbers are not dropped. They are stored on obj through
                    // AppendExtensionData, and Write echoes them back.
                    if(obj == null) { obj = new global::App.Models.EquipmentDrop(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // A message with no fields at all still yields a new registered instance, so every path
        // returns a non-null object.
        if(obj == null) { obj = new global::App.Models.EquipmentDrop(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes materialEquipmentIdList unpacked, with a separate field-1 header before each element.
    /// For example, [5, 7] becomes header 1, 5, header 1, 7. A null list and an empty list both
    /// write nothing.
    /// </summary>
    private static void Write(global::App.Models.EquipmentEnhanceParameter obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentEnhanceParameter))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentEnhanceParameter), obj.GetType());
        }
        var tmp1 = obj.materialEquipmentIdList;
        if(tmp1 != null)
        {
            foreach(var tmp2 in tmp1)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
            }
        }
        // Unknown fields kept from an earlier read follow the list entries.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the repeated integer field 1. Any other field number goes to extension data.
    /// </summary>
    private static global::App.Models.EquipmentEnhanceParameter Read(global::App.Models.EquipmentEnhanceParameter obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) { obj = new global::App.Models.EquipmentEnhanceParameter(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    {
                        // tmp2 is the object's current list when there is one, so incoming IDs are
                        // added after the IDs already present.
                        var tmp2 = obj.materialEquipmentIdList ?? new System.Collections.Generic.List<int>();
                        int fieldNumTmp;
                        // Both encodings of the repeated int are accepted. Unpacked entries are
                        // consumed by the do loop, where TryReadFieldHeader advances only while
                        // the next header is field 1 again; the [5, 7] stream adds 5, sees field
                        // 1, adds 7, then stops. A packed block (String wire type) is opened as a
                        // sub-item and read varint by varint until HasSubValue reports its end.
                        if(reader.WireType != global::ProtoBuf.WireType.String) { fieldNumTmp = reader.FieldNumber; do { tmp2.Add(reader.ReadInt32()); } while(reader.TryReadFieldHeader(fieldNumTmp)); }
                        else { var tmp3 = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) tmp2.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(tmp3, reader); }
                    }
                    break;
                default:
                    if(obj == null) { obj = new global::App.Models.EquipmentEnhanceParameter(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) { obj = new global::App.Models.EquipmentEnhanceParameter(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes rarity as field 1 and each experienceValue element as its own field-2 sub-message. A
    /// null list writes no field-2 entries.
    /// </summary>
    private static void Write(global::App.Models.EquipmentExperience obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentExperience))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentExperience), obj.GetType());
        }
        var tmp1 = obj.rarity;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
        // Each element gets its own header and length prefix, in list order, so Read sees
        // consecutive field-2 entries.
        var tmp2 = obj.experienceValue;
        if(tmp2 != null)
        {
            foreach(var tmp3 in tmp2)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                var tmp4 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp3, writer);
                // Resolves to the EquipmentExperienceValue overload below.
                Write(tmp3, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp4, writer);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads rarity and the repeated experience values. Unknown numbers go to extension data.
    /// </summary>
    private static global::App.Models.EquipmentExperience Read(global::App.Models.EquipmentExperience obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            // Declared outside the switch so case 2 can hold the field number while it consumes
            // consecutive entries.
            int fieldNumTmp;
            switch(num)
            {
                case 1: {
                    if(obj == null) { obj = new global::App.Models.EquipmentExperience(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp1 = reader.ReadInt32();
                    obj.rarity = tmp1;
                    break;
                }
                case 2: {
                    if(obj == null) { obj = new global::App.Models.EquipmentExperience(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // tmp2 is the current list when the object already has one, so elements are
                    // appended after any existing ones.
                    var tmp2 = obj.experienceValue ?? new System.Collections.Generic.List<global::App.Models.EquipmentExperienceValue>();
                    // Each element is read with a null target, which builds a fresh
                    // EquipmentExperienceValue per entry. The do/while keeps taking consecutive
                    // field-2 headers, so three back-to-back entries add three items in one pass
                    // of the outer loop. Entries separated by another field are picked up on later
                    // passes.
                    fieldNumTmp = reader.FieldNumber; do { var tmp3 = tmp2; var tmp4 = global::ProtoBuf.ProtoReader.StartSubItem(reader); var tmp5 = Read((global::App.Models.EquipmentExperienceValue)null, reader);  global::ProtoBuf.ProtoReader.EndSubItem(tmp4, reader); tmp3.Add(tmp5); }while(reader.TryReadFieldHeader(fieldNumTmp));
                    break;
                }
                default:
                    if(obj == null) { obj = new global::App.Models.EquipmentExperience(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) { obj = new global::App.Models.EquipmentExperience(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes level as field 1 and nextLevelExperience as field 2. Both are always written, even
    /// when zero, so a round trip keeps explicit zeros.
    /// </summary>
    private static void Write(global::App.Models.EquipmentExperienceValue obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentExperienceValue))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentExperienceValue), obj.GetType());
        }
        var tmp1 = obj.level;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
        var tmp2 = obj.nextLevelExperience;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, writer);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads level and nextLevelExperience. A missing field leaves that member as it was on the
    /// passed-in or newly built instance.
    /// </summary>
    private static global::App.Models.EquipmentExperienceValue Read(global::App.Models.EquipmentExperienceValue obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    if(obj == null) { obj = new global::App.Models.EquipmentExperienceValue(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp1 = reader.ReadInt32();
                    obj.level = tmp1;
                    break;
                }
                case 2: {
                    if(obj == null) { obj = new global::App.Models.EquipmentExperienceValue(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp2 = reader.ReadInt32();
                    obj.nextLevelExperience = tmp2;
                    break;
                }
                default:
                    if(obj == null) { obj = new global::App.Models.EquipmentExperienceValue(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) { obj = new global::App.Models.EquipmentExperienceValue(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes fields 1 to 13 and then 21; numbers 14 to 20 are never emitted. ID, rarity, maxLevel,
    /// publishedAt and isMaterial are always written. Strings and nested messages are written only
    /// when non-null, and valuation only when nonzero. Read must use the same numbers, or existing
    /// encoded data will land in the wrong members.
    /// </summary>
    private static void Write(global::App.Models.EquipmentGroupMaster obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentGroupMaster))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentGroupMaster), obj.GetType());
        }
        var tmp1 = obj.ID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        // Unsigned values are varints: values below 128 take one byte, and an ID of 300 takes two.
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp1, writer);
        var tmp2 = obj.name;
        if(tmp2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
        }
        var tmp3 = obj.rarity;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp3, writer);
        var tmp4 = obj.maxLevel;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp4, writer);
        // site is written with WriteString as a plain string, not through the equipmentSiteType
        // overload further down.
        var tmp5 = obj.site;
        if(tmp5 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp5, writer);
        }
        var tmp6 = obj.mainEffect;
        if(tmp6 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            var tmp7 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp6, writer);
            // mainEffect, subEffect and saleInfo each get their own sub-item, chosen by the static
            // type of the member.
            Write(tmp6, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp7, writer);
        }
        var tmp8 = obj.subEffect;
        if(tmp8 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            var tmp9 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp8, writer);
            Write(tmp8, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp9, writer);
        }
        var tmp10 = obj.flavorText;
        if(tmp10 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp10, writer);
        }
        var tmp11 = obj.publishedAt;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp11, writer);
        var tmp12 = obj.resourceID;
        if(tmp12 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp12, writer);
        }
        var tmp13 = obj.isMaterial;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
        // The boolean is encoded as a varint of 0 or 1.
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp13, writer);
        var tmp14 = obj.saleInfo;
        if(tmp14 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
            var tmp15 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp14, writer);
            Write(tmp14, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp15, writer);
        }
        var tmp16 = obj.valuation;
        // A zero valuation is omitted entirely. Reading the result then leaves valuation as it was
        // on the target.
        if(tmp16 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp16, writer);
        }
        var tmp17 = obj.yomi;
        if(tmp17 != null)
        {
            // Field number 21 follows the unused gap after 13, and Read has a matching case 21.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(tmp17, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the numbering in Write. A nested message that is present is merged into the object's
    /// current value, and a string that is absent leaves the member untouched.
    /// </summary>
    private static global::App.Models.EquipmentGroupMaster Read(global::App.Models.EquipmentGroupMaster obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp1 = reader.ReadUInt32();
                    obj.ID = tmp1;
                    break;
                }
                case 2: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp2 = reader.ReadString();
                    if(tmp2 != null) obj.name = tmp2;
                    break;
                }
                case 3: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp3 = reader.ReadUInt32();
                    obj.rarity = tmp3;
                    break;
                }
                case 4: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp4 = reader.ReadUInt32();
                    obj.maxLevel = tmp4;
                    break;
                }
                case 5: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp5 = reader.ReadString();
                    if(tmp5 != null) obj.site = tmp5;
                    break;
                }
                case 6: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // The existing mainEffect is passed in, so repeated field-6 entries merge into
                    // one value.
                    var tmp6_ = obj.mainEffect;
                    var tmp7_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var tmp8_ = Read(tmp6_, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp7_, reader);
                    var tmp9_ = tmp8_;
                    if(tmp9_ != null) obj.mainEffect = tmp9_;
                    break;
                }
                case 7: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // Same merge as case 6, for subEffect.
                    var tmp10_ = obj.subEffect;
                    var tmp11_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var tmp12_ = Read(tmp10_, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp11_, reader);
                    var tmp13_ = tmp12_;
                    if(tmp13_ != null) obj.subEffect = tmp13_;
                    break;
                }
                case 8: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp13 = reader.ReadString();
                    if(tmp13 != null) obj.flavorText = tmp13;
                    break;
                }
                case 9: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // publishedAt is read as an unsigned varint, matching WriteUInt32 in Write.
                    var tmp14 = reader.ReadUInt32();
                    obj.publishedAt = tmp14;
                    break;
                }
                case 10: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp15 = reader.ReadString();
                    if(tmp15 != null) obj.resourceID = tmp15;
                    break;
                }
                case 11: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // Any nonzero varint reads as true under protobuf boolean rules.
                    var tmp16 = reader.ReadBoolean();
                    obj.isMaterial = tmp16;
                    break;
                }
                case 12: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // saleInfo merges the same way as the effect fields.
                    var tmp17_ = obj.saleInfo;
                    var tmp18_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var tmp19_ = Read(tmp17_, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp18_, reader);
                    var tmp20_ = tmp19_;
                    if(tmp20_ != null) obj.saleInfo = tmp20_;
                    break;
                }
                case 13: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // When Write skipped a zero valuation, this case never runs for that message.
                    var tmp20 = reader.ReadUInt32();
                    obj.valuation = tmp20;
                    break;
                }
                case 21: {
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp21 = reader.ReadString();
                    if(tmp21 != null) obj.yomi = tmp21;
                    break;
                }
                // Numbers 14 to 20, and any others without a case, go to extension data.
                default:
                    if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) { obj = new global::App.Models.EquipmentGroupMaster(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the enum as field 1 using an explicit map: SITE_HEAD to 0, SITE_ARM to 1, SITE_BODY
    /// to 2, SITE_LEG to 3. The numbers on the wire come from this switch, not from the enum's
    /// underlying values.
    /// </summary>
    private static void Write(global::App.Models.EquipmentGroupMaster.equipmentSiteType obj, global::ProtoBuf.ProtoWriter writer)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        switch(obj)
        {
            case global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_HEAD:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_ARM:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_BODY:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_LEG:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            // Any value outside the four members, such as an integer cast to the enum, goes to
            // ThrowEnumException.
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                break;
        }
    }
    /// <summary>
    /// Reads one varint with no field-header loop and maps 0 to 3 back to the members. For example,
    /// 2 gives SITE_BODY, while 7 reaches ThrowEnumException. result starts at the default value
    /// and is set only on a match.
    /// </summary>
    private static global::App.Models.EquipmentGroupMaster.equipmentSiteType Read(global::App.Models.EquipmentGroupMaster.equipmentSiteType obj, global::ProtoBuf.ProtoReader reader)
    {
        global::App.Models.EquipmentGroupMaster.equipmentSiteType result = default(global::App.Models.EquipmentGroupMaster.equipmentSiteType);
        int tmp1 = reader.ReadInt32();
        switch(tmp1)
        {
            case 0:
                result = global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_HEAD;
                break;
            case 1:
                result = global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_ARM;
                break;
            case 2:
                result = global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_BODY;
                break;
            case 3:
                result = global::App.Models.EquipmentGroupMaster.equipmentSiteType.SITE_LEG;
                break;
            default:
                reader.ThrowEnumException(typeof(global::App.Models.EquipmentGroupMaster.equipmentSiteType), tmp1);
                break;
        }
        return result;
    }
    /// <summary>
    /// Writes level as field 1 and experience as field 2, both unsigned and both always written,
    /// even when zero.
    /// </summary>
    private static void Write(global::App.Models.EquipmentLevelThreshold obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentLevelThreshold))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentLevelThreshold), obj.GetType());
        }
        var tmp1 = obj.level;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp1, writer);
        var tmp2 = obj.experience;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp2, writer);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the two unsigned fields. An absent field keeps the target's current value.
    /// </summary>
    private static global::App.Models.EquipmentLevelThreshold Read(global::App.Models.EquipmentLevelThreshold obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    if(obj == null) { obj = new global::App.Models.EquipmentLevelThreshold(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp1 = reader.ReadUInt32();
                    obj.level = tmp1;
                    break;
                }
                case 2: {
                    if(obj == null) { obj = new global::App.Models.EquipmentLevelThreshold(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp2 = reader.ReadUInt32();
                    obj.experience = tmp2;
                    break;
                }
                default:
                    if(obj == null) { obj = new global::App.Models.EquipmentLevelThreshold(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) { obj = new global::App.Models.EquipmentLevelThreshold(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the nested equipmentGroup as field 1 when it is non-null, and acquiredAt as field 2
    /// only when it is nonzero.
    /// </summary>
    private static void Write(global::App.Models.EquipmentLibraryContent obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentLibraryContent))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentLibraryContent), obj.GetType());
        }
        var tmp1 = obj.equipmentGroup;
        if(tmp1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var tmp2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, writer);
            // Dispatches to the EquipmentGroupMaster overload above, which writes the group's own
            // fields inside this sub-item.
            Write(tmp1, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp2, writer);
        }
        var tmp3 = obj.acquiredAt;
        // acquiredAt 0 writes no bytes at all, while acquiredAt 1 writes a header byte and a value
        // byte.
        if(tmp3 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp3, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the nested group and acquiredAt. Unknown numbers go to extension data.
    /// </summary>
    private static global::App.Models.EquipmentLibraryContent Read(global::App.Models.EquipmentLibraryContent obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    if(obj == null) { obj = new global::App.Models.EquipmentLibraryContent(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // The existing group is passed in, so a repeated field 1 merges into it
                    // instead of replacing it.
                    var tmp1_ = obj.equipmentGroup;
                    var tmp2_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var tmp3_ = Read(tmp1_, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp2_, reader);
                    var tmp4_ = tmp3_;
                    if(tmp4_ != null) obj.equipmentGroup = tmp4_;
                    break;
                }
                case 2: {
                    if(obj == null) { obj = new global::App.Models.EquipmentLibraryContent(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    var tmp2 = reader.ReadUInt32();
                    obj.acquiredAt = tmp2;
                    break;
                }
                default:
                    if(obj == null) { obj = new global::App.Models.EquipmentLibraryContent(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) { obj = new global::App.Models.EquipmentLibraryContent(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes id as field 2, group as field 9 and randomEffect as field 10; numbers 1 and 3 to 8
    /// are not emitted here. id is always written, and the two nested members are written only when
    /// non-null.
    /// </summary>
    private static void Write(global::App.Models.EquipmentMaster obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::App.Models.EquipmentMaster))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EquipmentMaster), obj.GetType());
        }
        var tmp1 = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, writer);
        var tmp2 = obj.group;
        if(tmp2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
            var tmp3 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp2, writer);
            // Dispatches by the static type of group, so the nested fields land inside this
            // length-prefixed sub-item.
            Write(tmp2, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp3, writer);
        }
        var tmp4 = obj.randomEffect;
        if(tmp4 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
            var tmp5 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp4, writer);
            // randomEffect gets its own sub-item with its own token, closed before the extension
            // data is appended.
            Write(tmp4, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp5, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
