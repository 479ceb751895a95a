/*
 * Reads and writes friend-related models in the protobuf wire format through the protobuf-net
 * reader and writer, with static Write and Read overloads that call one another by overload
 * resolution to handle nested messages. Each Write first rejects subclasses, then emits its known
 * fields in ascending field-number order, and finally appends any extension data the instance
 * carries. Each Read loops over field headers until the reader reports the end of the current
 * message, creating the instance lazily when the caller passes null. Unknown field numbers go into
 * the instance's extension data. Nested messages are framed by StartSubItem and EndSubItem tokens,
 * which must be paired around each inner Read or Write call.
 */
using App.Models;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
        /// <summary>
        /// Decodes a FriendApplicantResult. Fields 1 and 2 are repeated FriendApplicant
        /// sub-messages, field 3 is a uint count and field 4 holds repeated Error sub-messages.
        /// Passing an existing instance merges the input into it. Passing null yields a new object,
        /// even when the input holds no fields.
        /// </summary>
        private static App.Models.FriendApplicantResult Read(App.Models.FriendApplicantResult instance, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. With an empty buffer the body never runs and control goes straight to the
            // null guard at the end.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        // The instance is created on the first field seen and registered with
                        // NoteObject before any value is read into it. The same guard repeats in
                        // every case because any field number may arrive first.
                        if ((instance) == null) { (instance) = new App.Models.FriendApplicantResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // Elements are appended to the instance's existing requestingList when it
                        // has one, so merging into a populated instance keeps the earlier entries
                        // and adds the new ones after them.
                        var subValue1 = ((instance).requestingList) ?? (new global::System.Collections.Generic.List<App.Models.FriendApplicant>());
                        // The field number is captured so the do-while can keep consuming
                        // consecutive entries of this field. TryReadFieldHeader consumes the next
                        // header only when it carries this same number; otherwise the header is
                        // left for the outer loop, so interleaved fields still reach their own
                        // case.
                        var fieldNumber2 = source.FieldNumber;
                        do {
                            // Each element is a length-delimited sub-message. StartSubItem limits
                            // the reader to that element's bytes. The nested Read is passed null,
                            // so a fresh FriendApplicant is built per element. EndSubItem then
                            // moves past the element's end.
                            var token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            subValue1.Add(Read((App.Models.FriendApplicant)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        } while (source.TryReadFieldHeader(fieldNumber2));
                        break;
                    case 2:
                        if ((instance) == null) { (instance) = new App.Models.FriendApplicantResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // Same pattern as field 1, with elements appended to approvalPendingList.
                        var subValue4 = ((instance).approvalPendingList) ?? (new global::System.Collections.Generic.List<App.Models.FriendApplicant>());
                        var fieldNumber5 = source.FieldNumber;
                        do {
                            var token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            subValue4.Add(Read((App.Models.FriendApplicant)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                        } while (source.TryReadFieldHeader(fieldNumber5));
                        break;
                    case 3:
                        // friendCount is a plain varint; if field 3 appears more than once, the
                        // last value wins.
                        if ((instance) == null) { (instance) = new App.Models.FriendApplicantResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).friendCount = (uint)source.ReadUInt32();
                        break;
                    case 4:
                        if ((instance) == null) { (instance) = new App.Models.FriendApplicantResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // Field 4 collects Error sub-messages with the same per-element framing
                        // and run-consuming loop as fields 1 and 2.
                        var subValue7 = ((instance).error) ?? (new global::System.Collections.Generic.List<App.Models.Error>());
                        var fieldNumber8 = source.FieldNumber;
                        do {
                            var token9 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            subValue7.Add(Read((App.Models.Error)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token9, source);
                        } while (source.TryReadFieldHeader(fieldNumber8));
                        break;
                    default:
                        // Any field number not listed above is handed to AppendExtensionData,
                        // which stores the raw field on the instance. The Write overloads end with
                        // AppendExtensionData, so such data can be emitted again.
                        if ((instance) == null) { (instance) = new App.Models.FriendApplicantResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            // Reached with a null instance only when the input had no fields at all, so the caller
            // always gets a non-null object back.
            if ((instance) == null) { (instance) = new App.Models.FriendApplicantResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Encodes a FriendDeleteParameter as field 1, a varint int32. The field is written even
        /// when zero: user_friend_id 5 becomes bytes 08 05, and 0 becomes 08 00.
        /// </summary>
        private static void Write(App.Models.FriendDeleteParameter instance, global::ProtoBuf.ProtoWriter dest) {
            // Only the exact declared type is accepted. A subclass instance makes
            // ThrowUnexpectedSubtype throw, since this method knows only this type's fields.
            if (instance.GetType() != typeof(App.Models.FriendDeleteParameter)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendDeleteParameter), instance.GetType());
            }
            int num = instance.user_friend_id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            // Extension data gathered by an earlier Read is written last, after all known fields.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Mirrors the Write above. Field 1 sets user_friend_id, and a repeated field 1 overwrites
        /// the earlier value. Anything else goes to extension data.
        /// </summary>
        private static App.Models.FriendDeleteParameter Read(App.Models.FriendDeleteParameter instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendDeleteParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).user_friend_id = (int)source.ReadInt32();
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendDeleteParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendDeleteParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Writes isSuccess as field 1 unconditionally, so false is encoded as 08 00. Then each
        /// Error is written as a separate field-2 sub-message with header byte 0x12. A null or
        /// empty error list writes nothing for field 2.
        /// </summary>
        private static void Write(App.Models.FriendDeleteResult instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendDeleteResult)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendDeleteResult), instance.GetType());
            }
            bool num = instance.isSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(num, dest);
            if ((instance.error != null)) {
                var tmp = instance.error;
                for (var i = 0; i < tmp.Count; ++i) {
                    var tmp1 = tmp[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem opens a length-delimited frame and EndSubItem closes it,
                    // recording the length of the bytes the nested Write produced. Exactly one
                    // Write must sit between the two calls.
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Field 1 sets isSuccess. Field 2 adds one Error per occurrence, consuming each run of
        /// consecutive field-2 entries in a single pass of the inner do-while.
        /// </summary>
        private static App.Models.FriendDeleteResult Read(App.Models.FriendDeleteResult instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendDeleteResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).isSuccess = (bool)source.ReadBoolean();
                        break;
                    case 2:
                        if ((instance) == null) { (instance) = new App.Models.FriendDeleteResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // Errors are appended to the list already on the instance when there is
                        // one, so a merge keeps earlier errors first.
                        var subValue4 = ((instance).error) ?? (new global::System.Collections.Generic.List<App.Models.Error>());
                        var fieldNumber6 = source.FieldNumber;
                        do {
                            var token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            subValue4.Add(Read((App.Models.Error)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                        } while (source.TryReadFieldHeader(fieldNumber6));
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendDeleteResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendDeleteResult(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Each friend_id is written as its own field-1 varint, the unpacked form. For example, the
        /// list [7, 300] becomes 08 07 08 AC 02. A null list writes nothing.
        /// </summary>
        private static void Write(App.Models.FriendGreetingParameter instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendGreetingParameter)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendGreetingParameter), instance.GetType());
            }
            if ((instance.friend_id != null)) {
                var tmp = instance.friend_id;
            for (var i = 0; i < tmp.Count; ++i) {
                var val = tmp[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Decodes friend_id and tolerates either encoding of a repeated int, so both this file's
        /// unpacked output and packed input from other writers are read.
        /// </summary>
        private static App.Models.FriendGreetingParameter Read(App.Models.FriendGreetingParameter instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendGreetingParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        var subValue1 = ((instance).friend_id) ?? (new global::System.Collections.Generic.List<int>());
                        // Wire type String means a packed block of back-to-back varints. For the
                        // bytes 0A 03 07 AC 02, HasSubValue keeps the loop running until the
                        // 3-byte block is used up, adding 7 and then 300. Any other wire type is
                        // the unpacked form: one value per header, with TryReadFieldHeader
                        // continuing while the next header is field 1 again.
                        if (source.WireType == global::ProtoBuf.WireType.String) {
                            var token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { subValue1.Add((int)source.ReadInt32()); }
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        }
                        else { do { subValue1.Add((int)source.ReadInt32()); } while (source.TryReadFieldHeader(source.FieldNumber)); }
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendGreetingParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendGreetingParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Same layout as the FriendGreetingParameter Write: friend_id as unpacked repeated field
        /// 1, with one varint header per element.
        /// </summary>
        private static void Write(App.Models.FriendGreetingReceiveParameter instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendGreetingReceiveParameter)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendGreetingReceiveParameter), instance.GetType());
            }
            if ((instance.friend_id != null)) {
                var tmp = instance.friend_id;
            for (var i = 0; i < tmp.Count; ++i) {
                var val = tmp[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Decodes friend_id in either packed or unpacked form, exactly as the
        /// FriendGreetingParameter Read does, and sends other field numbers to extension data.
        /// </summary>
        private static App.Models.FriendGreetingReceiveParameter Read(App.Models.FriendGreetingReceiveParameter instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendGreetingReceiveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        var subValue1 = ((instance).friend_id) ?? (new global::System.Collections.Generic.List<int>());
                        if (source.WireType == global::ProtoBuf.WireType.String) {
                            var token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { subValue1.Add((int)source.ReadInt32()); }
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        }
                        else { do { subValue1.Add((int)source.ReadInt32()); } while (source.TryReadFieldHeader(source.FieldNumber)); }
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendGreetingReceiveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendGreetingReceiveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Fields in order: friend_id (1, uint32), game_user (2, sub-message, skipped when null),
        /// guild_name (3, skipped when null or empty), and the two greeting flags (4 and 5). The
        /// flags are always written, even when false.
        /// </summary>
        private static void Write(App.Models.FriendInfo instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendInfo)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendInfo), instance.GetType());
            }
            uint num = instance.friend_id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
            // game_user is held as object so one null check covers it. The cast back to GameUser
            // selects the matching Write overload.
            object val = instance.game_user;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write((App.Models.GameUser)val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            if ((instance.guild_name != null)) {
                object value = instance.guild_name;
                // An empty guild_name is treated like null and omitted. Reading the output back
                // therefore leaves guild_name untouched on the target instance rather than setting
                // it to an empty string.
                if ((value != null && (string)value != "")) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString((string)value, dest);
                }
            }
            bool num1 = instance.can_send_greeting;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(num1, dest);
            bool num2 = instance.can_receive_greeting;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(num2, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Decodes a FriendInfo field by field. Scalars overwrite, the nested game_user merges, and
        /// unknown fields go to extension data.
        /// </summary>
        private static App.Models.FriendInfo Read(App.Models.FriendInfo instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).friend_id = (uint)source.ReadUInt32();
                        break;
                    case 2:
                        if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // The current game_user is passed into the nested Read, so a repeated
                        // field 2 merges into the same object instead of replacing it. The result
                        // is stored back only when it is non-null.
                        object value6 = (instance).game_user;
                        var token7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var val8 = Read((App.Models.GameUser)(value6), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token7, source);
                        if ((val8 != null)) {
                            (instance).game_user = val8;
                        }
                        break;
                    case 3:
                        if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // The string is assigned only when ReadString returns non-null, so a
                        // field-3 entry never clears an existing guild_name to null.
                        object val9 = source.ReadString();
                        if ((val9 != null)) { (instance).guild_name = (string)val9; }
                        break;
                    case 4:
                        if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).can_send_greeting = (bool)source.ReadBoolean();
                        break;
                    case 5:
                        if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).can_receive_greeting = (bool)source.ReadBoolean();
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendInfo(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Writes each FriendInfo as a field-1 sub-message through the FriendInfo Write above. Then
        /// send_greeting_count and receive_greeting_count go out as fields 2 and 3, emitted even
        /// when zero.
        /// </summary>
        private static void Write(App.Models.FriendList instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendList)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendList), instance.GetType());
            }
            if ((instance.friend_info != null)) {
                var tmp = instance.friend_info;
                for (var i = 0; i < tmp.Count; ++i) {
                    var tmp1 = tmp[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            uint num = instance.send_greeting_count;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
            uint num1 = instance.receive_greeting_count;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num1, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Field 1 entries are decoded by the FriendInfo Read with a null instance, so each list
        /// element is a fresh object. Fields 2 and 3 overwrite the two counts.
        /// </summary>
        private static App.Models.FriendList Read(App.Models.FriendList instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendList(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        var subValue2 = ((instance).friend_info) ?? (new global::System.Collections.Generic.List<App.Models.FriendInfo>());
                        // A run of consecutive field-1 entries is consumed in this inner loop. A
                        // later, non-adjacent field-1 entry re-enters this case and is appended
                        // after the earlier ones when the instance already holds a list.
                        var fieldNumber4 = source.FieldNumber;
                        do {
                            var token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            subValue2.Add(Read((App.Models.FriendInfo)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        } while (source.TryReadFieldHeader(fieldNumber4));
                        break;
                    case 2:
                        if ((instance) == null) { (instance) = new App.Models.FriendList(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).send_greeting_count = (uint)source.ReadUInt32();
                        break;
                    case 3:
                        if ((instance) == null) { (instance) = new App.Models.FriendList(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        (instance).receive_greeting_count = (uint)source.ReadUInt32();
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendList(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendList(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Writes two optional sub-messages, user_data as a GameUser (field 1) and friend_data as a
        /// Friend (field 2), each skipped when null. Then come four scalars that are always
        /// written: level, last_login and the two greeted flags.
        /// </summary>
        private static void Write(App.Models.FriendListItem instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendListItem)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendListItem), instance.GetType());
            }
            object num = instance.user_data;
            if (num != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(num, dest);
                Write((App.Models.GameUser)num, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            object val = instance.friend_data;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write((App.Models.Friend)val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
            }
            // level goes through WriteInt32, so a negative value is sign-extended and takes ten
            // bytes on the wire. last_login, written as uint32, stays short for small values.
            int num1 = instance.level;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
            uint num2 = instance.last_login;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num2, dest);
            bool num3 = instance.is_send_greeted;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(num3, dest);
            bool num4 = instance.is_receive_greeted;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(num4, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Sub-messages in fields 1 and 2 merge into the existing user_data and friend_data when
        /// present. Each is assigned back only when the nested Read returns non-null. Scalars in
        /// fields 3 to 6 overwrite.
        /// </summary>
        private static App.Models.FriendListItem Read(App.Models.FriendListItem instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // The existing user_data is handed to the GameUser Read as its starting
                        // instance, so fields already set on it survive unless the input overrides
                        // them.
                        object value7 = instance.user_data;
                        var token8 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var val9 = Read((App.Models.GameUser)(value7), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token8, source);
                        if ((val9 != null)) {
                            instance.user_data = val9;
                        }
                        break;
                    case 2:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        object value10 = instance.friend_data;
                        var token11 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var val12 = Read((App.Models.Friend)(value10), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token11, source);
                        if ((val12 != null)) {
                            instance.friend_data = val12;
                        }
                        break;
                    case 3:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // ReadInt32 matches the WriteInt32 used for level, so negative levels
                        // survive a round trip.
                        instance.level = (int)source.ReadInt32();
                        break;
                    case 4:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        instance.last_login = (uint)source.ReadUInt32();
                        break;
                    case 5:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        instance.is_send_greeted = (bool)source.ReadBoolean();
                        break;
                    case 6:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        instance.is_receive_greeted = (bool)source.ReadBoolean();
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            if ((instance) == null) { (instance) = new App.Models.FriendListItem(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
        /// <summary>
        /// Writes two independent unpacked repeated ints: game_user_id under field 1 (header byte
        /// 08) and user_friend_request_id under field 2 (header byte 10). Every field-1 entry is
        /// written before any field-2 entry. A null list writes nothing for its field.
        /// </summary>
        private static void Write(App.Models.FriendRequestApproveParameter instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(App.Models.FriendRequestApproveParameter)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.FriendRequestApproveParameter), instance.GetType());
            }
            if ((instance.game_user_id != null)) {
            var tmp = instance.game_user_id;
                for (var i = 0; i < tmp.Count; ++i) {
                    var val = tmp[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            if ((instance.user_friend_request_id != null)) {
                var tmp = instance.user_friend_request_id;
                for (var i = 0; i < tmp.Count; ++i) {
                    var val1 = tmp[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Each field accepts packed or unpacked input, as in the greeting parameters. Because
        /// TryReadFieldHeader compares against the current field number, a run of field-1 entries
        /// stops at the first field-2 header, and the outer switch takes over.
        /// </summary>
        private static App.Models.FriendRequestApproveParameter Read(App.Models.FriendRequestApproveParameter instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((instance) == null) { (instance) = new App.Models.FriendRequestApproveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        var subValue3 = ((instance).game_user_id) ?? (new global::System.Collections.Generic.List<int>());
                        // Packed form for field 1: one length-delimited block of varints read
                        // until HasSubValue reports the block is exhausted.
                        if (source.WireType == global::ProtoBuf.WireType.String) {
                            var token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { subValue3.Add((int)source.ReadInt32()); }
                            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                        }
                        else { do { subValue3.Add((int)source.ReadInt32()); } while (source.TryReadFieldHeader(source.FieldNumber)); }
                        break;
                    case 2:
                        if ((instance) == null) { (instance) = new App.Models.FriendRequestApproveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        // Field 2 uses the same two-way decoding, appending to
                        // user_friend_request_id when the instance already has that list.
                        var subValue10 = ((instance).user_friend_request_id) ?? (new global::System.Collections.Generic.List<int>());
                        if (source.WireType == global::ProtoBuf.WireType.String) {
                            var token11 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) { subValue10.Add((int)source.ReadInt32()); }
                            global::ProtoBuf.ProtoReader.EndSubItem(token11, source);
                        }
                        else { do { subValue10.Add((int)source.ReadInt32()); } while (source.TryReadFieldHeader(source.FieldNumber)); }
                        break;
                    default:
                        if ((instance) == null) { (instance) = new App.Models.FriendRequestApproveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            }
            // An input with no fields still returns a new parameter object, with both lists left
            // as the constructor set them.
            if ((instance) == null) { (instance) = new App.Models.FriendRequestApproveParameter(); global::ProtoBuf.ProtoReader.NoteObject((object)(instance), source); }
            return instance;
        }
}
