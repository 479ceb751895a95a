/*
 * Hand-written protobuf-net reader and writer pairs for battle-end, match-end, enemy and
 * enhancement models, dispatched by overload on the model type. Each Read loops over field headers
 * and creates its target on the first field. It registers the target with the reader through
 * NoteObject, then sends known field numbers to typed reads and keeps unknown ones as extension
 * data. Nested messages sit between StartSubItem and EndSubItem and go to sibling overloads, which
 * merge into any existing instance. Each message Write rejects subclasses, skips null references
 * and appends extension data last. Enums map explicitly to wire numbers, and any unmapped value
 * throws.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Reads headers until ReadFieldHeader returns 0, which marks the end of the current message or
    /// stream. A non-null obj is filled in place, so fields already set stay unless the stream
    /// overrides them. The known field numbers are 1 to 7, 10 to 15 and 21. Any other number, such
    /// as 8, 9 or 16, falls to the default branch.
    /// </summary>
    private static global::App.Models.EndBattleResult Read(global::App.Models.EndBattleResult obj, ProtoReader reader) {
    // Declared outside the loop so both decoding branches of field 21 share it. Each decoded
    // number overwrites it before the Add. An unmapped number throws in the default arm, so a
    // value left from an earlier element is never added.
    global::App.Models.EndBattleResult.NoticeType notice = default(global::App.Models.EndBattleResult.NoticeType);
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken token;
            global::App.Models.GameUser val;
            switch (num) {
                case 1:
                    // Every case repeats this guard because any field may arrive first. Noting the
                    // instance with the reader before its fields are read lets the reader track
                    // the object from the moment it exists.
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    // Passing the current obj.before lets the GameUser reader merge into an
                    // existing instance instead of replacing it. The token limits that reader to
                    // the nested message's bytes.
                    val = ProtoSerializer.Read(obj.before, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.GameUser before = val;
                    // A null result leaves the existing value alone instead of clearing it.
                    if (before != null) obj.before = before;
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    val = ProtoSerializer.Read(obj.after, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.GameUser after = val;
                    if (after != null) obj.after = after;
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    List<global::App.Models.Achievement> list0 = obj.achievements;
                    if (list0 == null) list0 = new List<global::App.Models.Achievement>();
                    int field0 = reader.FieldNumber;
                    // Each element of a repeated message field carries its own header, and the
                    // first header has already been consumed by the outer loop. TryReadFieldHeader
                    // takes the next header only if it has the same number, so three consecutive
                    // field-3 entries are read in one pass. A different number ends the loop and
                    // is left for the outer switch.
                    do {
                        List<global::App.Models.Achievement> listaddtarget = list0;
                        token = ProtoReader.StartSubItem(reader);
                        // Passing null makes each element a fresh Achievement, so list entries
                        // never merge into one another.
                        global::App.Models.Achievement item = ProtoSerializer.Read((global::App.Models.Achievement)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        listaddtarget.Add(item);
                    } while (reader.TryReadFieldHeader(field0));
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    // completeReward is merged into any Reward already on obj, following the same
                    // pattern as fields 1 and 2.
                    global::App.Models.Reward val0 = ProtoSerializer.Read(obj.completeReward, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.Reward reward = val0;
                    if (reward != null) obj.completeReward = reward;
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    // Booleans arrive as varints. The three flags in fields 5 to 7 are plain
                    // overwrites, so the last occurrence in the stream wins.
                    bool b0 = reader.ReadBoolean();
                    obj.overHavingChara = b0;
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    bool b1 = reader.ReadBoolean();
                    obj.overHavingEquip = b1;
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    bool b2 = reader.ReadBoolean();
                    obj.overHavingItem = b2;
                    break;
                // Field numbers 8 and 9 have no case here; if present, the default branch keeps
                // them as extension data.
                case 10:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    bool b3 = reader.ReadBoolean();
                    obj.showNextEpisode = b3;
                    break;
                case 11:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    // Read as an unsigned varint, so any value up to uint.MaxValue is accepted
                    // unchanged.
                    uint u0 = reader.ReadUInt32();
                    obj.nextStoryQuestID = u0;
                    break;
                case 12:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    List<global::App.Models.ListableUnitDrop> list1 = obj.droppedCharacters;
                    if (list1 == null) list1 = new List<global::App.Models.ListableUnitDrop>();
                    int field1 = reader.FieldNumber;
                    // Same run-of-headers loop as field 3, here reading ListableUnitDrop messages,
                    // each into a new instance.
                    do {
                        List<global::App.Models.ListableUnitDrop> listaddtarget = list1;
                        token = ProtoReader.StartSubItem(reader);
                        global::App.Models.ListableUnitDrop item = ProtoSerializer.Read((global::App.Models.ListableUnitDrop)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        listaddtarget.Add(item);
                    } while (reader.TryReadFieldHeader(field1));
                    break;
                case 13:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    List<global::App.Models.EquipmentDrop> list2 = obj.droppedEquipments;
                    if (list2 == null) list2 = new List<global::App.Models.EquipmentDrop>();
                    int field2 = reader.FieldNumber;
                    // Same loop again for EquipmentDrop entries; it stops at the first header
                    // whose number is not 13.
                    do {
                        List<global::App.Models.EquipmentDrop> listaddtarget = list2;
                        token = ProtoReader.StartSubItem(reader);
                        global::App.Models.EquipmentDrop item = ProtoSerializer.Read((global::App.Models.EquipmentDrop)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        listaddtarget.Add(item);
                    } while (reader.TryReadFieldHeader(field2));
                    break;
                case 14:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    List<global::App.Models.ListableItemDrop> list3 = obj.droppedItems;
                    if (list3 == null) list3 = new List<global::App.Models.ListableItemDrop>();
                    int field3 = reader.FieldNumber;
                    // Same loop for ListableItemDrop entries under field 14.
                    do {
                        List<global::App.Models.ListableItemDrop> listaddtarget = list3;
                        token = ProtoReader.StartSubItem(reader);
                        global::App.Models.ListableItemDrop item = ProtoSerializer.Read((global::App.Models.ListableItemDrop)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        listaddtarget.Add(item);
                    } while (reader.TryReadFieldHeader(field3));
                    break;
                case 15:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    uint u1 = reader.ReadUInt32();
                    obj.droppedGold = u1;
                    break;
                case 21:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    List<global::App.Models.EndBattleResult.NoticeType> list4 = obj.notices;
                    if (list4 == null) list4 = new List<global::App.Models.EndBattleResult.NoticeType>();
                    // Field 21 is accepted in both encodings of a repeated enum. In the unpacked
                    // form every value has its own varint header. In the packed form the wire type
                    // is String (length-delimited), and one header precedes a block of varints.
                    if (reader.WireType != WireType.String) {
                        int field4 = reader.FieldNumber;
                        do {
                            List<global::App.Models.EndBattleResult.NoticeType> listaddtarget = list4;
                            // Wire numbers map to members explicitly: 1 is NEW_UNIT, 2
                            // NEW_EQUIPMENT, 3 NEW_ITEM and 99 OTHER. Any other number, for
                            // example 0 or 4, throws, so one unknown notice fails the whole read.
                            int enumpreservedvalue0 = reader.ReadInt32();
                            switch (enumpreservedvalue0) {
                                case 1: {notice = global::App.Models.EndBattleResult.NoticeType.NEW_UNIT; break;}
                                case 2: {notice = global::App.Models.EndBattleResult.NoticeType.NEW_EQUIPMENT; break;}
                                case 3: {notice = global::App.Models.EndBattleResult.NoticeType.NEW_ITEM; break;}
                                case 99: {notice = global::App.Models.EndBattleResult.NoticeType.OTHER; break;}
                                default: {reader.ThrowEnumException(typeof(global::App.Models.EndBattleResult.NoticeType), enumpreservedvalue0); break;}
                            }
                            listaddtarget.Add(notice);
                        } while (reader.TryReadFieldHeader(field4));
                    }
                    else {
                        // In the packed branch the token bounds the block, and HasSubValue returns
                        // true while varints remain inside it. A block holding the bytes 1 and 99
                        // therefore yields NEW_UNIT and then OTHER.
                        var tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            List<global::App.Models.EndBattleResult.NoticeType> listaddtarget = list4;
                            int enumpreservedvalue0 = reader.ReadInt32();
                            switch (enumpreservedvalue0) {
                                case 1: {notice = global::App.Models.EndBattleResult.NoticeType.NEW_UNIT; break;}
                                case 2: {notice = global::App.Models.EndBattleResult.NoticeType.NEW_EQUIPMENT; break;}
                                case 3: {notice = global::App.Models.EndBattleResult.NoticeType.NEW_ITEM; break;}
                                case 99: {notice = global::App.Models.EndBattleResult.NoticeType.OTHER; break;}
                                default: {reader.ThrowEnumException(typeof(global::App.Models.EndBattleResult.NoticeType), enumpreservedvalue0); break;}
                            }
                            listaddtarget.Add(notice);
                        }
                        // Closing the token hands the reader back to the enclosing message's
                        // bounds, so the outer loop resumes after the block.
                        ProtoReader.EndSubItem(tok, reader);
                    }
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
                    // Unknown fields are stored on obj instead of being dropped, so a Write that
                    // calls ProtoWriter.AppendExtensionData can emit them again.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // If the stream held no fields and no obj was passed, no case ran and obj is still null. A
        // new noted instance is returned instead, so this method never returns null.
        if (obj != null) return obj;
        ProtoReader.NoteObject(obj = new global::App.Models.EndBattleResult(), reader);
        return obj;
    }
    /// <summary>
    /// Writes one NoticeType as a field-1 varint, the layout used when the enum is serialized on
    /// its own. The header is written before the switch, so an unmapped value throws after the
    /// header is already on the writer.
    /// </summary>
    private static void Write(global::App.Models.EndBattleResult.NoticeType obj, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (obj) {
            case global::App.Models.EndBattleResult.NoticeType.NEW_UNIT: {ProtoWriter.WriteInt32(1, writer); break;}
            case global::App.Models.EndBattleResult.NoticeType.NEW_EQUIPMENT: {ProtoWriter.WriteInt32(2, writer); break;}
            case global::App.Models.EndBattleResult.NoticeType.NEW_ITEM: {ProtoWriter.WriteInt32(3, writer); break;}
            case global::App.Models.EndBattleResult.NoticeType.OTHER: {ProtoWriter.WriteInt32(99, writer); break;}
            default:
            ProtoWriter.ThrowEnumException(writer, obj);
            break;
        }
    }
    /// <summary>
    /// The obj argument only selects this overload and is never read. The result comes solely from
    /// the next varint, decoded with the same 1, 2, 3 and 99 table that Write uses.
    /// </summary>
    private static global::App.Models.EndBattleResult.NoticeType Read(global::App.Models.EndBattleResult.NoticeType obj, ProtoReader reader) {
    global::App.Models.EndBattleResult.NoticeType val = default(global::App.Models.EndBattleResult.NoticeType);
        int num = reader.ReadInt32();
        switch (num) {
            case 1: {val = global::App.Models.EndBattleResult.NoticeType.NEW_UNIT; break;}
            case 2: {val = global::App.Models.EndBattleResult.NoticeType.NEW_EQUIPMENT; break;}
            case 3: {val = global::App.Models.EndBattleResult.NoticeType.NEW_ITEM; break;}
            case 99: {val = global::App.Models.EndBattleResult.NoticeType.OTHER; break;}
            default: {reader.ThrowEnumException(typeof(global::App.Models.EndBattleResult.NoticeType), num); break;}
        }
        return val;
    }
    private static void Write(global::App.Models.EndMatchResult obj, ProtoWriter writer) {
        // Exact-type check: an instance of a subclass throws here instead of being written with
        // only the base fields.
        if (obj.GetType() != typeof(global::App.Models.EndMatchResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EndMatchResult), obj.GetType());
        global::App.Models.ArenaRank val1 = obj.before;
        // A null sub-message writes no field at all. On reading, the matching case then never
        // runs, and the target keeps whatever it already held.
        if (val1 != null) {ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The token pair brackets the nested ArenaRank so that its length prefix covers
            // exactly what the nested Write emits. StartSubItem and EndSubItem must stay paired
            // around that call.
            SubItemToken token = ProtoWriter.StartSubItem(val1, writer);
            ProtoSerializer.Write(val1, writer);
            ProtoWriter.EndSubItem(token, writer);}
        global::App.Models.ArenaRank val0 = obj.after;
        if (val0 != null) {ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(val0, writer);
            ProtoSerializer.Write(val0, writer);
            ProtoWriter.EndSubItem(token, writer);}
        // Scalars are written unconditionally, even when zero, unlike the reference fields above.
        // A pp of 0 still costs one header byte and one value byte.
        uint u0 = obj.pp;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(u0, writer);
        uint u1 = obj.winningStreakNumber;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(u1, writer);
        global::App.Models.ArenaStatus.GameStatus val2 = obj.gameStatus;
        if (val2 != null) {ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(val2, writer);
            ProtoSerializer.Write(val2, writer);
            ProtoWriter.EndSubItem(token, writer);}
        // isSuccess is also always written, so a false value is sent explicitly rather than left
        // out.
        bool b0 = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(b0, writer);
        global::App.Models.Error val3 = obj.error;
        if (val3 != null) {ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(val3, writer);
            ProtoSerializer.Write(val3, writer);
            ProtoWriter.EndSubItem(token, writer);}
        // Extension data collected by Read is written after all known fields, so unknown fields
        // survive a read-then-write round trip.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field for field, this mirrors Write: 1 and 2 are ArenaRank, 3 pp, 4 winningStreakNumber, 5
    /// GameStatus, 6 isSuccess and 7 Error. The same lazy-creation, merge and extension-data rules
    /// apply.
    /// </summary>
    private static global::App.Models.EndMatchResult Read(global::App.Models.EndMatchResult obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken token;
            global::App.Models.ArenaRank val;
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    // As with EndBattleResult, the existing rank is passed in so that a partial
                    // nested message updates it rather than replacing it.
                    val = ProtoSerializer.Read(obj.before, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.ArenaRank before = val;
                    if (before != null) obj.before = before;
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    val = ProtoSerializer.Read(obj.after, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.ArenaRank after = val;
                    if (after != null) obj.after = after;
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    uint u0 = reader.ReadUInt32();
                    obj.pp = u0;
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    uint u1 = reader.ReadUInt32();
                    obj.winningStreakNumber = u1;
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    // gameStatus is merged into the instance already on obj, in the same way as
                    // the ArenaRank fields.
                    global::App.Models.ArenaStatus.GameStatus val0 = ProtoSerializer.Read(obj.gameStatus, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.ArenaStatus.GameStatus gameStatus = val0;
                    if (gameStatus != null) obj.gameStatus = gameStatus;
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    bool b0 = reader.ReadBoolean();
                    obj.isSuccess = b0;
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    token = ProtoReader.StartSubItem(reader);
                    // A null Error from the nested read leaves any existing error unchanged, so
                    // error is not cleared just because field 7 was empty.
                    global::App.Models.Error val1 = ProtoSerializer.Read(obj.error, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.Error error = val1;
                    if (error != null) obj.error = error;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj != null) return obj;
        ProtoReader.NoteObject(obj = new global::App.Models.EndMatchResult(), reader);
        return obj;
    }
    /// <summary>
    /// Enemy carries only id, as field 1. It is written as a signed int32 varint, so by standard
    /// protobuf encoding a negative id takes ten bytes.
    /// </summary>
    private static void Write(global::App.Models.Enemy obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.Enemy)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Enemy), obj.GetType());
        int i0 = obj.id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(i0, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// A stream with no fields never enters the loop, so the result is a new Enemy whose id keeps
    /// its default value.
    /// </summary>
    private static global::App.Models.Enemy Read(global::App.Models.Enemy obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Enemy(), reader);
                    int i0 = reader.ReadInt32();
                    obj.id = i0;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.Enemy(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj != null) return obj;
        ProtoReader.NoteObject(obj = new global::App.Models.Enemy(), reader);
        return obj;
    }
    private static void Write(global::App.Models.EnhancementEquipmentResult obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.EnhancementEquipmentResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EnhancementEquipmentResult), obj.GetType());
        global::App.Models.Equipment val0 = obj.equipment;
        // A null equipment writes no field 1, and Read then leaves that member as it was.
        if (val0 != null) {ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(val0, writer);
            ProtoSerializer.Write(val0, writer);
            ProtoWriter.EndSubItem(token, writer);}
        string s0 = obj.result;
        // A null result string is left out of the output instead of being written.
        if (s0 != null) {ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(s0, writer);}
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static global::App.Models.EnhancementEquipmentResult Read(global::App.Models.EnhancementEquipmentResult obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementEquipmentResult(), reader);
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The nested Equipment read merges into the current obj.equipment when one is
                    // present.
                    global::App.Models.Equipment val = ProtoSerializer.Read(obj.equipment, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::App.Models.Equipment equipment = val;
                    if (equipment != null) obj.equipment = equipment;
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementEquipmentResult(), reader);
                    string s0 = reader.ReadString();
                    // A null string from the reader does not overwrite an existing result.
                    if (s0 != null) obj.result = s0;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementEquipmentResult(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj != null) return obj;
        ProtoReader.NoteObject(obj = new global::App.Models.EnhancementEquipmentResult(), reader);
        return obj;
    }
    private static void Write(global::App.Models.EnhancementExperience obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.EnhancementExperience)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EnhancementExperience), obj.GetType());
        // grade and experience are unsigned varints that are always written; only the enum in
        // field 2 needs a mapping.
        uint u0 = obj.grade;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(u0, writer);
        global::App.Models.CharacterGroupMaster.MaterialType val0 = obj.materialType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // MaterialType maps by explicit number starting at 0, so CHARACTER is the enum default and
        // a zero on the wire round-trips to it.
        switch (val0) {
            case global::App.Models.CharacterGroupMaster.MaterialType.CHARACTER: {ProtoWriter.WriteInt32(0, writer); break;}
            case global::App.Models.CharacterGroupMaster.MaterialType.MATERIAL: {ProtoWriter.WriteInt32(1, writer); break;}
            default:
            ProtoWriter.ThrowEnumException(writer, val0);
            break;
        }
        uint u1 = obj.experience;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(u1, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static global::App.Models.EnhancementExperience Read(global::App.Models.EnhancementExperience obj, ProtoReader reader) {
    // Declared outside the loop so field 2 decodes into it. An unmapped number throws before the
    // assignment, so a stale value is never stored.
    global::App.Models.CharacterGroupMaster.MaterialType val0 = default(global::App.Models.CharacterGroupMaster.MaterialType);
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            // u0 is shared by fields 1 and 3, which are both unsigned varints.
            uint u0;
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementExperience(), reader);
                    u0 = reader.ReadUInt32();
                    obj.grade = u0;
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementExperience(), reader);
                    int i0 = reader.ReadInt32();
                    // Wire 0 maps to CHARACTER and 1 to MATERIAL. A value of 2, for example,
                    // throws instead of being cast to an undefined member.
                    switch (i0) {
                        case 0: {val0 = global::App.Models.CharacterGroupMaster.MaterialType.CHARACTER; break;}
                        case 1: {val0 = global::App.Models.CharacterGroupMaster.MaterialType.MATERIAL; break;}
                        default: {reader.ThrowEnumException(typeof(global::App.Models.CharacterGroupMaster.MaterialType), i0); break;}
                    }
                    obj.materialType = val0;
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementExperience(), reader);
                    u0 = reader.ReadUInt32();
                    obj.experience = u0;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementExperience(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj != null) return obj;
        ProtoReader.NoteObject(obj = new global::App.Models.EnhancementExperience(), reader);
        return obj;
    }
    /// <summary>
    /// Both fields are always written. A table with grade 0 and consumeGold 0 still produces four
    /// bytes: a one-byte header and a one-byte zero for each field.
    /// </summary>
    private static void Write(global::App.Models.EnhancementGoldTable obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.EnhancementGoldTable)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EnhancementGoldTable), obj.GetType());
        uint u0 = obj.grade;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(u0, writer);
        uint u1 = obj.consumeGold;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(u1, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fields 1 and 2 are plain unsigned overwrites, so a repeated header keeps the last value
    /// read.
    /// </summary>
    private static global::App.Models.EnhancementGoldTable Read(global::App.Models.EnhancementGoldTable obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            // Shared by both cases, since grade and consumeGold have the same unsigned type.
            uint u0;
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementGoldTable(), reader);
                    u0 = reader.ReadUInt32();
                    obj.grade = u0;
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementGoldTable(), reader);
                    u0 = reader.ReadUInt32();
                    obj.consumeGold = u0;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::App.Models.EnhancementGoldTable(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj != null) return obj;
        ProtoReader.NoteObject(obj = new global::App.Models.EnhancementGoldTable(), reader);
        return obj;
    }
    private static void Write(global::App.Models.EnhancementUnitParameter obj, ProtoWriter writer) {
        // Exact-type check, as in the other message writers; a subclass throws.
        if (obj.GetType() != typeof(global::App.Models.EnhancementUnitParameter)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EnhancementUnitParameter), obj.GetType());
        // The list is written unpacked, with its own field-1 varint header for each element. For
        // example, [5, 7] becomes header, 5, header, 7. A null or empty list writes nothing for
        // field 1.
        List<int> list0 = obj.materialUserUnitIds;
        if (list0 != null) {
            List<int> listtmp0 = list0;
            foreach (int i0 in listtmp0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(i0, writer);
            }
        }
        // Unknown fields held on obj follow the ids, so they are preserved when the message is
        // written again.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
