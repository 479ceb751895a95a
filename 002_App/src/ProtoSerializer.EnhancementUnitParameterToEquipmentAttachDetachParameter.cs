// The Read and Write methods of the models from EnhancementUnitParameter to EquipmentAttachDetachParameter, which the
// key switches call and no other piece holds (EnhancementUnitParameter's Write is in
// ProtoSerializer.EndBattleResultToEnhancementUnitParameter.cs).
using System.Collections.Generic;
using App.Models;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Fills obj from the current message, or builds a new one when obj is null. The instance is
    /// created on the first field header, or after the loop if the message had no fields, so the
    /// caller always gets a non-null result.
    /// </summary>
    private static EnhancementUnitParameter Read(EnhancementUnitParameter obj, ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        // Each positive value is the field number of the next value.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EnhancementUnitParameter(), source);
            switch (field)
            {
                case 1:
                    // Each field-1 header appends one id in wire order, so three headers carrying
                    // 4, 7 and 9 add 4, 7, 9. The list is not cleared first, so reading into an
                    // already filled object appends to it.
                    obj.materialUserUnitIds.Add(source.ReadInt32());
                    break;
                default:
                    // Field numbers with no case are stored in the object's extension data instead
                    // of being dropped, so a later Write repeats them.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EnhancementUnitParameter(), source);
        return obj;
    }

    /// <summary>
    /// Writes the fields in ascending number order. A null string or sub-message is skipped
    /// entirely, leaving no header for it on the wire.
    /// </summary>
    private static void Write(EnhancementUnitResult obj, ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance throws here, since its extra members
        // would not be written.
        if (obj.GetType() != typeof(EnhancementUnitResult)) ThrowUnexpectedSubtype(typeof(EnhancementUnitResult), obj.GetType());
        if (obj.unit != null)
        {
            // Nested messages use the length-delimited wire type. StartSubItem reserves the length
            // prefix and EndSubItem fills it in after the inner Write finishes, so these two calls
            // must always pair up around that Write.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.unit, dest);
            Write(obj.unit, dest);
            ProtoWriter.EndSubItem(token1, dest);
        }
        if (obj.result != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            // result, exp and subCurrency are all sent as length-delimited strings, and each is
            // left out when null.
            ProtoWriter.WriteString(obj.result, dest);
        }
        if (obj.exp != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(obj.exp, dest);
        }
        if (obj.subCurrency != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(obj.subCurrency, dest);
        }
        // Any unknown fields kept from an earlier read go out last, after every known field.
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EnhancementUnitResult Read(EnhancementUnitResult obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EnhancementUnitResult(), source);
            switch (field)
            {
                case 1:
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    // Passing the current obj.unit merges a repeated field 1 into the same
                    // instance rather than replacing it. StartSubItem limits the reader to the
                    // sub-message's length, and EndSubItem moves past it.
                    obj.unit = Read(obj.unit, source);
                    ProtoReader.EndSubItem(token1, source);
                    break;
                case 2:
                    obj.result = source.ReadString();
                    break;
                case 3:
                    obj.exp = source.ReadString();
                    break;
                case 4:
                    obj.subCurrency = source.ReadString();
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EnhancementUnitResult(), source);
        return obj;
    }

    private static void Write(EntryGameUser obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EntryGameUser)) ThrowUnexpectedSubtype(typeof(EntryGameUser), obj.GetType());
        // ID is written even when it is 0, unlike gameUser, which is skipped when null. A negative
        // ID takes ten bytes as a plain varint.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.ID, dest);
        if (obj.gameUser != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token2 = ProtoWriter.StartSubItem(obj.gameUser, dest);
            Write(obj.gameUser, dest);
            ProtoWriter.EndSubItem(token2, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EntryGameUser Read(EntryGameUser obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EntryGameUser(), source);
            switch (field)
            {
                case 1:
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    // Reads into the existing gameUser, so a second field-2 entry merges into it
                    // instead of creating a new object.
                    obj.gameUser = Read(obj.gameUser, source);
                    ProtoReader.EndSubItem(token2, source);
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EntryGameUser(), source);
        return obj;
    }

    private static void Write(EntryGameUserList obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EntryGameUserList)) ThrowUnexpectedSubtype(typeof(EntryGameUserList), obj.GetType());
        // Each list element becomes its own field-1 entry with its own length prefix. An empty
        // list writes nothing before the extension data.
        foreach (EntryGameUser item in obj.entryGameUser)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(item, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EntryGameUserList Read(EntryGameUserList obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EntryGameUserList(), source);
            switch (field)
            {
                case 1:
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    // The typed null picks the EntryGameUser overload and forces a fresh element
                    // for each entry. Two field-1 entries therefore give two list items instead of
                    // merging into one.
                    obj.entryGameUser.Add(Read((EntryGameUser)null, source));
                    ProtoReader.EndSubItem(token1, source);
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EntryGameUserList(), source);
        return obj;
    }

    private static void Write(EntryGuild obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EntryGuild)) ThrowUnexpectedSubtype(typeof(EntryGuild), obj.GetType());
        // Follows the same layout as EntryGameUser: an int ID that is always written, then
        // listableGuild as a length-delimited field 2 when it is not null.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.ID, dest);
        if (obj.listableGuild != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token2 = ProtoWriter.StartSubItem(obj.listableGuild, dest);
            Write(obj.listableGuild, dest);
            ProtoWriter.EndSubItem(token2, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EntryGuild Read(EntryGuild obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EntryGuild(), source);
            switch (field)
            {
                case 1:
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    obj.listableGuild = Read(obj.listableGuild, source);
                    ProtoReader.EndSubItem(token2, source);
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EntryGuild(), source);
        return obj;
    }

    private static void Write(EntryGuildList obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EntryGuildList)) ThrowUnexpectedSubtype(typeof(EntryGuildList), obj.GetType());
        // Each guild is framed as its own field-1 sub-message, in list order.
        foreach (EntryGuild item in obj.entryGuild)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(item, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EntryGuildList Read(EntryGuildList obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EntryGuildList(), source);
            switch (field)
            {
                case 1:
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    // A new EntryGuild is read for every field-1 entry, so the list keeps
                    // duplicates and wire order.
                    obj.entryGuild.Add(Read((EntryGuild)null, source));
                    ProtoReader.EndSubItem(token1, source);
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EntryGuildList(), source);
        return obj;
    }

    private static void Write(EpisodeReward obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EpisodeReward)) ThrowUnexpectedSubtype(typeof(EpisodeReward), obj.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // id is always written, but count below is left out when it is 0. The reader then leaves
        // count at its default of 0, so both forms read back the same.
        ProtoWriter.WriteUInt32(obj.id, dest);
        if (obj.item != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token2 = ProtoWriter.StartSubItem(obj.item, dest);
            Write(obj.item, dest);
            ProtoWriter.EndSubItem(token2, dest);
        }
        if (obj.count != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(obj.count, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EpisodeReward Read(EpisodeReward obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EpisodeReward(), source);
            switch (field)
            {
                case 1:
                    obj.id = source.ReadUInt32();
                    break;
                case 2:
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    // A repeated field 2 merges into the existing item rather than replacing it.
                    obj.item = Read(obj.item, source);
                    ProtoReader.EndSubItem(token2, source);
                    break;
                case 3:
                    obj.count = source.ReadUInt32();
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EpisodeReward(), source);
        return obj;
    }

    private static void Write(EquipLockParameter obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EquipLockParameter)) ThrowUnexpectedSubtype(typeof(EquipLockParameter), obj.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // isLocked is written even when false, so the encoded message always contains field 1 as
        // the varint 0 or 1.
        ProtoWriter.WriteBoolean(obj.isLocked, dest);
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EquipLockParameter Read(EquipLockParameter obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EquipLockParameter(), source);
            switch (field)
            {
                case 1:
                    obj.isLocked = source.ReadBoolean();
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EquipLockParameter(), source);
        return obj;
    }

    private static void Write(Equipment obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Equipment)) ThrowUnexpectedSubtype(typeof(Equipment), obj.GetType());
        // equipperId is omitted when it is 0, which reads back as 0 anyway. id, isLocked, isNew
        // and acquisitionAt are written every time.
        if (obj.equipperId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(obj.equipperId, dest);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.id, dest);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(obj.isLocked, dest);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(obj.isNew, dest);
        // Fields 5 to 9 are nested messages, each framed by its own sub-item token and each
        // skipped when null.
        if (obj.master != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token5 = ProtoWriter.StartSubItem(obj.master, dest);
            Write(obj.master, dest);
            ProtoWriter.EndSubItem(token5, dest);
        }
        if (obj.main != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            SubItemToken token6 = ProtoWriter.StartSubItem(obj.main, dest);
            Write(obj.main, dest);
            ProtoWriter.EndSubItem(token6, dest);
        }
        if (obj.sub != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token7 = ProtoWriter.StartSubItem(obj.sub, dest);
            Write(obj.sub, dest);
            ProtoWriter.EndSubItem(token7, dest);
        }
        if (obj.random != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            SubItemToken token8 = ProtoWriter.StartSubItem(obj.random, dest);
            Write(obj.random, dest);
            ProtoWriter.EndSubItem(token8, dest);
        }
        if (obj.level != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            SubItemToken token9 = ProtoWriter.StartSubItem(obj.level, dest);
            Write(obj.level, dest);
            ProtoWriter.EndSubItem(token9, dest);
        }
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
        // acquisitionAt is written as an unsigned varint. ReadUInt32 in the matching Read must
        // stay its pair so values read back unchanged.
        ProtoWriter.WriteUInt32(obj.acquisitionAt, dest);
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static Equipment Read(Equipment obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new Equipment(), source);
            switch (field)
            {
                case 1:
                    // Cases 1 to 4 read plain varints straight into the properties. Each later
                    // occurrence of a number overwrites the earlier one.
                    obj.equipperId = source.ReadInt32();
                    break;
                case 2:
                    obj.id = source.ReadInt32();
                    break;
                case 3:
                    obj.isLocked = source.ReadBoolean();
                    break;
                case 4:
                    obj.isNew = source.ReadBoolean();
                    break;
                case 5:
                    SubItemToken token5 = ProtoReader.StartSubItem(source);
                    // Reading into the existing obj.master merges a repeated field 5 into it.
                    // Fields 6 to 9 below behave the same way.
                    obj.master = Read(obj.master, source);
                    ProtoReader.EndSubItem(token5, source);
                    break;
                case 6:
                    SubItemToken token6 = ProtoReader.StartSubItem(source);
                    obj.main = Read(obj.main, source);
                    ProtoReader.EndSubItem(token6, source);
                    break;
                case 7:
                    SubItemToken token7 = ProtoReader.StartSubItem(source);
                    obj.sub = Read(obj.sub, source);
                    ProtoReader.EndSubItem(token7, source);
                    break;
                case 8:
                    SubItemToken token8 = ProtoReader.StartSubItem(source);
                    obj.random = Read(obj.random, source);
                    ProtoReader.EndSubItem(token8, source);
                    break;
                case 9:
                    SubItemToken token9 = ProtoReader.StartSubItem(source);
                    obj.level = Read(obj.level, source);
                    ProtoReader.EndSubItem(token9, source);
                    break;
                case 10:
                    // Field 10 is the only scalar after the nested fields.
                    obj.acquisitionAt = source.ReadUInt32();
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new Equipment(), source);
        return obj;
    }

    private static void Write(EquipmentAttachDetachParameter obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(EquipmentAttachDetachParameter)) ThrowUnexpectedSubtype(typeof(EquipmentAttachDetachParameter), obj.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // equipmentId is always written as field 1, even when it is 0, so the message is never
        // empty.
        ProtoWriter.WriteInt32(obj.equipmentId, dest);
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static EquipmentAttachDetachParameter Read(EquipmentAttachDetachParameter obj, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (obj == null) ProtoReader.NoteObject(obj = new EquipmentAttachDetachParameter(), source);
            switch (field)
            {
                case 1:
                    // An unexpected repeat of field 1 overwrites the earlier value, so the last
                    // one read wins.
                    obj.equipmentId = source.ReadInt32();
                    break;
                default:
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new EquipmentAttachDetachParameter(), source);
        return obj;
    }
}
