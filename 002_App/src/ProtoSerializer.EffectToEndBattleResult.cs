/*
 * Converts the Effect, Effect.ParameterType, EndBattleParameter and EndBattleResult models to and
 * from the protobuf wire format, using protobuf-net's ProtoReader and ProtoWriter directly instead
 * of reflection. Each Read overload loops over field headers until the reader reports the end of
 * the current message. It dispatches on the field number and creates the target object only when
 * it is needed. Unknown field numbers are kept as extension data. The Write overloads first check
 * that the object is exactly the expected type, then emit each member under a fixed field number,
 * wrapping nested models between StartSubItem and EndSubItem and calling the matching Write
 * overload for them. The field numbers and enum number tables are the wire contract, so the read
 * and write sides must keep the same numbers.
 */
using App.Models;
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable CS1591
#pragma warning disable CS0612
#pragma warning disable CS3021
#pragma warning disable IDE1006

    public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills an Effect from the reader, or builds a new one when obj is null. Scalar fields
        /// overwrite what is already there, so reading into an existing Effect merges the stream
        /// into it. The result is never null, even when the message has no fields.
        /// </summary>
        private static global::App.Models.Effect Read(global::App.Models.Effect obj, ProtoReader reader)
        {
            // Shared by every pass through case 5. Each pass either assigns it from the table or
            // throws before it is read, so an earlier value never carries over into a later field.
            global::App.Models.Effect.ParameterType tmpEnum = default;
            int num;
            // ReadFieldHeader returns 0 at the end of the message or sub-item being read, which
            // ends the loop. Protobuf field numbers start at 1, so 0 is never a real field.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The object is created lazily by whichever field arrives first. The
                            // same block sits in every case, so the order of fields on the wire
                            // does not matter.
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                // Registers the new instance with the reader before any of its
                                // fields are filled.
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            string tmp = reader.ReadString();
                            // A null string from the reader leaves any existing name in place
                            // instead of clearing it.
                            if (tmp != null) obj.name = tmp;
                        }
                        break;
                    case 2:
                        {
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            int tmp = reader.ReadInt32();
                            // If field 2 appears more than once, the last value wins, which
                            // follows the protobuf rule for a repeated scalar field.
                            obj.currentvalue = tmp;
                        }
                        break;
                    case 3:
                        {
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            int tmp = reader.ReadInt32();
                            obj.minValue = tmp;
                        }
                        break;
                    case 4:
                        {
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            int tmp = reader.ReadInt32();
                            obj.maxValue = tmp;
                        }
                        break;
                    case 5:
                        {
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            // The enum arrives as a raw int32 and is mapped through an explicit
                            // table rather than cast. The wire numbers therefore do not depend on
                            // the numeric values declared in the model. For example, 7 becomes
                            // EVADE_RATE.
                            int eni = reader.ReadInt32();
                            switch (eni)
                            {
                                case 0: tmpEnum = global::App.Models.Effect.ParameterType.HP; break;
                                case 1: tmpEnum = global::App.Models.Effect.ParameterType.ATTACK; break;
                                case 2: tmpEnum = global::App.Models.Effect.ParameterType.DEF; break;
                                case 3: tmpEnum = global::App.Models.Effect.ParameterType.SPD; break;
                                case 4: tmpEnum = global::App.Models.Effect.ParameterType.AGGRESSIVE; break;
                                case 5: tmpEnum = global::App.Models.Effect.ParameterType.ADDITIONAL_STATUS_AFFECTION; break;
                                case 6: tmpEnum = global::App.Models.Effect.ParameterType.ADDITIONAL_STATUS_RESISTANCE; break;
                                case 7: tmpEnum = global::App.Models.Effect.ParameterType.EVADE_RATE; break;
                                case 8: tmpEnum = global::App.Models.Effect.ParameterType.DEFENSE_RATE; break;
                                case 9: tmpEnum = global::App.Models.Effect.ParameterType.CRITICAL_ATTACK_RATE; break;
                                case 10: tmpEnum = global::App.Models.Effect.ParameterType.CRITICAL_DAMAGE_MULTIPLE; break;
                                case 11: tmpEnum = global::App.Models.Effect.ParameterType.ADDITIONAL_ATTACK_RATE; break;
                                case 12: tmpEnum = global::App.Models.Effect.ParameterType.SURPRISE_ATTACK_RATE; break;
                                case 13: tmpEnum = global::App.Models.Effect.ParameterType.COUNTER_ATTACK_RATE; break;
                                // Any number outside 0 to 13, such as 14 or -1, throws here and
                                // aborts the whole read rather than storing an undefined enum
                                // value.
                                default: reader.ThrowEnumException(typeof(global::App.Models.Effect.ParameterType), eni); break;
                            }
                            global::App.Models.Effect.ParameterType typedTmp = tmpEnum;
                            obj.type = typedTmp;
                        }
                        break;
                    case 6:
                        {
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            // A varint 0 reads as false, and a nonzero value reads as true.
                            bool tmp = reader.ReadBoolean();
                            obj.multiply = tmp;
                        }
                        break;
                    case 7:
                        {
                            if (obj == null)
                            {
                                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            // When Tags already holds a list, the read strings are appended to it,
                            // so reading into a populated Effect extends the list rather than
                            // replacing it.
                            var tmp = obj.Tags ?? new List<string>();
                            int fieldNumber = reader.FieldNumber;
                            // The header of the first entry has already been consumed, which is
                            // why this is a do-while. TryReadFieldHeader consumes the next header
                            // only when it carries the same field number. Three adjacent field-7
                            // entries "a", "b", "c" are therefore read in one pass, and the loop
                            // returns to the outer switch at the first different field.
                            do tmp.Add(reader.ReadString()); while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        break;
                    default:
                        if (obj == null)
                        {
                            global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                            ProtoReader.NoteObject(___tmp, reader);
                            obj = ___tmp;
                        }
                        // Unknown field numbers are stored on the object through its IExtensible
                        // data rather than skipped, so their bytes survive a read.
                        reader.AppendExtensionData(obj);
                        break;
                }
            }
            // With an empty message the loop never runs, and this creates the Effect that is
            // returned.
            if (obj == null)
            {
                global::App.Models.Effect ___tmp = new global::App.Models.Effect();
                ProtoReader.NoteObject(___tmp, reader);
                obj = ___tmp;
            }
            return obj;
        }

        /// <summary>
        /// Writes a ParameterType as a stand-alone value under field number 1. The numbers here are
        /// the reverse of the read tables and must stay in step with them, for example
        /// COUNTER_ATTACK_RATE goes out as 13 and reads back as COUNTER_ATTACK_RATE.
        /// </summary>
        private static void Write(global::App.Models.Effect.ParameterType tmpEnum, ProtoWriter writer)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (tmpEnum)
            {
                case global::App.Models.Effect.ParameterType.HP: ProtoWriter.WriteInt32(0, writer); break;
                case global::App.Models.Effect.ParameterType.ATTACK: ProtoWriter.WriteInt32(1, writer); break;
                case global::App.Models.Effect.ParameterType.DEF: ProtoWriter.WriteInt32(2, writer); break;
                case global::App.Models.Effect.ParameterType.SPD: ProtoWriter.WriteInt32(3, writer); break;
                case global::App.Models.Effect.ParameterType.AGGRESSIVE: ProtoWriter.WriteInt32(4, writer); break;
                case global::App.Models.Effect.ParameterType.ADDITIONAL_STATUS_AFFECTION: ProtoWriter.WriteInt32(5, writer); break;
                case global::App.Models.Effect.ParameterType.ADDITIONAL_STATUS_RESISTANCE: ProtoWriter.WriteInt32(6, writer); break;
                case global::App.Models.Effect.ParameterType.EVADE_RATE: ProtoWriter.WriteInt32(7, writer); break;
                case global::App.Models.Effect.ParameterType.DEFENSE_RATE: ProtoWriter.WriteInt32(8, writer); break;
                case global::App.Models.Effect.ParameterType.CRITICAL_ATTACK_RATE: ProtoWriter.WriteInt32(9, writer); break;
                case global::App.Models.Effect.ParameterType.CRITICAL_DAMAGE_MULTIPLE: ProtoWriter.WriteInt32(10, writer); break;
                case global::App.Models.Effect.ParameterType.ADDITIONAL_ATTACK_RATE: ProtoWriter.WriteInt32(11, writer); break;
                case global::App.Models.Effect.ParameterType.SURPRISE_ATTACK_RATE: ProtoWriter.WriteInt32(12, writer); break;
                case global::App.Models.Effect.ParameterType.COUNTER_ATTACK_RATE: ProtoWriter.WriteInt32(13, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, tmpEnum); break;
            }
        }

        /// <summary>
        /// Reads a bare varint and maps it through the same 0 to 13 table as case 5 of the Effect
        /// reader. The incoming value plays no part in the result, so 2 always returns DEF whatever
        /// was passed in.
        /// </summary>
        private static global::App.Models.Effect.ParameterType Read(global::App.Models.Effect.ParameterType value, ProtoReader reader)
        {
            global::App.Models.Effect.ParameterType result = default;
            int num = reader.ReadInt32();
            switch (num)
            {
                case 0: result = global::App.Models.Effect.ParameterType.HP; break;
                case 1: result = global::App.Models.Effect.ParameterType.ATTACK; break;
                case 2: result = global::App.Models.Effect.ParameterType.DEF; break;
                case 3: result = global::App.Models.Effect.ParameterType.SPD; break;
                case 4: result = global::App.Models.Effect.ParameterType.AGGRESSIVE; break;
                case 5: result = global::App.Models.Effect.ParameterType.ADDITIONAL_STATUS_AFFECTION; break;
                case 6: result = global::App.Models.Effect.ParameterType.ADDITIONAL_STATUS_RESISTANCE; break;
                case 7: result = global::App.Models.Effect.ParameterType.EVADE_RATE; break;
                case 8: result = global::App.Models.Effect.ParameterType.DEFENSE_RATE; break;
                case 9: result = global::App.Models.Effect.ParameterType.CRITICAL_ATTACK_RATE; break;
                case 10: result = global::App.Models.Effect.ParameterType.CRITICAL_DAMAGE_MULTIPLE; break;
                case 11: result = global::App.Models.Effect.ParameterType.ADDITIONAL_ATTACK_RATE; break;
                case 12: result = global::App.Models.Effect.ParameterType.SURPRISE_ATTACK_RATE; break;
                case 13: result = global::App.Models.Effect.ParameterType.COUNTER_ATTACK_RATE; break;
                // An unlisted number throws instead of returning the default HP, so corrupt or
                // newer data is not silently read as HP.
                default: reader.ThrowEnumException(typeof(global::App.Models.Effect.ParameterType), num); break;
            }
            return result;
        }

        /// <summary>
        /// Serializes an EndBattleParameter as fields 1 to 6, followed by any extension data
        /// captured when it was read.
        /// </summary>
        private static void Write(global::App.Models.EndBattleParameter obj, ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance throws instead of being written
            // as its base, because this method has no way to emit the extra members of a subclass.
            if (obj.GetType() != typeof(global::App.Models.EndBattleParameter)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EndBattleParameter), obj.GetType());

            {
                string __fld_battleResult = ((global::App.Models.EndBattleParameter)obj).battleResult;
                // A null battleResult is left off the wire entirely, so reading it back leaves the
                // target's battleResult untouched.
                if (__fld_battleResult != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(__fld_battleResult, writer);
                }
            }

            {
                var obj2 = ((global::App.Models.EndBattleParameter)obj).dropItemList;
                if (obj2 != null)
                {
                    // Each element becomes its own field-2 record rather than one packed block, so
                    // the number of records on the wire equals the list length. An empty list
                    // writes nothing, which reads back the same as a null list.
                    foreach (var subObj in obj2)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        // StartSubItem and EndSubItem bracket the nested message so the writer can
                        // give it a length prefix. The token returned here must go to the matching
                        // EndSubItem, and nested brackets must close in reverse order.
                        var __fld_dropItemList = ProtoWriter.StartSubItem(subObj, writer);
                        Write(subObj, writer);
                        ProtoWriter.EndSubItem(__fld_dropItemList, writer);
                    }
                }
            }

            {
                global::App.Models.BattleStatistics obj2 = ((global::App.Models.EndBattleParameter)obj).battleStatistics;
                // Field 3 is written only when battleStatistics is set. A null value means the
                // field is absent.
                if (obj2 != null)
                {
                    {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        var __fld_battleStatistics = ProtoWriter.StartSubItem(obj2, writer);
                        Write(obj2, writer);
                        ProtoWriter.EndSubItem(__fld_battleStatistics, writer);
                    }
                }
            }

            {
                uint __fld_partyID = ((global::App.Models.EndBattleParameter)obj).partyID;
                // partyID is written even when it is 0. This differs from nextStoryQuestID in
                // EndBattleResult, which is omitted when it is 0.
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(__fld_partyID, writer);
            }

            {
                int __fld_acquiredDropGolds = ((global::App.Models.EndBattleParameter)obj).acquiredDropGolds;
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                // A negative int32 is written as a 10-byte varint under standard protobuf
                // encoding, so for example -1 costs ten bytes, while small positive gold amounts
                // take one or two.
                ProtoWriter.WriteInt32(__fld_acquiredDropGolds, writer);
            }

            {
                bool __fld_clearWithSupportUser = ((global::App.Models.EndBattleParameter)obj).clearWithSupportUser;
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(__fld_clearWithSupportUser, writer);
            }

            // Unknown fields kept by the matching Read are written back after the known fields, so
            // data from a newer peer makes the round trip intact.
            ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
        }

        /// <summary>
        /// Fills an EndBattleParameter using the same lazy-creation loop as the Effect reader, and
        /// returns a new instance when the message is empty.
        /// </summary>
        private static global::App.Models.EndBattleParameter Read(global::App.Models.EndBattleParameter obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            string tmp = reader.ReadString();
                            if (tmp != null) obj.battleResult = tmp;
                        }
                        break;
                    case 2:
                        {
                            if (obj == null)
                            {
                                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            // Drop items are appended to an existing dropItemList, so a second run
                            // of field-2 records extends the list instead of starting over.
                            var tmp = obj.dropItemList ?? new List<global::App.Models.DropItem>();
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                SubItemToken __fld_dropItemList__state = ProtoReader.StartSubItem(reader);
                                // Each DropItem is read into a fresh instance, because null is
                                // passed in. Reading happens inside its own sub-item boundary, so
                                // the inner field loop stops at the end of that one item instead
                                // of running into the next record.
                                global::App.Models.DropItem tmpItem = Read((global::App.Models.DropItem)null, reader);
                                ProtoReader.EndSubItem(__fld_dropItemList__state, reader);
                                var subOb = tmpItem;
                                tmp.Add(subOb);
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        break;
                    case 3:
                        {
                            if (obj == null)
                            {
                                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            // The existing battleStatistics is passed to Read so the incoming
                            // fields merge into it. Fields absent from the stream keep their
                            // current values, and a repeated field 3 merges into the same
                            // instance.
                            var tmp = obj.battleStatistics;
                            SubItemToken __fld_battleStatistics__state = ProtoReader.StartSubItem(reader);
                            global::App.Models.BattleStatistics tmpItem = Read(tmp, reader);
                            ProtoReader.EndSubItem(__fld_battleStatistics__state, reader);
                            var subOb = tmpItem;
                            // The current battleStatistics is replaced only when the nested read
                            // returns an object.
                            if (subOb != null) obj.battleStatistics = subOb;
                        }
                        break;
                    case 4:
                        {
                            if (obj == null)
                            {
                                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            // The value is read as an unsigned varint to match WriteUInt32 on the
                            // write side. Values above int.MaxValue therefore round-trip without
                            // going negative.
                            uint tmp = reader.ReadUInt32();
                            obj.partyID = tmp;
                        }
                        break;
                    case 5:
                        {
                            if (obj == null)
                            {
                                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            int tmp = reader.ReadInt32();
                            obj.acquiredDropGolds = tmp;
                        }
                        break;
                    case 6:
                        {
                            if (obj == null)
                            {
                                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                                ProtoReader.NoteObject(___tmp, reader);
                                obj = ___tmp;
                            }
                            bool tmp = reader.ReadBoolean();
                            obj.clearWithSupportUser = tmp;
                        }
                        break;
                    default:
                        if (obj == null)
                        {
                            global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                            ProtoReader.NoteObject(___tmp, reader);
                            obj = ___tmp;
                        }
                        // Unrecognised field numbers are stored as extension data so that Write
                        // can emit them again at the end.
                        reader.AppendExtensionData(obj);
                        break;
                }
            }
            // An empty message still produces an object, so callers never receive null from this
            // reader.
            if (obj == null)
            {
                global::App.Models.EndBattleParameter ___tmp = new global::App.Models.EndBattleParameter();
                ProtoReader.NoteObject(___tmp, reader);
                obj = ___tmp;
            }
            return obj;
        }

        /// <summary>
        /// Serializes an EndBattleResult field by field. Nested models go out as length-delimited
        /// sub-messages, and the notices list goes out as repeated enum varints.
        /// </summary>
        private static void Write(global::App.Models.EndBattleResult obj, ProtoWriter writer)
        {
            // A subclass of EndBattleResult throws here instead of being written with only its
            // base members.
            if (obj.GetType() != typeof(global::App.Models.EndBattleResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EndBattleResult), obj.GetType());

            {
                global::App.Models.GameUser obj2 = ((global::App.Models.EndBattleResult)obj).before;
                if (obj2 != null)
                {
                    {
                        // The before and after GameUser snapshots are written as nested messages
                        // under fields 1 and 2. Each is skipped when null, so a reader can tell a
                        // missing snapshot from an empty one.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        var __fld_before = ProtoWriter.StartSubItem(obj2, writer);
                        Write(obj2, writer);
                        ProtoWriter.EndSubItem(__fld_before, writer);
                    }
                }
            }

            {
                global::App.Models.GameUser obj2 = ((global::App.Models.EndBattleResult)obj).after;
                if (obj2 != null)
                {
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        var __fld_after = ProtoWriter.StartSubItem(obj2, writer);
                        Write(obj2, writer);
                        ProtoWriter.EndSubItem(__fld_after, writer);
                    }
                }
            }

            {
                var obj2 = ((global::App.Models.EndBattleResult)obj).achievements;
                if (obj2 != null)
                {
                    // Each achievement is written as a separate field-3 sub-message, in list
                    // order, and the list order is preserved on read.
                    foreach (var subObj in obj2)
                    {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        var __fld_achievements = ProtoWriter.StartSubItem(subObj, writer);
                        Write(subObj, writer);
                        ProtoWriter.EndSubItem(__fld_achievements, writer);
                    }
                }
            }

            {
                // completeReward is omitted when null, like the other single nested models.
                global::App.Models.Reward obj2 = ((global::App.Models.EndBattleResult)obj).completeReward;
                if (obj2 != null)
                {
                    {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        var __fld_completeReward = ProtoWriter.StartSubItem(obj2, writer);
                        Write(obj2, writer);
                        ProtoWriter.EndSubItem(__fld_completeReward, writer);
                    }
                }
            }

            {
                // The three overHaving flags at fields 5, 6 and 7 are always written, false
                // included, so each costs two bytes even when unset.
                bool __fld_overHavingChara = ((global::App.Models.EndBattleResult)obj).overHavingChara;
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(__fld_overHavingChara, writer);
            }

            {
                bool __fld_overHavingEquip = ((global::App.Models.EndBattleResult)obj).overHavingEquip;
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(__fld_overHavingEquip, writer);
            }

            {
                bool __fld_overHavingItem = ((global::App.Models.EndBattleResult)obj).overHavingItem;
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(__fld_overHavingItem, writer);
            }

            {
                bool __fld_showNextEpisode = ((global::App.Models.EndBattleResult)obj).showNextEpisode;
                // The field numbers jump from 7 to 10 here. They are the wire contract, so
                // renumbering any field would make existing data read into the wrong member.
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(__fld_showNextEpisode, writer);
            }

            {
                uint __fld_nextStoryQuestID = ((global::App.Models.EndBattleResult)obj).nextStoryQuestID;
                // A nextStoryQuestID of 0 is not written. A reader therefore cannot distinguish 0
                // from an absent field, and keeps whatever value its object already had.
                if (__fld_nextStoryQuestID != default)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                    ProtoWriter.WriteUInt32(__fld_nextStoryQuestID, writer);
                }
            }

            {
                var obj2 = ((global::App.Models.EndBattleResult)obj).droppedCharacters;
                if (obj2 != null)
                {
                    // Dropped characters are written as repeated field-12 sub-messages, one record
                    // per list entry.
                    foreach (var subObj in obj2)
                    {
                        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                        var __fld_droppedCharacters = ProtoWriter.StartSubItem(subObj, writer);
                        Write(subObj, writer);
                        ProtoWriter.EndSubItem(__fld_droppedCharacters, writer);
                    }
                }
            }

            {
                var obj2 = ((global::App.Models.EndBattleResult)obj).droppedEquipments;
                if (obj2 != null)
                {
                    // Dropped equipment is written as repeated field-13 sub-messages, with the
                    // same one-record-per-entry layout.
                    foreach (var subObj in obj2)
                    {
                        ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                        var __fld_droppedEquipments = ProtoWriter.StartSubItem(subObj, writer);
                        Write(subObj, writer);
                        ProtoWriter.EndSubItem(__fld_droppedEquipments, writer);
                    }
                }
            }

            {
                var obj2 = ((global::App.Models.EndBattleResult)obj).droppedItems;
                if (obj2 != null)
                {
                    // Dropped items are written as repeated field-14 sub-messages.
                    foreach (var subObj in obj2)
                    {
                        ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                        var __fld_droppedItems = ProtoWriter.StartSubItem(subObj, writer);
                        Write(subObj, writer);
                        ProtoWriter.EndSubItem(__fld_droppedItems, writer);
                    }
                }
            }

            {
                uint __fld_droppedGold = ((global::App.Models.EndBattleResult)obj).droppedGold;
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                // droppedGold is always written as an unsigned varint, even when it is 0, unlike
                // nextStoryQuestID above.
                ProtoWriter.WriteUInt32(__fld_droppedGold, writer);
            }

            {
                var obj2 = ((global::App.Models.EndBattleResult)obj).notices;
                if (obj2 != null)
                {
                    // Each notice is written as its own field-21 varint rather than a packed
                    // array. Two notices therefore produce two header-and-value pairs.
                    foreach (var ___val in obj2)
                    {
                        ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
                        global::App.Models.EndBattleResult.NoticeType enumVal = ___val;
                        // Notices map to wire numbers 1, 2, 3 and 99, with no 0. For example,
                        // SHOW_ACHIEVEMENT_NOTICE goes out as 99, and any reader must use the same
                        // table.
                        switch (enumVal)
                        {
                            case global::App.Models.EndBattleResult.NoticeType.NEW_EVENT_STORY_ARCHIVE_UNLOCKED: ProtoWriter.WriteInt32(1, writer); break;
                            case global::App.Models.EndBattleResult.NoticeType.NEW_EVENT_MISSION_UNLOCKED: ProtoWriter.WriteInt32(2, writer); break;
                            case global::App.Models.EndBattleResult.NoticeType.SHOW_NOTICE_WHEN_FIRST_CLEARED: ProtoWriter.WriteInt32(3, writer); break;
                            case global::App.Models.EndBattleResult.NoticeType.SHOW_ACHIEVEMENT_NOTICE: ProtoWriter.WriteInt32(99, writer); break;
                            // A NoticeType value outside the four listed throws through the writer
                            // and stops the write partway through the message.
                            default: ProtoWriter.ThrowEnumException(writer, enumVal); break;
                        }
                    }
                }
            }
            // Extension data captured on read is appended last, after every known field including
            // the notices.
            ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
        }
    }

#pragma warning restore CS1591
#pragma warning restore CS0612
#pragma warning restore CS3021
#pragma warning restore IDE1006
