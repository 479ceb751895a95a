/*
 * Converts several model types to and from the protobuf wire format, with one Write and one Read
 * overload per type that a ProtoBuf TypeModel subclass dispatches to. Each Write emits its known
 * fields as tagged values in fixed order, wraps nested models in length-prefixed sub-items by
 * calling the matching Write overload, and then appends any unknown fields kept from an earlier
 * read. Each Read loops over field headers until the current message or sub-item ends, creates the
 * target object lazily and registers it with the reader, and merges values into an existing
 * instance when one is passed in. UnitSlot nests a Unit, and UserProfile nests a Unit and a Guild,
 * so a single call can recurse through several overloads.
 */
using System;

    public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
    {
        // helper APIs
        private static void Write(App.Models.Unit obj, ProtoBuf.ProtoWriter dest)
        {
            // obj must be non-null because GetType is called on it. Only the exact type is
            // accepted: a derived instance throws here rather than being written with the base
            // type's fields, since this writer has no subtype fields.
            if((object)obj.GetType() != typeof(App.Models.Unit))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Unit), obj.GetType());
            // The id is written even when it is zero. Field 1 with wire type Variant gives the tag
            // byte (1 << 3) | 0 = 0x08, so id 300 goes out as 08 AC 02. A negative int32 is
            // sign-extended, which makes its varint ten bytes long.
            int tmp1 = obj.id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32((int)tmp1, dest);
            App.Models.Character tmp2 = obj.character;
            // A null character writes nothing at all, so a reader leaves its own character value
            // as it was.
            if(tmp2 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the nested write so the nested message gets
                // a length prefix; the token must be passed back to EndSubItem on the same writer,
                // and the pair must stay balanced.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp2, dest);
                Write(tmp2, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // breakLimit, level, experience, favorite and acquisitionAt are written on every call,
            // zero and false included, so their bytes are present even at default values.
            uint tmp3 = obj.breakLimit;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp3, dest);
            uint tmp4 = obj.level;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp4, dest);
            uint tmp5 = obj.experience;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp5, dest);
            bool tmp6 = obj.favorite;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean((bool)tmp6, dest);
            uint tmp7 = obj.acquisitionAt;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp7, dest);
            bool tmp8 = obj.isOwner;
            // isOwner is emitted only when true. A false value leaves no bytes, so a reader keeps
            // whatever isOwner held on its target object, which is the constructor's value for a
            // freshly created Unit.
            if(tmp8)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean((bool)tmp8, dest);
            }
            App.Models.CharacterStatus tmp9 = obj.status;
            if(tmp9 != null)
            {
                // Field 100 does not fit in a one-byte tag: (100 << 3) | 2 = 802, which is
                // varint-encoded as A2 06 before the length-prefixed status message.
                ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp9, dest);
                Write(tmp9, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Unknown fields captured by Read's default branch are re-emitted after the known
            // ones, so data with field numbers this code does not handle survives a
            // read-then-write round trip.
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads a Unit from the current message or sub-item. If obj is non-null its fields are
        /// overwritten or merged in place and the same instance is returned; if null, a new Unit is
        /// created.
        /// </summary>
        private static App.Models.Unit Read(App.Models.Unit obj, ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item,
            // which ends the loop; the field number alone picks the branch.
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        // The object is created lazily on the first field and passed to
                        // NoteObject, so the reader can resolve references to it. Every branch
                        // repeats this check because any field may come first.
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        int tmp0 = source.ReadInt32();
                        obj.id = tmp0;
                        break;
                    case 2:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        // The existing character is handed to the nested Read, so a repeated field
                        // 2 merges into the same Character instead of replacing it.
                        App.Models.Character tmp1 = obj.character;
                        ProtoBuf.SubItemToken sub1 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.Character newVal1 = Read(tmp1, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub1, source);
                        // The property is assigned only when the nested Read returns an object; a
                        // null result leaves the current character unchanged.
                        if (newVal1 != null)
                            obj.character = newVal1;
                        break;
                    case 3:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        // A scalar that occurs more than once is simply overwritten, so the last
                        // occurrence wins; for example, level 5 followed by level 7 leaves 7.
                        uint tmp2 = source.ReadUInt32();
                        // SetValue:uint
                        obj.breakLimit = tmp2;
                        break;
                    case 4:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        uint tmp3 = source.ReadUInt32();
                        // SetValue:uint
                        obj.level = tmp3;
                        break;
                    case 5:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        uint tmp4 = source.ReadUInt32();
                        // SetValue:uint
                        obj.experience = tmp4;
                        break;
                    case 6:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        bool tmp5 = source.ReadBoolean();
                        // SetValue:bool
                        obj.favorite = tmp5;
                        break;
                    case 7:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        uint tmp6 = source.ReadUInt32();
                        // SetValue:uint
                        obj.acquisitionAt = tmp6;
                        break;
                    case 8:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        bool tmp7 = source.ReadBoolean();
                        // SetValue:bool
                        obj.isOwner = tmp7;
                        break;
                    case 100:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        // status is merged the same way as character: the current value is read
                        // into, and the property is replaced only by a non-null result.
                        App.Models.CharacterStatus tmp8 = obj.status;
                        ProtoBuf.SubItemToken sub8 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.CharacterStatus newVal8 = Read(tmp8, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub8, source);
                        if (newVal8 != null)
                            obj.status = newVal8;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
                        // Any field number not listed, such as 9 or 99, is stored on obj as
                        // extension data rather than dropped, and the Write overload appends it
                        // again.
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            // An empty message produces no field headers, so this still returns a new, registered
            // Unit instead of null when no object was passed in.
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.Unit(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UnitEquipment; equipmentID is always present, site only when non-null.
        /// </summary>
        private static void Write(App.Models.UnitEquipment obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UnitEquipment))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UnitEquipment), obj.GetType());
            string tmp1 = obj.site;
            // Only null skips site; an empty string is still written, as tag 0x0A followed by a
            // zero length byte.
            if(tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
            }
            uint tmp2 = obj.equipmentID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp2, dest);
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads UnitEquipment fields into obj, creating it on the first field when obj is null.
        /// </summary>
        private static App.Models.UnitEquipment Read(App.Models.UnitEquipment obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitEquipment(), source);
                        string tmp0 = source.ReadString();
                        // The null check keeps an existing site when ReadString yields null; an
                        // empty string from the wire does replace it.
                        if (tmp0 != null)
                            obj.site = tmp0;
                        break;
                    case 2:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitEquipment(), source);
                        uint tmp1 = source.ReadUInt32();
                        // SetValue:uint
                        obj.equipmentID = tmp1;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitEquipment(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitEquipment(), source);
            return obj;
        }

        /// <summary>
        /// Writes a UnitSlot, whose only known field is a nested Unit sent through the Unit
        /// overload as sub-item 1.
        /// </summary>
        private static void Write(App.Models.UnitSlot obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UnitSlot))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UnitSlot), obj.GetType());
            App.Models.Unit tmp1 = obj.unit;
            // A null unit leaves the slot as an empty message apart from any extension data.
            if(tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp1, dest);
                Write(tmp1, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads a UnitSlot; its unit field is filled through the Unit Read overload, which can
        /// itself recurse into Character and CharacterStatus.
        /// </summary>
        private static App.Models.UnitSlot Read(App.Models.UnitSlot obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitSlot(), source);
                        // The slot's current unit, if any, is the merge target, so fields absent
                        // from this sub-item keep their earlier values.
                        App.Models.Unit tmp0 = obj.unit;
                        ProtoBuf.SubItemToken sub0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.Unit newVal0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub0, source);
                        if (newVal0 != null)
                            obj.unit = newVal0;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitSlot(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UnitSlot(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UpdateGuildResult: the guild and error sub-items appear only when set, while
        /// isSuccess is written on every call.
        /// </summary>
        private static void Write(App.Models.UpdateGuildResult obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UpdateGuildResult))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UpdateGuildResult), obj.GetType());
            App.Models.Guild tmp1 = obj.guild;
            if(tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp1, dest);
                Write(tmp1, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            bool tmp2 = obj.isSuccess;
            // isSuccess goes out as field 2 even when false, as the two bytes 10 00.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean((bool)tmp2, dest);
            App.Models.Error tmp3 = obj.error;
            // error is written independently of isSuccess; both can be present, or neither, in the
            // same message.
            if(tmp3 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
                Write(tmp3, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads an UpdateGuildResult, merging nested guild and error into any existing instances
        /// on obj.
        /// </summary>
        private static App.Models.UpdateGuildResult Read(App.Models.UpdateGuildResult obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateGuildResult(), source);
                        App.Models.Guild tmp0 = obj.guild;
                        ProtoBuf.SubItemToken sub0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The current guild is the merge target; a null return leaves obj.guild as
                        // it was.
                        App.Models.Guild newVal0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub0, source);
                        if (newVal0 != null)
                            obj.guild = newVal0;
                        break;
                    case 2:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateGuildResult(), source);
                        bool tmp1 = source.ReadBoolean();
                        // SetValue:bool
                        obj.isSuccess = tmp1;
                        break;
                    case 3:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateGuildResult(), source);
                        App.Models.Error tmp2 = obj.error;
                        ProtoBuf.SubItemToken sub2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // error is merged the same way as guild.
                        App.Models.Error newVal2 = Read(tmp2, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub2, source);
                        if (newVal2 != null)
                            obj.error = newVal2;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateGuildResult(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateGuildResult(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UpdateLockCharacterParameter whose single bool field is always emitted.
        /// </summary>
        private static void Write(App.Models.UpdateLockCharacterParameter obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UpdateLockCharacterParameter))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UpdateLockCharacterParameter), obj.GetType());
            // @lock is the C# verbatim identifier for a member named lock. true goes out as 08 01
            // and false as 08 00.
            bool tmp1 = obj.@lock;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean((bool)tmp1, dest);
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads the lock flag; a message with no field 1 leaves it at whatever value the target
        /// object already had.
        /// </summary>
        private static App.Models.UpdateLockCharacterParameter Read(App.Models.UpdateLockCharacterParameter obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateLockCharacterParameter(), source);
                        bool tmp0 = source.ReadBoolean();
                        // SetValue:bool
                        obj.@lock = tmp0;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateLockCharacterParameter(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateLockCharacterParameter(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UpdateUserBirthParameter, with year as field 1 and month as field 2, both
        /// always emitted.
        /// </summary>
        private static void Write(App.Models.UpdateUserBirthParameter obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UpdateUserBirthParameter))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UpdateUserBirthParameter), obj.GetType());
            // Any uint value is written as given; for example, year 1990 encodes as the varint C6
            // 0F after tag 08.
            uint tmp1 = obj.year;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp1, dest);
            uint tmp2 = obj.month;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32((uint)tmp2, dest);
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads year and month as raw uints and stores them as received.
        /// </summary>
        private static App.Models.UpdateUserBirthParameter Read(App.Models.UpdateUserBirthParameter obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateUserBirthParameter(), source);
                        uint tmp0 = source.ReadUInt32();
                        // SetValue:uint
                        obj.year = tmp0;
                        break;
                    case 2:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateUserBirthParameter(), source);
                        uint tmp1 = source.ReadUInt32();
                        // SetValue:uint
                        obj.month = tmp1;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateUserBirthParameter(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UpdateUserBirthParameter(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UserCreateParameter using field numbers 1, 3, 4 and 5; no known field is
        /// numbered 2.
        /// </summary>
        private static void Write(App.Models.UserCreateParameter obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UserCreateParameter))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UserCreateParameter), obj.GetType());
            string tmp1 = obj.type;
            // type is skipped only when null, so an empty string is still written as field 1.
            if(tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
            }
            string tmp2 = obj.password;
            // password is skipped when null or empty, so an empty password leaves no bytes and the
            // reader keeps its own value.
            if(tmp2 != null && tmp2 != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
            }
            string tmp3 = obj.name;
            // name, like type, is written even when empty, so the reader receives an explicit
            // empty string.
            if(tmp3 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp3, dest);
            }
            string tmp4 = obj.textID;
            // textID follows the password rule: null and empty both produce no field 5.
            if(tmp4 != null && tmp4 != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp4, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads an UserCreateParameter; each string field replaces the current value only when
        /// ReadString returns non-null.
        /// </summary>
        private static App.Models.UserCreateParameter Read(App.Models.UserCreateParameter obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserCreateParameter(), source);
                        string tmp0 = source.ReadString();
                        if (tmp0 != null)
                            obj.type = tmp0;
                        break;
                    // Field 3 fills password; case numbering matches the tags used by the Write
                    // overload above.
                    case 3:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserCreateParameter(), source);
                        string tmp1 = source.ReadString();
                        if (tmp1 != null)
                            obj.password = tmp1;
                        break;
                    case 4:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserCreateParameter(), source);
                        string tmp2 = source.ReadString();
                        if (tmp2 != null)
                            obj.name = tmp2;
                        break;
                    case 5:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserCreateParameter(), source);
                        string tmp3 = source.ReadString();
                        if (tmp3 != null)
                            obj.textID = tmp3;
                        break;
                    default:
                        // A field numbered 2, like any other unlisted number, lands here and is
                        // kept as extension data.
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserCreateParameter(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserCreateParameter(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UserIcon: id is always emitted as field 1, and resourceId is emitted as field
        /// 2 only when non-null.
        /// </summary>
        private static void Write(App.Models.UserIcon obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UserIcon))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UserIcon), obj.GetType());
            int tmp1 = obj.id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // id uses the same signed int32 varint encoding as Unit.id, so negative ids take ten
            // bytes.
            ProtoBuf.ProtoWriter.WriteInt32((int)tmp1, dest);
            string tmp2 = obj.resourceId;
            if(tmp2 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads an UserIcon, creating it lazily and registering it with the reader on the first
        /// field.
        /// </summary>
        private static App.Models.UserIcon Read(App.Models.UserIcon obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserIcon(), source);
                        int tmp0 = source.ReadInt32();
                        obj.id = tmp0;
                        break;
                    case 2:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserIcon(), source);
                        string tmp1 = source.ReadString();
                        // An absent resourceId or a null read keeps the existing value.
                        if (tmp1 != null)
                            obj.resourceId = tmp1;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserIcon(), source);
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserIcon(), source);
            return obj;
        }

        /// <summary>
        /// Writes an UserProfile: four optional nested models as fields 1 to 4, then two bools that
        /// are always emitted.
        /// </summary>
        private static void Write(App.Models.UserProfile obj, ProtoBuf.ProtoWriter dest)
        {
            if((object)obj.GetType() != typeof(App.Models.UserProfile))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.UserProfile), obj.GetType());
            App.Models.ArenaStatus tmp1 = obj.arenaStatus;
            if(tmp1 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp1, dest);
                Write(tmp1, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            App.Models.GameUser tmp2 = obj.gameUser;
            if(tmp2 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp2, dest);
                Write(tmp2, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // partnerCharacter is a Unit and goes through the Unit writer, so its own Character
            // and CharacterStatus sub-items are nested one level deeper.
            App.Models.Unit tmp3 = obj.partnerCharacter;
            if(tmp3 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
                Write(tmp3, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            App.Models.Guild tmp4 = obj.guild;
            if(tmp4 != null)
            {
                // guild shares its writer with UpdateGuildResult.guild, so both encode a Guild the
                // same way.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp4, dest);
                Write(tmp4, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            bool tmp5 = obj.existsNewUserIcon;
            // existsNewUserIcon and existsNewSpecialUserIcon are written even when false, unlike
            // Unit.isOwner.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean((bool)tmp5, dest);
            bool tmp6 = obj.existsNewSpecialUserIcon;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean((bool)tmp6, dest);
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads an UserProfile, merging each nested sub-item into the object already held in the
        /// matching property.
        /// </summary>
        private static App.Models.UserProfile Read(App.Models.UserProfile obj, ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        App.Models.ArenaStatus tmp0 = obj.arenaStatus;
                        ProtoBuf.SubItemToken sub0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.ArenaStatus newVal0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub0, source);
                        if (newVal0 != null)
                            obj.arenaStatus = newVal0;
                        break;
                    case 2:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        App.Models.GameUser tmp1 = obj.gameUser;
                        ProtoBuf.SubItemToken sub1 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.GameUser newVal1 = Read(tmp1, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub1, source);
                        if (newVal1 != null)
                            obj.gameUser = newVal1;
                        break;
                    case 3:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        App.Models.Unit tmp2 = obj.partnerCharacter;
                        ProtoBuf.SubItemToken sub2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The partner Unit is read with the Unit Read overload; an existing
                        // partnerCharacter is updated in place instead of replaced.
                        App.Models.Unit newVal2 = Read(tmp2, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub2, source);
                        if (newVal2 != null)
                            obj.partnerCharacter = newVal2;
                        break;
                    case 4:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        App.Models.Guild tmp3 = obj.guild;
                        ProtoBuf.SubItemToken sub3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        App.Models.Guild newVal3 = Read(tmp3, source);
                        ProtoBuf.ProtoReader.EndSubItem(sub3, source);
                        if (newVal3 != null)
                            obj.guild = newVal3;
                        break;
                    case 5:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        // A repeated field 5 overwrites the earlier value, so the last occurrence
                        // decides the flag.
                        bool tmp4 = source.ReadBoolean();
                        // SetValue:bool
                        obj.existsNewUserIcon = tmp4;
                        break;
                    case 6:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        bool tmp5 = source.ReadBoolean();
                        // SetValue:bool
                        obj.existsNewSpecialUserIcon = tmp5;
                        break;
                    default:
                        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
                        // Unknown fields on the profile are kept here and written again after
                        // field 6 by the Write overload.
                        source.AppendExtensionData(obj);
                        break;
                }
            }
            // An empty profile message still returns a new UserProfile, so callers never receive
            // null from this overload.
            if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new App.Models.UserProfile(), source);
            return obj;
        }

    }

