/*
 * Converts a set of App.Models types to and from the protocol buffer wire format as pairs of
 * static Write and Read overloads on the partial ProtoSerializer type model. Each Write first
 * rejects derived types. It then emits the members as numbered fields, wrapping each child message
 * between StartSubItem and EndSubItem and calling the Write overload for that child, and finishes
 * with any extension data the object carries. Each Read loops over field headers until the reader
 * reports no more. On the first field it creates and registers the target object if the caller
 * passed null, sends known field numbers to members and stores unknown ones as extension data.
 * Nested Read calls receive the object's current child, so nested data is merged into an existing
 * instance rather than always replacing it.
 */
using System;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Returns obj updated in place, or a new instance when obj is null. Field 1 maps to
    /// previousCapacity, 2 to capacity, 3 to error and 4 to isSuccess, so any writer for this type
    /// must use the same numbers.
    /// </summary>
    private static global::App.Models.ExpansionResult Read(global::App.Models.ExpansionResult obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. A positive value is the field number of the next value, and the reader is then
        // positioned at that value's payload.
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                // The object is created only when the first field arrives, so an instance supplied
                // by the caller is reused. NoteObject registers a new instance with the reader
                // before any of its members are filled.
                if ((object)obj == null) {
                    global::App.Models.ExpansionResult obj2 = new global::App.Models.ExpansionResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                // Field 1 is a varint that ReadUInt32 decodes. For example, the two bytes 0x96
                // 0x01 give 150. If field 1 appears twice, the later value overwrites the earlier
                // one.
                uint value = reader.ReadUInt32();
                obj.previousCapacity = value;
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.ExpansionResult obj3 = new global::App.Models.ExpansionResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                // Field 2 follows the same pattern as field 1. It is never reset, so if field 2 is
                // absent, capacity keeps whatever value the object already had.
                uint value2 = reader.ReadUInt32();
                obj.capacity = value2;
                continue;
            }
            if (num != 3) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.ExpansionResult obj4 = new global::App.Models.ExpansionResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                    obj = obj4;
                }
                // The current error is passed to the nested Read so the sub-message merges into
                // the existing Error. StartSubItem reads the length prefix and confines the nested
                // Read to that many bytes.
                global::App.Models.Error error = obj.error;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.Error error2 = Read(error, reader);
                // EndSubItem must pair with the StartSubItem above to restore the outer message's
                // limit. Without it, the outer loop would keep reading inside the Error's bytes.
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                global::App.Models.Error error3 = error2;
                // The assignment happens only when the nested Read returns non-null, so an
                // existing error is never cleared by this field.
                if (error3 != null) {
                    obj.error = error3;
                }
                continue;
            }
            if (num != 4) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.ExpansionResult obj5 = new global::App.Models.ExpansionResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
                    obj = obj5;
                }
                // Field 4 is a varint boolean: 0 reads as false and 1 as true.
                bool value3 = reader.ReadBoolean();
                obj.isSuccess = value3;
                continue;
            }
            // Any field number other than 1 to 4 reaches this point. AppendExtensionData keeps
            // that field's raw data on the object, so the matching writer's AppendExtensionData
            // call can emit it again instead of losing it.
            if ((object)obj == null) {
                global::App.Models.ExpansionResult obj6 = new global::App.Models.ExpansionResult();
                global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
                obj = obj6;
            }
            reader.AppendExtensionData(obj);
        }
        // A message with no fields at all still yields a fresh, registered instance, so this
        // method never returns null.
        if ((object)obj == null) {
            global::App.Models.ExpansionResult obj7 = new global::App.Models.ExpansionResult();
            global::ProtoBuf.ProtoReader.NoteObject(obj7, reader);
            obj = obj7;
        }
        return obj;
    }
    /// <summary>
    /// Writes partyId as field 1 and the six unit slots as fields 2 to 7. A null slot writes
    /// nothing, so a reader leaves that slot at whatever value its object already holds.
    /// </summary>
    private static void Write(global::App.Models.Formation obj, global::ProtoBuf.ProtoWriter writer) {
        // Only the exact Formation type is accepted, because this fixed layout covers only
        // Formation's own members. ThrowUnexpectedSubtype throws for any derived instance before
        // anything is written.
        if (obj.GetType() != typeof(global::App.Models.Formation)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Formation), obj.GetType());
        }
        int partyId = obj.partyId;
        // partyId is written even when it is 0. WriteInt32 sign-extends negatives to 64 bits, so
        // -1 costs ten varint bytes, while 1 costs one.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(partyId, writer);
        global::App.Models.UnitSlot readerUnit = obj.readerUnit;
        // One token variable is shared by all six slots. Each StartSubItem is closed by its own
        // EndSubItem before the next slot opens, which gives each nested block a correct length
        // prefix.
        global::ProtoBuf.SubItemToken token;
        if ((object)readerUnit == null) {
        } else {
            // Wire type String marks a length-delimited payload. The UnitSlot overload of Write
            // fills that payload between the two sub-item calls.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(readerUnit, writer);
            Write(readerUnit, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // mainUnit1 goes to field 3, mainUnit2 to 4, mainUnit3 to 5, mainUnit4 to 6 and subUnit to
        // 7. The Read below decodes with exactly this mapping, so renumbering one side requires
        // renumbering the other.
        global::App.Models.UnitSlot mainUnit = obj.mainUnit1;
        if ((object)mainUnit == null) {
        } else {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(mainUnit, writer);
            Write(mainUnit, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::App.Models.UnitSlot mainUnit2 = obj.mainUnit2;
        if ((object)mainUnit2 == null) {
        } else {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(mainUnit2, writer);
            Write(mainUnit2, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::App.Models.UnitSlot mainUnit3 = obj.mainUnit3;
        if ((object)mainUnit3 == null) {
        } else {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(mainUnit3, writer);
            Write(mainUnit3, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::App.Models.UnitSlot mainUnit4 = obj.mainUnit4;
        if ((object)mainUnit4 == null) {
        } else {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(mainUnit4, writer);
            Write(mainUnit4, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::App.Models.UnitSlot subUnit = obj.subUnit;
        if ((object)subUnit == null) {
        } else {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(subUnit, writer);
            Write(subUnit, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Extension data captured by an earlier Read, such as unrecognised field numbers, is
        // written after the known fields, so a decode-then-encode round trip keeps data this model
        // does not understand.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the Formation writer above. Field 1 is partyId, and fields 2 to 7 are unit slots,
    /// each merged into the slot the object already holds.
    /// </summary>
    private static global::App.Models.Formation Read(global::App.Models.Formation obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj2 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                // partyId is read as a signed varint. The ten-byte form that the writer produces
                // for negatives decodes back to the same negative number.
                int value = reader.ReadInt32();
                obj.partyId = value;
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj3 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                // The existing readerUnit is handed to the nested Read. The slot is replaced only
                // when that Read returns a non-null result.
                global::App.Models.UnitSlot readerUnit = obj.readerUnit;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.UnitSlot unitSlot = Read(readerUnit, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                global::App.Models.UnitSlot unitSlot2 = unitSlot;
                if (unitSlot2 != null) {
                    obj.readerUnit = unitSlot2;
                }
                continue;
            }
            if (num != 3) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj4 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                    obj = obj4;
                }
                // The same merge-then-assign pattern repeats for fields 3 to 7. Each step uses its
                // own token, opened and closed around a single nested Read.
                global::App.Models.UnitSlot mainUnit = obj.mainUnit1;
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.UnitSlot unitSlot3 = Read(mainUnit, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                global::App.Models.UnitSlot unitSlot4 = unitSlot3;
                if (unitSlot4 != null) {
                    obj.mainUnit1 = unitSlot4;
                }
                continue;
            }
            if (num != 4) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj5 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
                    obj = obj5;
                }
                global::App.Models.UnitSlot mainUnit2 = obj.mainUnit2;
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.UnitSlot unitSlot5 = Read(mainUnit2, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                global::App.Models.UnitSlot unitSlot6 = unitSlot5;
                if (unitSlot6 != null) {
                    obj.mainUnit2 = unitSlot6;
                }
                continue;
            }
            if (num != 5) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj6 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
                    obj = obj6;
                }
                global::App.Models.UnitSlot mainUnit3 = obj.mainUnit3;
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.UnitSlot unitSlot7 = Read(mainUnit3, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
                global::App.Models.UnitSlot unitSlot8 = unitSlot7;
                if (unitSlot8 != null) {
                    obj.mainUnit3 = unitSlot8;
                }
                continue;
            }
            if (num != 6) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj7 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj7, reader);
                    obj = obj7;
                }
                global::App.Models.UnitSlot mainUnit4 = obj.mainUnit4;
                global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.UnitSlot unitSlot9 = Read(mainUnit4, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token5, reader);
                global::App.Models.UnitSlot unitSlot10 = unitSlot9;
                if (unitSlot10 != null) {
                    obj.mainUnit4 = unitSlot10;
                }
                continue;
            }
            if (num != 7) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Formation obj8 = new global::App.Models.Formation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj8, reader);
                    obj = obj8;
                }
                global::App.Models.UnitSlot subUnit = obj.subUnit;
                global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.UnitSlot unitSlot11 = Read(subUnit, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token6, reader);
                global::App.Models.UnitSlot unitSlot12 = unitSlot11;
                if (unitSlot12 != null) {
                    obj.subUnit = unitSlot12;
                }
                continue;
            }
            // Unrecognised field numbers, for example a field 8, are stored as extension data
            // instead of raising an error.
            if ((object)obj == null) {
                global::App.Models.Formation obj9 = new global::App.Models.Formation();
                global::ProtoBuf.ProtoReader.NoteObject(obj9, reader);
                obj = obj9;
            }
            reader.AppendExtensionData(obj);
        }
        // If no field was present, the caller still gets a new registered Formation rather than
        // null.
        if ((object)obj == null) {
            global::App.Models.Formation obj10 = new global::App.Models.Formation();
            global::ProtoBuf.ProtoReader.NoteObject(obj10, reader);
            obj = obj10;
        }
        return obj;
    }
    /// <summary>
    /// Writes freeCurrencyMaster as field 1 only when it is present, then always writes amount as
    /// field 2.
    /// </summary>
    private static void Write(global::App.Models.FreeCurrency obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.FreeCurrency)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.FreeCurrency), obj.GetType());
        }

        {
            global::App.Models.FreeCurrencyMaster freeCurrencyMaster = obj.freeCurrencyMaster;
            if (freeCurrencyMaster != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // The master record is nested as a length-delimited sub-message through the
                // FreeCurrencyMaster overload of Write further down.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(freeCurrencyMaster, writer);
                Write(freeCurrencyMaster, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        {
            // amount is an unsigned varint. For example, 300 encodes as the two bytes 0xAC 0x02,
            // and 0 still costs one header byte plus one value byte.
            uint num = obj.amount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 merges into the existing master record and field 2 overwrites amount. If amount
    /// never appears, it keeps its current value rather than dropping to 0.
    /// </summary>
    private static global::App.Models.FreeCurrency Read(global::App.Models.FreeCurrency obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FreeCurrency obj2 = new global::App.Models.FreeCurrency();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                global::App.Models.FreeCurrencyMaster freeCurrencyMaster = obj.freeCurrencyMaster;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                // This call reaches the FreeCurrencyMaster Read below, which updates the passed
                // instance or builds one when it is null.
                global::App.Models.FreeCurrencyMaster freeCurrencyMaster2 = Read(freeCurrencyMaster, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                global::App.Models.FreeCurrencyMaster freeCurrencyMaster3 = freeCurrencyMaster2;
                if (freeCurrencyMaster3 != null) {
                    obj.freeCurrencyMaster = freeCurrencyMaster3;
                }
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FreeCurrency obj3 = new global::App.Models.FreeCurrency();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                uint value = reader.ReadUInt32();
                obj.amount = value;
                continue;
            }
            if ((object)obj == null) {
                global::App.Models.FreeCurrency obj4 = new global::App.Models.FreeCurrency();
                global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                obj = obj4;
            }
            reader.AppendExtensionData(obj);
        }
        if ((object)obj == null) {
            global::App.Models.FreeCurrency obj5 = new global::App.Models.FreeCurrency();
            global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
            obj = obj5;
        }
        return obj;
    }
    /// <summary>
    /// Only null strings are skipped here. An empty name or description is still written with a
    /// zero length, which differs from guildName in FriendApplicant, where empty strings are
    /// skipped too.
    /// </summary>
    private static void Write(global::App.Models.FreeCurrencyMaster obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.FreeCurrencyMaster)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.FreeCurrencyMaster), obj.GetType());
        }

        {
            string name = obj.name;
            if (name != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // WriteString emits the UTF-8 byte count followed by the bytes. A three-letter
                // ASCII name therefore takes a one-byte length plus three data bytes after the
                // header.
                global::ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
        }

        {
            string description = obj.description;
            if (description != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(description, writer);
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// A field that is absent leaves its member unchanged. Decoding into an existing instance
    /// therefore keeps its earlier name or description unless the stream replaces them.
    /// </summary>
    private static global::App.Models.FreeCurrencyMaster Read(global::App.Models.FreeCurrencyMaster obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FreeCurrencyMaster obj2 = new global::App.Models.FreeCurrencyMaster();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                string text = reader.ReadString();
                // The null check ensures a null result from ReadString can never overwrite a
                // string the object already holds.
                if (text != null) {
                    obj.name = text;
                }
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FreeCurrencyMaster obj3 = new global::App.Models.FreeCurrencyMaster();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                string text2 = reader.ReadString();
                if (text2 != null) {
                    obj.description = text2;
                }
                continue;
            }
            if ((object)obj == null) {
                global::App.Models.FreeCurrencyMaster obj4 = new global::App.Models.FreeCurrencyMaster();
                global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                obj = obj4;
            }
            reader.AppendExtensionData(obj);
        }
        if ((object)obj == null) {
            global::App.Models.FreeCurrencyMaster obj5 = new global::App.Models.FreeCurrencyMaster();
            global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
            obj = obj5;
        }
        return obj;
    }
    /// <summary>
    /// All three integers are written as fields 1 to 3 even when they are 0, so no member of Friend
    /// is optional on the wire.
    /// </summary>
    private static void Write(global::App.Models.Friend obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.Friend)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Friend), obj.GetType());
        }

        {
            // Each member sits in its own scoped block. The order of the blocks fixes the order of
            // the fields in the output.
            int id = obj.id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }

        {
            int game_user_id = obj.game_user_id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(game_user_id, writer);
        }

        {
            int friend_user_id = obj.friend_user_id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(friend_user_id, writer);
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fields 1 to 3 fill id, game_user_id and friend_user_id. A repeated field overwrites the
    /// earlier value, so two field-1 entries holding 5 and then 7 leave id at 7.
    /// </summary>
    private static global::App.Models.Friend Read(global::App.Models.Friend obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Friend obj2 = new global::App.Models.Friend();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                int value = reader.ReadInt32();
                obj.id = value;
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Friend obj3 = new global::App.Models.Friend();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                int value2 = reader.ReadInt32();
                obj.game_user_id = value2;
                continue;
            }
            if (num != 3) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.Friend obj4 = new global::App.Models.Friend();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                    obj = obj4;
                }
                int value3 = reader.ReadInt32();
                obj.friend_user_id = value3;
                continue;
            }
            if ((object)obj == null) {
                global::App.Models.Friend obj5 = new global::App.Models.Friend();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
                obj = obj5;
            }
            reader.AppendExtensionData(obj);
        }
        if ((object)obj == null) {
            global::App.Models.Friend obj6 = new global::App.Models.Friend();
            global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
            obj = obj6;
        }
        return obj;
    }
    /// <summary>
    /// Writes friendRequestID as field 1, gameUser as a nested field 2 when it is non-null, and
    /// guildName as field 3 only when it is neither null nor empty.
    /// </summary>
    private static void Write(global::App.Models.FriendApplicant obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.FriendApplicant)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.FriendApplicant), obj.GetType());
        }

        {
            // friendRequestID is unsigned, so a large value such as 3000000000 encodes as a
            // five-byte varint with no sign extension.
            uint friendRequestID = obj.friendRequestID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(friendRequestID, writer);
        }

        {
            global::App.Models.GameUser gameUser = obj.gameUser;
            if (gameUser != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(gameUser, writer);
                // The GameUser overload of Write fills the nested block. That overload's output
                // format is whatever the matching GameUser Read expects.
                Write(gameUser, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        {
            string guildName = obj.guildName;
            // Null and empty guildName both produce no field 3. A reader decoding into a new
            // object then leaves guildName at its constructor value, so an empty string comes back
            // only if that is the initial value.
            if (guildName != null) {
                if (!(guildName == "")) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(guildName, writer);
                } else {
                }
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes field 1 into friendRequestID, merges field 2 into the existing gameUser, and copies
    /// field 3 into guildName. Any other field becomes extension data.
    /// </summary>
    private static global::App.Models.FriendApplicant Read(global::App.Models.FriendApplicant obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicant obj2 = new global::App.Models.FriendApplicant();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                uint value = reader.ReadUInt32();
                obj.friendRequestID = value;
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicant obj3 = new global::App.Models.FriendApplicant();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                // The existing gameUser is passed in so the nested GameUser Read can update it.
                // The member is replaced only when that Read returns non-null.
                global::App.Models.GameUser gameUser = obj.gameUser;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.GameUser gameUser2 = Read(gameUser, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                global::App.Models.GameUser gameUser3 = gameUser2;
                if (gameUser3 != null) {
                    obj.gameUser = gameUser3;
                }
                continue;
            }
            if (num != 3) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicant obj4 = new global::App.Models.FriendApplicant();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                    obj = obj4;
                }
                // guildName is assigned only when the read gives a non-null string. An empty field
                // 3 would set it to an empty string, even though the writer above never emits one.
                string text = reader.ReadString();
                if (text != null) {
                    obj.guildName = text;
                }
                continue;
            }
            if ((object)obj == null) {
                global::App.Models.FriendApplicant obj5 = new global::App.Models.FriendApplicant();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
                obj = obj5;
            }
            reader.AppendExtensionData(obj);
        }
        if ((object)obj == null) {
            global::App.Models.FriendApplicant obj6 = new global::App.Models.FriendApplicant();
            global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
            obj = obj6;
        }
        return obj;
    }
    /// <summary>
    /// Writes user_data as field 1 and applicant_data as field 2, each only when non-null.
    /// applicant_data goes through the FriendApplicant overload above, so its own gameUser ends up
    /// nested one level deeper.
    /// </summary>
    private static void Write(global::App.Models.FriendApplicantListItem obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.FriendApplicantListItem)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.FriendApplicantListItem), obj.GetType());
        }

        {
            global::App.Models.GameUser user_data = obj.user_data;
            // Each block declares its own token. This is safe because each sub-item is opened and
            // closed within the same block.
            global::ProtoBuf.SubItemToken token;
            if (user_data != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(user_data, writer);
                Write(user_data, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        {
            global::App.Models.FriendApplicant applicant_data = obj.applicant_data;
            global::ProtoBuf.SubItemToken token;
            if (applicant_data != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(applicant_data, writer);
                Write(applicant_data, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 merges into user_data through the GameUser Read and field 2 into applicant_data
    /// through the FriendApplicant Read above. Anything else becomes extension data.
    /// </summary>
    private static global::App.Models.FriendApplicantListItem Read(global::App.Models.FriendApplicantListItem obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicantListItem obj2 = new global::App.Models.FriendApplicantListItem();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                global::App.Models.GameUser user_data = obj.user_data;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                global::App.Models.GameUser gameUser = Read(user_data, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                global::App.Models.GameUser gameUser2 = gameUser;
                if (gameUser2 != null) {
                    obj.user_data = gameUser2;
                }
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicantListItem obj3 = new global::App.Models.FriendApplicantListItem();
                    global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                    obj = obj3;
                }
                global::App.Models.FriendApplicant applicant_data = obj.applicant_data;
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                // The FriendApplicant Read receives the current applicant_data and returns either
                // that instance updated in place or a new one when it was null.
                global::App.Models.FriendApplicant friendApplicant = Read(applicant_data, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                global::App.Models.FriendApplicant friendApplicant2 = friendApplicant;
                if (friendApplicant2 != null) {
                    obj.applicant_data = friendApplicant2;
                }
                continue;
            }
            if ((object)obj == null) {
                global::App.Models.FriendApplicantListItem obj4 = new global::App.Models.FriendApplicantListItem();
                global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                obj = obj4;
            }
            reader.AppendExtensionData(obj);
        }
        if ((object)obj == null) {
            global::App.Models.FriendApplicantListItem obj5 = new global::App.Models.FriendApplicantListItem();
            global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
            obj = obj5;
        }
        return obj;
    }
    /// <summary>
    /// Each list element becomes its own field entry under the same number. Two waitingItems
    /// produce two field-1 headers, each followed by a length-prefixed item, and an empty or null
    /// list writes nothing.
    /// </summary>
    private static void Write(global::App.Models.FriendApplicantListResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.FriendApplicantListResult)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.FriendApplicantListResult), obj.GetType());
        }

        List<global::App.Models.FriendApplicantListItem> waitingItems = obj.waitingItems;
        List<global::App.Models.FriendApplicantListItem> enumerator;
        global::ProtoBuf.SubItemToken token;
        // A null list and an empty list encode identically, so a reader cannot tell them apart.
        if (waitingItems != null) {
            enumerator = waitingItems;
            foreach (global::App.Models.FriendApplicantListItem item in enumerator) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        } else {
        }

        // The enumerator and token locals from the first list are reused here. The only difference
        // is that receiveItems entries carry field number 2.
        List<global::App.Models.FriendApplicantListItem> receiveItems = obj.receiveItems;
        if (receiveItems != null) {
            enumerator = receiveItems;
            foreach (global::App.Models.FriendApplicantListItem item2 in enumerator) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(item2, writer);
                Write(item2, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        } else {
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Repeated field 1 adds items to waitingItems and repeated field 2 to receiveItems. Unknown
    /// fields go to extension data as in the other Read methods.
    /// </summary>
    private static global::App.Models.FriendApplicantListResult Read(global::App.Models.FriendApplicantListResult obj, global::ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicantListResult obj2 = new global::App.Models.FriendApplicantListResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                    obj = obj2;
                }
                // When the object already holds a waitingItems list, the decoded items are
                // appended to it rather than replacing its contents.
                List<global::App.Models.FriendApplicantListItem> waitingItems = obj.waitingItems;
                if (waitingItems == null) {
                    waitingItems = new List<global::App.Models.FriendApplicantListItem>();
                }

                // fieldNumber remembers the number that started this run, so TryReadFieldHeader
                // consumes only further headers with that same number. For the field sequence 1,
                // 1, 2, this loop reads two items and the outer loop then handles field 2.
                int fieldNumber = reader.FieldNumber;
                do {
                    List<global::App.Models.FriendApplicantListItem> obj3 = waitingItems;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing default, which is null for this class, makes every element a freshly
                    // created instance rather than a merge into an existing one.
                    global::App.Models.FriendApplicantListItem value = Read(default(global::App.Models.FriendApplicantListItem), reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Items are added in stream order, so the list keeps the order in which the
                    // writer emitted them.
                    obj3.Add(value);
                } while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if (num != 2) {
            } else {
                if ((object)obj == null) {
                    global::App.Models.FriendApplicantListResult obj4 = new global::App.Models.FriendApplicantListResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                    obj = obj4;
                }
                List<global::App.Models.FriendApplicantListItem> receiveItems = obj.receiveItems;
                if (receiveItems == null) {
                    receiveItems = new List<global::App.Models.FriendApplicantListItem>();
                }

                // The same consecutive-run logic as for field 1, keyed on field number 2, so a run
                // of receiveItems entries is consumed in one pass.
                int fieldNumber2 = reader.FieldNumber;
                do {
                    List<global::App.Models.FriendApplicantListItem> obj5 = receiveItems;
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::App.Models.FriendApplicantListItem value2 = Read(default(global::App.Models.FriendApplicantListItem), reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    obj5.Add(value2);
                } while (reader.TryReadFieldHeader(fieldNumber2));
                continue;
            }
            if ((object)obj == null) {
                global::App.Models.FriendApplicantListResult obj6 = new global::App.Models.FriendApplicantListResult();
                global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
                obj = obj6;
            }
            // Only field numbers other than 1 and 2 reach this call.
            reader.AppendExtensionData(obj);
        }
        if ((object)obj == null) {
            global::App.Models.FriendApplicantListResult obj7 = new global::App.Models.FriendApplicantListResult();
            global::ProtoBuf.ProtoReader.NoteObject(obj7, reader);
            obj = obj7;
        }
        return obj;
    }
    /// <summary>
    /// Fields 1 and 2 are repeated FriendApplicant lists (requestingList and approvalPendingList),
    /// field 3 is friendCount, which is always written, and field 4 is a repeated list of Error
    /// messages.
    /// </summary>
    private static void Write(global::App.Models.FriendApplicantResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::App.Models.FriendApplicantResult)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.FriendApplicantResult), obj.GetType());
        }

        List<global::App.Models.FriendApplicant> requestingList = obj.requestingList;
        List<global::App.Models.FriendApplicant> enumerator;
        global::ProtoBuf.SubItemToken token;
        // A null requestingList is skipped, and each non-null element is written through the
        // FriendApplicant overload inside its own length-delimited sub-item.
        if (requestingList != null) {
            enumerator = requestingList;
            foreach (global::App.Models.FriendApplicant item in enumerator) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        } else {
        }

        List<global::App.Models.FriendApplicant> approvalPendingList = obj.approvalPendingList;
        if (approvalPendingList != null) {
            enumerator = approvalPendingList;
            foreach (global::App.Models.FriendApplicant item2 in enumerator) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(item2, writer);
                Write(item2, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        } else {
        }

        {
            // friendCount is written even at 0, between the two applicant lists and the error
            // list, which keeps the output in ascending field order.
            uint friendCount = obj.friendCount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(friendCount, writer);
        }

        List<global::App.Models.Error> error = obj.error;
        if (error != null) {
            List<global::App.Models.Error> errorEnumerator = error;
            // Each Error is written through the Error overload in its own field-4 sub-item, so a
            // list of three errors yields three field-4 entries in list order.
            foreach (global::App.Models.Error item3 in errorEnumerator) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(item3, writer);
                Write(item3, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        } else {
        }

        // Extension data comes last, after all known fields, the same as in every other Write in
        // this class.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
