/*
 * Encodes and decodes several app model types in the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write and one static Read overload per type, picked
 * by the argument's static type. Each Write emits the type's fields in ascending field-number
 * order and ends with any extension data kept from an earlier read. Nested messages are framed
 * with StartSubItem/EndSubItem and handed to the overload for the nested type. Each Read loops
 * over field headers until none remain, creates the target lazily on the first field, merges
 * values into it and stores unrecognized fields as extension data. Enum members map to fixed
 * integers through explicit switches, so renumbering an enum in code does not change its wire
 * values.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Lookup from a type to an integer; none of the Write or Read methods below consult it.
    /// </summary>
    private static readonly Dictionary<System.Type, int> knownTypes;
    /// <summary>
    /// Writes isSuccess as field 1 and error as field 2; for isSuccess true and error null the
    /// output is just 0x08 (field 1, varint) then 0x01.
    /// </summary>
    static void Write(global::App.Models.AbandonGuildEntryResult obj, ProtoWriter ctx)
    {
        // Exact type check: a subclass instance is rejected by ThrowUnexpectedSubtype, because
        // this method writes only the fields declared on this type.
        if((object)obj.GetType() != (object)typeof(global::App.Models.AbandonGuildEntryResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AbandonGuildEntryResult), obj.GetType());
        var val1 = obj.isSuccess;
        // The flag is written even when false, so field 1 is always present in the output.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        ProtoWriter.WriteBoolean(val1, ctx);
        var val2 = obj.error;
        // A null error writes nothing for field 2, and the reader then leaves error as the target
        // object already holds it.
        if(val2 != null)
        {
            // An embedded message uses the length-delimited wire type, giving tag byte 0x12 for
            // field 2.
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            // StartSubItem reserves the length prefix and EndSubItem fills it in after the nested
            // Write returns, so the two calls must stay paired and receive the same token.
            SubItemToken token = ProtoWriter.StartSubItem(val2, ctx);
            Write(val2, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        // Extension data captured by Read is replayed after the known fields, so unknown fields
        // survive a read-then-write round trip.
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Returns obj filled from the stream; a non-null obj is merged into rather than replaced, and
    /// fields absent from the stream keep their current values.
    /// </summary>
    static global::App.Models.AbandonGuildEntryResult Read(global::App.Models.AbandonGuildEntryResult obj, ProtoReader ctx)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of input or at the end of the enclosing sub-item,
        // which ends the loop.
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // The object is created on demand and registered with NoteObject before any
                    // field value is stored into it.
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonGuildEntryResult(), ctx);
                    var val0 = ctx.ReadBoolean();
                    obj.isSuccess = val0;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonGuildEntryResult(), ctx);
                    var val2 = obj.error;
                    // StartSubItem limits the reader to the nested message's length, so the nested
                    // Read's loop stops at its end instead of consuming the outer fields.
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // The current error is passed in, so a second field 2 in the same stream
                    // merges into the first rather than replacing it.
                    var val1 = Read(val2, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val1 != null) obj.error = val1;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonGuildEntryResult(), ctx);
                    // Fields with any other number are kept in obj's extension data, which Write
                    // later re-emits.
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // For an empty message the loop never runs, so a new instance is created here and the
        // method does not return null.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonGuildEntryResult(), ctx);
        return obj;
    }
    /// <summary>
    /// Same layout as the guild-entry result: field 1 success flag, field 2 nested error, then
    /// extension data.
    /// </summary>
    static void Write(global::App.Models.AbandonScoutResult obj, ProtoWriter ctx)
    {
        // Only an object of exactly this type is accepted; anything derived from it throws before
        // a byte is written.
        if((object)obj.GetType() != (object)typeof(global::App.Models.AbandonScoutResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AbandonScoutResult), obj.GetType());
        var val1 = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        ProtoWriter.WriteBoolean(val1, ctx);
        var val2 = obj.error;
        // error is optional on the wire; only a non-null value produces field 2.
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            SubItemToken token = ProtoWriter.StartSubItem(val2, ctx);
            // Resolved at compile time to the Write overload for error's declared type.
            Write(val2, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Reads field 1 as the flag and field 2 as a nested error merged into the existing one;
    /// unknown fields go to extension data.
    /// </summary>
    static global::App.Models.AbandonScoutResult Read(global::App.Models.AbandonScoutResult obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonScoutResult(), ctx);
                    // A later field 1 in the same stream overwrites an earlier one, so the last
                    // value wins.
                    var val0 = ctx.ReadBoolean();
                    obj.isSuccess = val0;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonScoutResult(), ctx);
                    var val2 = obj.error;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // The nested Read runs inside the length limit set by StartSubItem and returns
                    // the error object to keep.
                    var val1 = Read(val2, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val1 != null) obj.error = val1;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonScoutResult(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Guarantees a non-null result even when the sub-message carried no fields.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AbandonScoutResult(), ctx);
        return obj;
    }
    /// <summary>
    /// Writes status (1), index (2), description (3) and reward (4) in that order; status Completed
    /// and index 5 with the rest null give 0x08 0x02 0x10 0x05.
    /// </summary>
    static void Write(global::App.Models.Achievement obj, ProtoWriter ctx)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.Achievement)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Achievement), obj.GetType());
        var val1 = obj.status;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        // Each member maps to a fixed wire integer: Locked 0, Unlocked 1, Completed 2.
        switch(val1)
        {
            case global::App.Models.Achievement.Status.Locked: ProtoWriter.WriteInt32(0, ctx); break;
            case global::App.Models.Achievement.Status.Unlocked: ProtoWriter.WriteInt32(1, ctx); break;
            case global::App.Models.Achievement.Status.Completed: ProtoWriter.WriteInt32(2, ctx); break;
            // Any other value, such as an integer cast to Status with no matching member, goes to
            // ThrowEnumException instead of being written.
            default: ProtoWriter.ThrowEnumException(ctx, val1); break;
        }
        var val2 = obj.index;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, ctx);
        // index is written even when 0; as a signed varint a negative value takes ten bytes.
        ProtoWriter.WriteInt32(val2, ctx);
        var val3 = obj.description;
        // A null description omits field 3, while an empty string still writes field 3 with length
        // 0.
        if(val3 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, ctx);
            ProtoWriter.WriteString(val3, ctx);
        }
        var val4 = obj.reward;
        if(val4 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, ctx);
            // reward is framed as a length-delimited sub-message with tag byte 0x22, like error in
            // the result types.
            SubItemToken token = ProtoWriter.StartSubItem(val4, ctx);
            Write(val4, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Decodes fields in whatever order the stream presents them, since the switch keys on the
    /// field number rather than position.
    /// </summary>
    static global::App.Models.Achievement Read(global::App.Models.Achievement obj, ProtoReader ctx)
    {
        // Declared outside the loop and reused by every field-1 occurrence; it starts at the
        // enum's default value.
        global::App.Models.Achievement.Status val1 = default;
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    int num1;
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Achievement(), ctx);
                    num1 = ctx.ReadInt32();
                    // Integers 0 to 2 map back to the members Write produced; for example 1 reads
                    // as Unlocked.
                    switch (num1)
                    {
                        case 0: val1 = global::App.Models.Achievement.Status.Locked; break;
                        case 1: val1 = global::App.Models.Achievement.Status.Unlocked; break;
                        case 2: val1 = global::App.Models.Achievement.Status.Completed; break;
                        // An unmapped integer such as 3 is passed to ThrowEnumException instead of
                        // being stored as an undefined Status.
                        default: ctx .ThrowEnumException (typeof (global::App.Models.Achievement.Status), num1); break;
                    }
                    obj.status = val1;
                    break;
                }
                case 2:
                {
                    var val0 = default(int);
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Achievement(), ctx);
                    // Read as a signed 32-bit varint, matching WriteInt32 in Write.
                    val0 = ctx.ReadInt32();
                    obj.index = val0;
                    break;
                }
                case 3:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Achievement(), ctx);
                    var val3 = ctx.ReadString();
                    // The string is stored only when ReadString returns non-null, so description
                    // otherwise keeps its prior value.
                    if(val3 != null) obj.description = val3;
                    break;
                }
                case 4:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Achievement(), ctx);
                    var val5 = obj.reward;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // The existing reward is passed in, so repeated field 4 entries merge into one
                    // reward object.
                    var val4 = Read(val5, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val4 != null) obj.reward = val4;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Achievement(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An Achievement with no fields on the wire still comes back as a new instance with
        // constructor defaults.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Achievement(), ctx);
        return obj;
    }
    /// <summary>
    /// Writes a bare Status as field 1 varint with the same 0/1/2 mapping used inside Achievement;
    /// Unlocked gives 0x08 0x01. No type check or extension data applies to an enum value.
    /// </summary>
    static void Write(global::App.Models.Achievement.Status obj, ProtoWriter ctx)
    {
        global::App.Models.Achievement.Status val1 = obj;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        switch(val1)
        {
            case global::App.Models.Achievement.Status.Locked: ProtoWriter.WriteInt32(0, ctx); break;
            case global::App.Models.Achievement.Status.Unlocked: ProtoWriter.WriteInt32(1, ctx); break;
            case global::App.Models.Achievement.Status.Completed: ProtoWriter.WriteInt32(2, ctx); break;
            default: ProtoWriter.ThrowEnumException(ctx, val1); break;
        }
    }
    /// <summary>
    /// Reads one int32 and maps it to a Status without a field-header loop, so the caller must
    /// already have consumed the header; the result depends only on the integer read.
    /// </summary>
    static global::App.Models.Achievement.Status Read(global::App.Models.Achievement.Status obj, ProtoReader ctx)
    {
        global::App.Models.Achievement.Status val1 = default;
        int num1; 
        num1 = ctx.ReadInt32();
        switch (num1)
        {
            case 0: val1 = global::App.Models.Achievement.Status.Locked; break;
            case 1: val1 = global::App.Models.Achievement.Status.Unlocked; break;
            case 2: val1 = global::App.Models.Achievement.Status.Completed; break;
            // Out-of-range integers are reported through ThrowEnumException rather than returning
            // the default.
            default: ctx .ThrowEnumException (typeof (global::App.Models.Achievement.Status), num1); break;
        }
        return val1;
    }
    /// <summary>
    /// Writes type as string field 1 and id as uint32 field 2; with type null and id 300 the output
    /// is 0x10 0xAC 0x02, with no field 1 at all.
    /// </summary>
    static void Write(global::App.Models.AdmissionCondition obj, ProtoWriter ctx)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.AdmissionCondition)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AdmissionCondition), obj.GetType());
        var val1 = obj.type;
        if(val1 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, ctx);
            ProtoWriter.WriteString(val1, ctx);
        }
        var val2 = obj.id;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, ctx);
        // Unsigned varint: values up to 127 take one byte, and 300 takes two.
        ProtoWriter.WriteUInt32(val2, ctx);
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    static global::App.Models.AdmissionCondition Read(global::App.Models.AdmissionCondition obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionCondition(), ctx);
                    var val1 = ctx.ReadString();
                    // A missing or null type leaves the field as the object already had it.
                    if(val1 != null) obj.type = val1;
                    break;
                }
                case 2:
                {
                    var val0 = default(uint);
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionCondition(), ctx);
                    // Each field 2 overwrites id, so only the last occurrence counts.
                    val0 = ctx.ReadUInt32();
                    obj.id = val0;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionCondition(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A condition with no fields still yields a fresh object rather than null.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionCondition(), ctx);
        return obj;
    }
    /// <summary>
    /// Writes type (1), count (2) and nested item (3); count is written even when 0, while type and
    /// item are skipped when null.
    /// </summary>
    static void Write(global::App.Models.AdmissionConsume obj, ProtoWriter ctx)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.AdmissionConsume)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AdmissionConsume), obj.GetType());
        var val1 = obj.type;
        if(val1 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, ctx);
            ProtoWriter.WriteString(val1, ctx);
        }
        var val2 = obj.count;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, ctx);
        ProtoWriter.WriteUInt32(val2, ctx);
        var val3 = obj.item;
        if(val3 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, ctx);
            SubItemToken token = ProtoWriter.StartSubItem(val3, ctx);
            // Delegates to the Write overload for item's type inside a length-delimited frame with
            // tag byte 0x1A.
            Write(val3, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Merges type, count and item into obj; item is read as a nested message bounded by its length
    /// prefix.
    /// </summary>
    static global::App.Models.AdmissionConsume Read(global::App.Models.AdmissionConsume obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionConsume(), ctx);
                    var val3 = ctx.ReadString();
                    if(val3 != null) obj.type = val3;
                    break;
                }
                case 2:
                {
                    var val0 = default(uint);
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionConsume(), ctx);
                    val0 = ctx.ReadUInt32();
                    obj.count = val0;
                    break;
                }
                case 3:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionConsume(), ctx);
                    var val5 = obj.item;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // Passing the current item lets repeated field 3 entries accumulate into one
                    // object; a non-null result replaces item.
                    var val4 = Read(val5, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val4 != null) obj.item = val4;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionConsume(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Returns a new AdmissionConsume when the stream held no fields.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AdmissionConsume(), ctx);
        return obj;
    }
    /// <summary>
    /// Writes advertisingID (1), image (2), showCaseID (3) and tabID (4); the three uint fields
    /// always appear, image only when non-null.
    /// </summary>
    static void Write(global::App.Models.Advertising obj, ProtoWriter ctx)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.Advertising)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Advertising), obj.GetType());
        var val1 = obj.advertisingID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        ProtoWriter.WriteUInt32(val1, ctx);
        var val2 = obj.image;
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            ProtoWriter.WriteString(val2, ctx);
        }
        var val3 = obj.showCaseID;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, ctx);
        // Field 3 header byte is 0x18; showCaseID 0 still writes 0x18 0x00.
        ProtoWriter.WriteUInt32(val3, ctx);
        var val4 = obj.tabID;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, ctx);
        // Field 4 header byte is 0x20, followed by tabID as an unsigned varint.
        ProtoWriter.WriteUInt32(val4, ctx);
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// A stream holding only field 4 still yields an Advertising whose other fields keep the values
    /// a new instance has.
    /// </summary>
    static global::App.Models.Advertising Read(global::App.Models.Advertising obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    var val3 = default(uint);
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Advertising(), ctx);
                    val3 = ctx.ReadUInt32();
                    obj.advertisingID = val3;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Advertising(), ctx);
                    var val5 = ctx.ReadString();
                    // A null image from the reader is not assigned, leaving the existing value.
                    if(val5 != null) obj.image = val5;
                    break;
                }
                case 3:
                {
                    var val4 = default(uint);
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Advertising(), ctx);
                    val4 = ctx.ReadUInt32();
                    obj.showCaseID = val4;
                    break;
                }
                case 4:
                {
                    var val2 = default(uint);
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Advertising(), ctx);
                    val2 = ctx.ReadUInt32();
                    obj.tabID = val2;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Advertising(), ctx);
                    // Unknown field numbers are kept in extension data rather than skipped.
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Advertising(), ctx);
        return obj;
    }
    /// <summary>
    /// Field 1 is the success flag and field 2 the nested error; isSuccess false with no error
    /// writes just 0x08 0x00.
    /// </summary>
    static void Write(global::App.Models.AllAbandonGuildEntryResult obj, ProtoWriter ctx)
    {
        // Rejects subclasses so no subclass-only state is dropped without notice.
        if((object)obj.GetType() != (object)typeof(global::App.Models.AllAbandonGuildEntryResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AllAbandonGuildEntryResult), obj.GetType());
        var val1 = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        ProtoWriter.WriteBoolean(val1, ctx);
        var val2 = obj.error;
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            SubItemToken token = ProtoWriter.StartSubItem(val2, ctx);
            Write(val2, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        // Appended last so fields this type does not know still reach the output.
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Merges into a supplied instance or creates one on the first field seen; an empty message
    /// still returns a new instance.
    /// </summary>
    static global::App.Models.AllAbandonGuildEntryResult Read(global::App.Models.AllAbandonGuildEntryResult obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonGuildEntryResult(), ctx);
                    var val0 = ctx.ReadBoolean();
                    obj.isSuccess = val0;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonGuildEntryResult(), ctx);
                    var val2 = obj.error;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // Bounded by the sub-item length, so the nested loop ends where the error
                    // message ends.
                    var val1 = Read(val2, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val1 != null) obj.error = val1;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonGuildEntryResult(), ctx);
                    // Unrecognized fields go to extension data, so a later Write re-emits them.
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonGuildEntryResult(), ctx);
        return obj;
    }
    /// <summary>
    /// Same success-flag and error layout; isSuccess true with an error writes 0x08 0x01, then
    /// 0x12, the error's length and its bytes.
    /// </summary>
    static void Write(global::App.Models.AllAbandonScoutResult obj, ProtoWriter ctx)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.AllAbandonScoutResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AllAbandonScoutResult), obj.GetType());
        var val1 = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        ProtoWriter.WriteBoolean(val1, ctx);
        var val2 = obj.error;
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            // The length prefix is known only after the nested Write, which is why the write is
            // wrapped in a token pair.
            SubItemToken token = ProtoWriter.StartSubItem(val2, ctx);
            Write(val2, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Reads fields 1 and 2 in any order and repeatedly; the last flag wins and errors merge.
    /// </summary>
    static global::App.Models.AllAbandonScoutResult Read(global::App.Models.AllAbandonScoutResult obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonScoutResult(), ctx);
                    var val0 = ctx.ReadBoolean();
                    obj.isSuccess = val0;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonScoutResult(), ctx);
                    var val2 = obj.error;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // The existing error, possibly null, is passed so the nested Read can fill it
                    // or create a new one.
                    var val1 = Read(val2, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val1 != null) obj.error = val1;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonScoutResult(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Ensures a non-null result for an empty message.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllAbandonScoutResult(), ctx);
        return obj;
    }
    /// <summary>
    /// Writes the success flag as field 1, then the error as field 2 when present, then extension
    /// data.
    /// </summary>
    static void Write(global::App.Models.AllRefusedScoutResult obj, ProtoWriter ctx)
    {
        if((object)obj.GetType() != (object)typeof(global::App.Models.AllRefusedScoutResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AllRefusedScoutResult), obj.GetType());
        var val1 = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        // Always written, so the output contains field 1 whether the flag is true or false.
        ProtoWriter.WriteBoolean(val1, ctx);
        var val2 = obj.error;
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            SubItemToken token = ProtoWriter.StartSubItem(val2, ctx);
            Write(val2, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Merges into obj, which is created on the first field if the caller passed null.
    /// </summary>
    static global::App.Models.AllRefusedScoutResult Read(global::App.Models.AllRefusedScoutResult obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefusedScoutResult(), ctx);
                    var val0 = ctx.ReadBoolean();
                    obj.isSuccess = val0;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefusedScoutResult(), ctx);
                    var val2 = obj.error;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    var val1 = Read(val2, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    // Only a non-null nested result replaces error.
                    if(val1 != null) obj.error = val1;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefusedScoutResult(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Creates the result when no field was read, so callers never receive null.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefusedScoutResult(), ctx);
        return obj;
    }
    /// <summary>
    /// Writes the success flag (field 1) and optional nested error (field 2), then extension data.
    /// </summary>
    static void Write(global::App.Models.AllRefuseGuildEntryResult obj, ProtoWriter ctx)
    {
        // The exact-type check runs before any byte is written, so a rejected object leaves
        // nothing partial in the stream.
        if((object)obj.GetType() != (object)typeof(global::App.Models.AllRefuseGuildEntryResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.AllRefuseGuildEntryResult), obj.GetType());
        var val1 = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, ctx);
        ProtoWriter.WriteBoolean(val1, ctx);
        var val2 = obj.error;
        if(val2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, ctx);
            SubItemToken token = ProtoWriter.StartSubItem(val2, ctx);
            Write(val2, ctx);
            ProtoWriter.EndSubItem(token, ctx);
        }
        ProtoWriter.AppendExtensionData(obj, ctx);
    }
    /// <summary>
    /// Reads the flag and nested error, creating the result on demand and keeping unknown fields in
    /// extension data.
    /// </summary>
    static global::App.Models.AllRefuseGuildEntryResult Read(global::App.Models.AllRefuseGuildEntryResult obj, ProtoReader ctx)
    {
        int num;
        while((num = ctx.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefuseGuildEntryResult(), ctx);
                    var val0 = ctx.ReadBoolean();
                    obj.isSuccess = val0;
                    break;
                }
                case 2:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefuseGuildEntryResult(), ctx);
                    var val2 = obj.error;
                    SubItemToken token = ProtoReader.StartSubItem(ctx);
                    // Reads the nested error within the length limit StartSubItem set, merging
                    // into the current value.
                    var val1 = Read(val2, ctx);
                    ProtoReader.EndSubItem(token, ctx);
                    if(val1 != null) obj.error = val1;
                    break;
                }
                default:
                {
                    if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefuseGuildEntryResult(), ctx);
                    ctx.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // With no fields in the message a new instance is created here before returning.
        if((object)obj == null) ProtoReader.NoteObject(obj = new global::App.Models.AllRefuseGuildEntryResult(), ctx);
        return obj;
    }
}
#endregion
