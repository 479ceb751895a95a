public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes an ArenaReward.Content as a sequence of protobuf fields to dest. Each scalar is
    /// written as a field header plus a varint, and fields are always written in ascending
    /// field-number order. Example: virtualCurrencyAmount 300 gives header byte 0x08 ((1 &lt;&lt;
    /// 3) | 0), then the varint bytes 0xAC 0x02.
    /// </summary>
    private static void Write(global::App.Models.ArenaReward.Content obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The type check compares exact Type identity, so a subclass instance is rejected before
        // anything reaches dest. This method only knows the declared fields, and would otherwise
        // drop whatever a derived type adds.
        if (((object)obj.GetType() != (object)typeof(global::App.Models.ArenaReward.Content))) ThrowUnexpectedSubtype(typeof(global::App.Models.ArenaReward.Content), obj.GetType());
        global::System.UInt32 val;
        // Both uint fields are written unconditionally, even when zero, so a zero amount still
        // costs a header byte plus one value byte on the wire.
        val = obj.virtualCurrencyAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
        global::System.UInt32 val0;
        val0 = obj.subCurrencyAmount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        // Unknown fields captured when this object was read (the default branch in Read) are
        // re-emitted after the known fields. This keeps a read-then-write round trip from losing
        // fields the model does not declare.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads fields into obj with merge semantics. If obj is non-null, only the fields present in
    /// the stream are overwritten and the others keep their values. If obj is null, an instance is
    /// created on demand.
    /// </summary>
    private static global::App.Models.ArenaReward.Content Read(global::App.Models.ArenaReward.Content obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
        // ends the loop. Fields may arrive in any order, and a field that repeats simply
        // overwrites the earlier value.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // An instance is created lazily on the first field and registered with the
                        // reader through NoteObject. Every case repeats this check because any
                        // field number may be the first one seen.
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaReward.Content(), source);
                        global::System.UInt32 val;
                        val = source.ReadUInt32();
                        obj.virtualCurrencyAmount = val;
                        break;
                    }
                case 2:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaReward.Content(), source);
                        global::System.UInt32 val0;
                        val0 = source.ReadUInt32();
                        obj.subCurrencyAmount = val0;
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaReward.Content(), source);
                        // Field numbers this type does not declare are stored in the object's
                        // extension data instead of being skipped, so Write can append them again
                        // later.
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // A message with no fields at all still yields a fresh instance, so the caller never gets
        // null back from this method.
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaReward.Content(), source);
        return obj;
    }
    /// <summary>
    /// Writes ArenaStatus: a bool, five uints, an optional string and an optional nested GameStatus
    /// message. Field numbers 1 through 8 are written in order, and the scalars are written even
    /// when they hold default values.
    /// </summary>
    private static void Write(global::App.Models.ArenaStatus obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.ArenaStatus))) ThrowUnexpectedSubtype(typeof(global::App.Models.ArenaStatus), obj.GetType());
        global::System.Boolean val;
        val = obj.isBeginnerClass;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // A bool is encoded as a varint, so true becomes the single byte 1 and false becomes 0.
        global::ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
        global::System.UInt32 val0;
        val0 = obj.classID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        {
            global::System.String valName = obj.className;
            // A null className is left out entirely, while an empty string is still written as a
            // zero-length value. The header for field 3 with wire type String is the byte 0x1A ((3
            // << 3) | 2).
            if ((valName != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(valName, dest);
            }
        }
        global::System.UInt32 val1;
        val1 = obj.totalRankingNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val1, dest);
        global::System.UInt32 val2;
        val2 = obj.rankingPoint;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val2, dest);
        global::System.UInt32 val3;
        val3 = obj.needRpForNextArenaClass;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val3, dest);
        global::System.UInt32 val4;
        val4 = obj.winningStreakNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val4, dest);
        {
            global::App.Models.ArenaStatus.GameStatus val5 = obj.gameStatus;
            // The nested GameStatus is written as a length-delimited field 8. StartSubItem and
            // EndSubItem bracket the inner Write so the writer can fill in the sub-message length,
            // and the token must be handed back to the same writer in matching order.
            if ((val5 != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val5, dest);
                Write(val5, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads ArenaStatus fields into obj, following the same lazy-create and merge pattern as the
    /// other Read methods in this class. Nested field 8 goes through the GameStatus Read overload.
    /// </summary>
    private static global::App.Models.ArenaStatus Read(global::App.Models.ArenaStatus obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.Boolean val;
                        val = source.ReadBoolean();
                        obj.isBeginnerClass = val;
                        break;
                    }
                case 2:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.UInt32 val0;
                        val0 = source.ReadUInt32();
                        obj.classID = val0;
                        break;
                    }
                case 3:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.String val1;
                        val1 = source.ReadString();
                        // A null string from the reader leaves any existing className in place
                        // instead of overwriting it.
                        if ((val1 != null)) obj.className = val1;
                        break;
                    }
                case 4:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.UInt32 val1;
                        val1 = source.ReadUInt32();
                        obj.totalRankingNumber = val1;
                        break;
                    }
                case 5:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.UInt32 val2;
                        val2 = source.ReadUInt32();
                        obj.rankingPoint = val2;
                        break;
                    }
                case 6:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.UInt32 val3;
                        val3 = source.ReadUInt32();
                        obj.needRpForNextArenaClass = val3;
                        break;
                    }
                case 7:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        global::System.UInt32 val4;
                        val4 = source.ReadUInt32();
                        obj.winningStreakNumber = val4;
                        break;
                    }
                case 8:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        // The existing gameStatus is passed into the nested Read, so its fields
                        // merge into that instance. If field 8 appears twice, the second payload
                        // adds to the first one instead of replacing it.
                        global::App.Models.ArenaStatus.GameStatus val5 = obj.gameStatus;
                        // StartSubItem limits the reader to the sub-message's length prefix. That
                        // is why the nested Read loop sees ReadFieldHeader return 0 at the
                        // sub-message end instead of reading on into ArenaStatus fields.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        val5 = Read(val5, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // The nested Read never returns null, so this assignment always stores the
                        // merged or newly created GameStatus.
                        if ((val5 != null)) obj.gameStatus = val5;
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus(), source);
        return obj;
    }
    /// <summary>
    /// Writes the three GameStatus counters as fields 1 to 3, each always present. The code does
    /// not check how gameCount, winCount and loseCount relate to each other. Its output is framed
    /// by the caller's StartSubItem and EndSubItem.
    /// </summary>
    private static void Write(global::App.Models.ArenaStatus.GameStatus obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.ArenaStatus.GameStatus))) ThrowUnexpectedSubtype(typeof(global::App.Models.ArenaStatus.GameStatus), obj.GetType());
        global::System.UInt32 val;
        val = obj.gameCount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
        global::System.UInt32 val0;
        val0 = obj.winCount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        global::System.UInt32 val1;
        val1 = obj.loseCount;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val1, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads GameStatus counters into obj. The ArenaStatus reader calls it with either the existing
    /// nested instance or null, and the reader is already limited to the sub-message bounds at that
    /// point.
    /// </summary>
    private static global::App.Models.ArenaStatus.GameStatus Read(global::App.Models.ArenaStatus.GameStatus obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus.GameStatus(), source);
                        global::System.UInt32 val;
                        val = source.ReadUInt32();
                        obj.gameCount = val;
                        break;
                    }
                case 2:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus.GameStatus(), source);
                        global::System.UInt32 val0;
                        val0 = source.ReadUInt32();
                        obj.winCount = val0;
                        break;
                    }
                case 3:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus.GameStatus(), source);
                        global::System.UInt32 val1;
                        val1 = source.ReadUInt32();
                        obj.loseCount = val1;
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus.GameStatus(), source);
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ArenaStatus.GameStatus(), source);
        return obj;
    }
    /// <summary>
    /// Writes AuthParameter: the signed Int32 id as field 1, and the password as field 2 only when
    /// it is non-null. Under protobuf varint encoding a negative id is sign-extended and takes ten
    /// bytes, while small positive ids take one or two bytes.
    /// </summary>
    private static void Write(global::App.Models.AuthParameter obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.AuthParameter))) ThrowUnexpectedSubtype(typeof(global::App.Models.AuthParameter), obj.GetType());
        global::System.Int32 val;
        val = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        {
            global::System.String val0 = obj.password;
            // A null password produces no field 2 at all. A reader given that output therefore
            // keeps whatever password its target instance already holds.
            if ((val0 != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val0, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads AuthParameter fields into obj. An absent password field leaves the existing value, or
    /// the constructor default, in place.
    /// </summary>
    private static global::App.Models.AuthParameter Read(global::App.Models.AuthParameter obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthParameter(), source);
                        global::System.Int32 val;
                        val = source.ReadInt32();
                        obj.id = val;
                        break;
                    }
                case 2:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthParameter(), source);
                        global::System.String val0;
                        val0 = source.ReadString();
                        // A null string from the reader does not overwrite the current password.
                        if ((val0 != null)) obj.password = val0;
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthParameter(), source);
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthParameter(), source);
        return obj;
    }
    /// <summary>
    /// Writes AuthUser, which carries only the Int32 id as field 1, followed by any retained
    /// unknown fields.
    /// </summary>
    private static void Write(global::App.Models.AuthUser obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.AuthUser))) ThrowUnexpectedSubtype(typeof(global::App.Models.AuthUser), obj.GetType());
        global::System.Int32 val;
        val = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads AuthUser. Only field 1 is recognised, and every other field number is kept as
    /// extension data.
    /// </summary>
    private static global::App.Models.AuthUser Read(global::App.Models.AuthUser obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthUser(), source);
                        global::System.Int32 val;
                        val = source.ReadInt32();
                        obj.id = val;
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthUser(), source);
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // An empty AuthUser payload still returns a new instance, with id at whatever the
        // constructor sets.
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.AuthUser(), source);
        return obj;
    }
    /// <summary>
    /// Writes Badge: the imageID string as field 1 only when it is non-null, then position as field
    /// 2, which is always written.
    /// </summary>
    private static void Write(global::App.Models.Badge obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.Badge))) ThrowUnexpectedSubtype(typeof(global::App.Models.Badge), obj.GetType());
        {
            global::System.String val = obj.imageID;
            if ((val != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        global::System.UInt32 val0;
        val0 = obj.position;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads Badge fields into obj, keeping the existing imageID when the reader yields null for
    /// field 1.
    /// </summary>
    private static global::App.Models.Badge Read(global::App.Models.Badge obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Badge(), source);
                        global::System.String val;
                        val = source.ReadString();
                        if ((val != null)) obj.imageID = val;
                        break;
                    }
                case 2:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Badge(), source);
                        global::System.UInt32 val0;
                        val0 = source.ReadUInt32();
                        obj.position = val0;
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Badge(), source);
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Badge(), source);
        return obj;
    }
    /// <summary>
    /// Writes Battle: id as field 1, then every Wave as field 2 and every Enemy as field 3. The
    /// lists are written as repeated fields, not packed, so each element gets its own header and
    /// length-prefixed sub-message.
    /// </summary>
    private static void Write(global::App.Models.Battle obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.Battle))) ThrowUnexpectedSubtype(typeof(global::App.Models.Battle), obj.GetType());
        global::System.Int32 id = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        {
            global::System.Collections.Generic.List<global::App.Models.Wave> waves = obj.waves;
            // A null list writes nothing, and so does an empty list. The wire format therefore
            // carries no difference between the two.
            if ((waves != null))
            {
                global::System.Collections.Generic.List<global::App.Models.Wave>.Enumerator en = waves.GetEnumerator();
                while (en.MoveNext())
                {
                    // The header is written once per element, inside the loop. A list of three
                    // waves yields three field-2 entries in a row, which the reader's
                    // TryReadFieldHeader loop consumes in one pass.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::App.Models.Wave item = en.Current;
                    // Each element is wrapped in its own StartSubItem and EndSubItem pair so it
                    // gets its own length prefix. The Wave overload of Write does the inner
                    // encoding.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Enemies follow the same per-element framing under field 3, after all the waves have
            // been written.
            global::System.Collections.Generic.List<global::App.Models.Enemy> enemies = obj.enemies;
            if ((enemies != null))
            {
                global::System.Collections.Generic.List<global::App.Models.Enemy>.Enumerator en0 = enemies.GetEnumerator();
                while (en0.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::App.Models.Enemy item0 = en0.Current;
                    global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoWriter.StartSubItem(item0, dest);
                    Write(item0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            }
        }
        // Retained unknown fields are appended after both lists.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads Battle fields into obj. Repeated fields 2 and 3 are read element by element, with each
    /// element decoded through its own sub-item.
    /// </summary>
    private static global::App.Models.Battle Read(global::App.Models.Battle obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Battle(), source);
                        global::System.Int32 val;
                        val = source.ReadInt32();
                        obj.id = val;
                        break;
                    }
                case 2:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Battle(), source);
                        // Elements are appended to the list already held in obj.waves, so reading
                        // into an existing Battle adds to its waves rather than replacing them.
                        global::System.Collections.Generic.List<global::App.Models.Wave> val0 = obj.waves;
                        if ((val0 == null)) val0 = new global::System.Collections.Generic.List<global::App.Models.Wave>();
                        {
                            // fNum holds the field number just read, here 2. TryReadFieldHeader
                            // then continues only while the next header carries that same number,
                            // so a run of consecutive elements is read in one case visit.
                            int fNum = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken val1_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Null is passed so every element is a new Wave instance, not a
                                // merge into an earlier one.
                                global::App.Models.Wave val1 = Read((global::App.Models.Wave)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(val1_token, source);
                                // The element is added after EndSubItem has restored the outer
                                // reader bounds, ready for the next header check.
                                val0.Add(val1);
                            } while (source.TryReadFieldHeader(fNum));
                        }
                        break;
                    }
                case 3:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Battle(), source);
                        // Enemies use the same pattern under field 3. Elements go into the list
                        // taken from obj.enemies, and each one is read as a fresh Enemy.
                        global::System.Collections.Generic.List<global::App.Models.Enemy> val0_0 = obj.enemies;
                        if ((val0_0 == null)) val0_0 = new global::System.Collections.Generic.List<global::App.Models.Enemy>();
                        {
                            // If field-3 entries are split by other fields in the stream, the loop
                            // stops at the first different header. Case 3 is then entered again
                            // later and appends the remaining elements to the same list.
                            int fNum = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken val1_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::App.Models.Enemy val1 = Read((global::App.Models.Enemy)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(val1_token, source);
                                val0_0.Add(val1);
                            } while (source.TryReadFieldHeader(fNum));
                        }
                        break;
                    }
                default:
                    {
                        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Battle(), source);
                        source.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if ((obj == null)) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.Battle(), source);
        return obj;
    }
    /// <summary>
    /// Writes BattleCharacter fields 1, 10 to 16, 20 to 23 and 30 in that order. The gaps are just
    /// unused numbers and cost nothing on the wire. Optional strings and sub-messages are skipped
    /// when null, and the two enum fields are checked against a fixed set of values.
    /// </summary>
    private static void Write(global::App.Models.BattleCharacter obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)obj.GetType() != (object)typeof(global::App.Models.BattleCharacter))) ThrowUnexpectedSubtype(typeof(global::App.Models.BattleCharacter), obj.GetType());
        {
            global::System.String val = obj.resourceID;
            // A null resourceID writes nothing, while an empty string is written as a zero-length
            // field 1.
            if ((val != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            global::System.String val0 = obj.name;
            if ((val0 != null))
            {
                // Field 10's header is the single byte 0x52 ((10 << 3) | 2). Numbers up to 15 keep
                // one-byte headers.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val0, dest);
            }
        }
        global::App.Models.CharacterGroupMaster.Element val1 = obj.element;
        // The field-11 header goes out before the enum value is checked. An unlisted value
        // therefore throws with the header already written to dest.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
        // Each listed Element value, 0 through 6, is written as that same integer through
        // WriteInt32. Any other numeric value takes the default branch.
        switch (val1)
        {
            case (global::App.Models.CharacterGroupMaster.Element)0:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.Element)1:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.Element)2:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.Element)3:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.Element)4:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.Element)5:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.Element)6:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
                break;
            }
            default:
            {
                // ThrowEnumException is reached for any Element outside 0 to 6, for example a
                // value made by casting 7. Serialization of this object stops at that point.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val1);
                break;
            }
        }
        global::App.Models.CharacterGroupMaster.UnitType val2 = obj.unitType;
        // UnitType is handled like Element, but only the values 0 through 4 are accepted.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
        switch (val2)
        {
            case (global::App.Models.CharacterGroupMaster.UnitType)0:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.UnitType)1:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.UnitType)2:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.UnitType)3:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                break;
            }
            case (global::App.Models.CharacterGroupMaster.UnitType)4:
            {
                global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
                break;
            }
            default:
            {
                // A UnitType outside 0 to 4 throws here, after the field-12 header has already
                // been written.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val2);
                break;
            }
        }
        global::System.UInt32 level = obj.level;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
        // level is always written, even when it is zero.
        global::ProtoBuf.ProtoWriter.WriteUInt32(level, dest);
        {
            global::System.Collections.Generic.List<global::App.Models.DropableItem> dropItems = obj.dropItems;
            // Each DropableItem becomes its own length-delimited field 14. A null list and an
            // empty list both write nothing.
            if ((dropItems != null))
            {
                global::System.Collections.Generic.List<global::App.Models.DropableItem>.Enumerator en = dropItems.GetEnumerator();
                while (en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                    global::App.Models.DropableItem item = en.Current;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        global::System.UInt32 dropGold = obj.dropGold;
        // dropGold is the only scalar here that is left out when zero. A reader then sees no field
        // 15 and keeps its own default, whereas a zero level is still sent.
        if ((dropGold != (global::System.UInt32)0))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(dropGold, dest);
        }
        {
            global::App.Models.CharacterStatus status = obj.status;
            if ((status != null))
            {
                // Field 16's header is two varint bytes, 0x82 0x01, because (16 << 3) | 2 = 130 no
                // longer fits in seven bits. That applies to every field number from 16 up.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoWriter.StartSubItem(status, dest);
                // The CharacterStatus sub-message is written only when status is non-null, and the
                // Write overload for CharacterStatus produces its bytes.
                Write(status, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
            }
        }
        {
            global::App.Models.Skill skill = obj.skill;
            if ((skill != null))
            {
                // A single Skill is written as field 20, apart from the Skill lists that follow.
                // The reader tells them apart only by field number.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(skill, dest);
                Write(skill, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token1, dest);
            }
        }
        {
            // activeSkills (field 21) and autoSkills (field 22) hold the same element type.
            // Swapping their field numbers would silently move skills between the two lists on the
            // reading side.
            global::System.Collections.Generic.List<global::App.Models.Skill> activeSkills = obj.activeSkills;
            if ((activeSkills != null))
            {
                global::System.Collections.Generic.List<global::App.Models.Skill>.Enumerator en0 = activeSkills.GetEnumerator();
                while (en0.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                    global::App.Models.Skill item0 = en0.Current;
                    global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoWriter.StartSubItem(item0, dest);
                    Write(item0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
                }
            }
        }
        {
            global::System.Collections.Generic.List<global::App.Models.Skill> autoSkills = obj.autoSkills;
            if ((autoSkills != null))
            {
                global::System.Collections.Generic.List<global::App.Models.Skill>.Enumerator en = autoSkills.GetEnumerator();
                while (en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, dest);
                    global::App.Models.Skill item = en.Current;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Each Equipment becomes a separate field-23 sub-message with its own length prefix.
            global::System.Collections.Generic.List<global::App.Models.Equipment> equipments = obj.equipments;
            if ((equipments != null))
            {
                global::System.Collections.Generic.List<global::App.Models.Equipment>.Enumerator en = equipments.GetEnumerator();
                while (en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
                    global::App.Models.Equipment item = en.Current;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            global::System.String val3 = obj.eponym;
            // eponym is left out when it is null or empty, so an empty eponym is not sent at all.
            // Its field-30 header would take two bytes, 0xF2 0x01.
            if (((val3 != null) && (val3 != "")))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val3, dest);
            }
        }
        // Extension data is written last, after every declared field, which keeps the known fields
        // in ascending order ahead of any retained unknown ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
