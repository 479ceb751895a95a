/*
 * Converts six model types, plus the bare QuestMana.ManaType value, to and from the protobuf wire
 * format using protobuf-net's low-level ProtoWriter and ProtoReader. Each type has a Write method
 * that emits its known fields in ascending field-number order and then any unknown fields kept
 * from an earlier read. Each type also has a Read method that loops over field headers, creates
 * the object only when data arrives, and merges into an existing instance when one is passed in.
 * Strings and nested objects are skipped when null, and every number except
 * ReceivedContentItem.rarity is written even when zero. ReceivedContentEquipment passes its three
 * Effect members to the Effect overloads of Write and Read inside length-prefixed sub-items.
 */
using System;
using App.Models;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes only the fields of one QuestMana into a message or sub-item that the caller has
    /// already opened. value must not be null, because GetType is called on it before anything
    /// else.
    /// </summary>
    private static void Write(QuestMana value, ProtoBuf.ProtoWriter writer)
    {
        // Compares the exact runtime type, so an instance of any class derived from QuestMana is
        // refused before any bytes are written, instead of going out with only the base fields.
        if (value.GetType() != typeof(QuestMana))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(QuestMana), value.GetType());
        // manaType starts at the enum default but is overwritten from value before the switch
        // reads it.
        QuestMana.ManaType manaType = default;
        QuestMana.ManaType fieldValue;
        fieldValue = value.type;
        // The kind is always written, even for None (0), so the reader sees an explicit field 1
        // rather than relying on a default.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        manaType = fieldValue;
        // Each stat kind is written as a fixed number from 0 (None) to 11 (Gold), not its CLR enum
        // value. Renaming or reordering enum members leaves the wire format unchanged, but
        // changing a number here breaks data already stored and peers on the older mapping. This
        // table must stay in step with both Read methods below.
        switch (manaType)
        {
            case QuestMana.ManaType.None:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case QuestMana.ManaType.Red:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case QuestMana.ManaType.Blue:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case QuestMana.ManaType.Green:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case QuestMana.ManaType.White:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case QuestMana.ManaType.Black:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case QuestMana.ManaType.Normal:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case QuestMana.ManaType.Hp:
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case QuestMana.ManaType.Attack:
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case QuestMana.ManaType.Defense:
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case QuestMana.ManaType.Agility:
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case QuestMana.ManaType.Gold:
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            default:
                // Reached for any value outside the twelve named members, for example a number
                // cast to the enum. The header for field 1 is already written at this point, so
                // the exception leaves the output ending in a header with no value.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, manaType);
                break;
        }
        // Writes back any fields that an earlier Read kept through AppendExtensionData because it
        // did not recognise their numbers. Reading and rewriting a message from a peer with extra
        // fields therefore keeps those fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Fills value from the current message or sub-item and returns it. When value is null, a new
    /// QuestMana is created the first time any field is seen. When an existing instance is passed
    /// in, only fields present in the data are changed, so this also merges.
    /// </summary>
    private static QuestMana Read(QuestMana value, ProtoBuf.ProtoReader reader)
    {
        QuestMana.ManaType manaType = default;
        int field;
        // ReadFieldHeader returns zero or less once the message or current sub-item has no more
        // fields, which ends the loop. A field number may appear any number of times and in any
        // order.
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    // The object is created inside each branch rather than before the loop, so a
                    // null value stays null until a field actually arrives. The check after the
                    // loop covers the message with no fields.
                    if (value == null)
                    {
                        QuestMana created;
                        // Registers the new instance with the reader right after construction and
                        // before any field is assigned; every creation site in this file keeps
                        // that order.
                        ProtoBuf.ProtoReader.NoteObject(created = new QuestMana(), reader);
                        value = created;
                    }
                    int rawValue;
                    // This is the inverse of the write table. An unknown number throws rather than
                    // falling back to None, so data from a peer with more stat kinds is rejected,
                    // not misread.
                    switch (rawValue = reader.ReadInt32())
                    {
                        case 0:
                            manaType = QuestMana.ManaType.None;
                            break;
                        case 1:
                            manaType = QuestMana.ManaType.Red;
                            break;
                        case 2:
                            manaType = QuestMana.ManaType.Blue;
                            break;
                        case 3:
                            manaType = QuestMana.ManaType.Green;
                            break;
                        case 4:
                            manaType = QuestMana.ManaType.White;
                            break;
                        case 5:
                            manaType = QuestMana.ManaType.Black;
                            break;
                        case 6:
                            manaType = QuestMana.ManaType.Normal;
                            break;
                        case 7:
                            manaType = QuestMana.ManaType.Hp;
                            break;
                        case 8:
                            manaType = QuestMana.ManaType.Attack;
                            break;
                        case 9:
                            manaType = QuestMana.ManaType.Defense;
                            break;
                        case 10:
                            manaType = QuestMana.ManaType.Agility;
                            break;
                        case 11:
                            manaType = QuestMana.ManaType.Gold;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(QuestMana.ManaType), rawValue);
                            break;
                    }
                    // If field 1 appears more than once, each occurrence overwrites the last, so
                    // the final value in the stream wins. For example, 3 followed by 5 leaves the
                    // kind as Black.
                    value.type = manaType;
                    break;
                // Any field number other than 1 lands here, including numbers that a peer with a
                // larger schema may send.
                default:
                    if (value == null)
                    {
                        QuestMana created;
                        ProtoBuf.ProtoReader.NoteObject(created = new QuestMana(), reader);
                        value = created;
                    }
                    // Consumes the unknown field's payload and keeps it on value, so the loop can
                    // move on to the next header and Write can emit the field again later.
                    reader.AppendExtensionData(value);
                    break;
            }
        // value can still be null here only when the data held no fields at all, such as a
        // zero-length sub-item. A fresh QuestMana is returned in that case, so this method never
        // returns null.
        if (value == null)
        {
            QuestMana created;
            ProtoBuf.ProtoReader.NoteObject(created = new QuestMana(), reader);
            value = created;
        }
        return value;
    }

    /// <summary>
    /// Writes a bare ManaType as field 1 using the same number table as the QuestMana writer above.
    /// An enum cannot be subclassed, so there is no type check, and there is no extension data to
    /// append.
    /// </summary>
    private static void Write(QuestMana.ManaType value, ProtoBuf.ProtoWriter writer)
    {
        var manaType = value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (manaType)
        {
            case QuestMana.ManaType.None:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case QuestMana.ManaType.Red:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case QuestMana.ManaType.Blue:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case QuestMana.ManaType.Green:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case QuestMana.ManaType.White:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case QuestMana.ManaType.Black:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case QuestMana.ManaType.Normal:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            case QuestMana.ManaType.Hp:
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            case QuestMana.ManaType.Attack:
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            case QuestMana.ManaType.Defense:
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            case QuestMana.ManaType.Agility:
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            case QuestMana.ManaType.Gold:
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            default:
                // As in the QuestMana writer, the field header is already written when an unmapped
                // value throws here.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, manaType);
                break;
        }
    }

    /// <summary>
    /// Reads a bare ManaType from the current position. Unlike the object readers, it reads no
    /// field header itself, so the caller must already have consumed the header. The value
    /// parameter is ignored, and the result depends only on the number read.
    /// </summary>
    private static QuestMana.ManaType Read(QuestMana.ManaType value, ProtoBuf.ProtoReader reader)
    {
        // Every mapped case assigns a kind. This initial default only satisfies definite
        // assignment, because the compiler cannot tell that the default branch throws.
        QuestMana.ManaType manaType = default;
        int rawValue;
        // The mapping mirrors the one in Read(QuestMana) case for case. For example, a raw 9
        // becomes Defense, while a raw 12 or -1 throws.
        switch (rawValue = reader.ReadInt32())
        {
            case 0:
                manaType = QuestMana.ManaType.None;
                break;
            case 1:
                manaType = QuestMana.ManaType.Red;
                break;
            case 2:
                manaType = QuestMana.ManaType.Blue;
                break;
            case 3:
                manaType = QuestMana.ManaType.Green;
                break;
            case 4:
                manaType = QuestMana.ManaType.White;
                break;
            case 5:
                manaType = QuestMana.ManaType.Black;
                break;
            case 6:
                manaType = QuestMana.ManaType.Normal;
                break;
            case 7:
                manaType = QuestMana.ManaType.Hp;
                break;
            case 8:
                manaType = QuestMana.ManaType.Attack;
                break;
            case 9:
                manaType = QuestMana.ManaType.Defense;
                break;
            case 10:
                manaType = QuestMana.ManaType.Agility;
                break;
            case 11:
                manaType = QuestMana.ManaType.Gold;
                break;
            default:
                reader.ThrowEnumException(typeof(QuestMana.ManaType), rawValue);
                break;
        }
        return manaType;
    }

    /// <summary>
    /// Writes receiptData as field 1 and transactionID as field 2, after refusing derived types. A
    /// null string writes nothing at all, while an empty string still goes out as a zero-length
    /// field.
    /// </summary>
    private static void Write(ReceiveAppStorePaymentParameter value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(ReceiveAppStorePaymentParameter))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ReceiveAppStorePaymentParameter), value.GetType());
        string receiptData;
        receiptData = value.receiptData;
        if (receiptData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(receiptData, writer);
        }
        string transactionId;
        transactionId = value.transactionID;
        if (transactionId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(transactionId, writer);
        }
        // Unknown fields kept by an earlier Read go out after the two known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Absent fields are skipped, so reading into an existing instance keeps its current
    /// receiptData or transactionID whenever the data leaves that field out. Only a freshly created
    /// instance starts from the class defaults.
    /// </summary>
    private static ReceiveAppStorePaymentParameter Read(ReceiveAppStorePaymentParameter value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (value == null)
                    {
                        ReceiveAppStorePaymentParameter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceiveAppStorePaymentParameter(), reader);
                        value = created;
                    }
                    string receiptData;
                    // The property is assigned only when ReadString returns a non-null string, so
                    // an existing value is never replaced by null.
                    if ((receiptData = reader.ReadString()) != null)
                        value.receiptData = receiptData;
                    break;
                case 2:
                    if (value == null)
                    {
                        ReceiveAppStorePaymentParameter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceiveAppStorePaymentParameter(), reader);
                        value = created;
                    }
                    string transactionId;
                    // transactionID follows the same rule: only a non-null string read from field
                    // 2 changes it.
                    if ((transactionId = reader.ReadString()) != null)
                        value.transactionID = transactionId;
                    break;
                default:
                    if (value == null)
                    {
                        ReceiveAppStorePaymentParameter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceiveAppStorePaymentParameter(), reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        // A message with no fields still yields an object, so a caller that passes null always
        // gets an instance back.
        if (value == null)
        {
            ReceiveAppStorePaymentParameter created;
            ProtoBuf.ProtoReader.NoteObject(created = new ReceiveAppStorePaymentParameter(), reader);
            value = created;
        }
        return value;
    }

    /// <summary>
    /// Writes a character reward with nine known fields. id, count and grade are signed and go
    /// through WriteInt32, while hp, attack, defence and agility are unsigned and go through
    /// WriteUInt32. All seven numbers are written even when zero; only resourceId and name are
    /// skipped when null.
    /// </summary>
    private static void Write(ReceivedContentCharacter value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(ReceivedContentCharacter))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ReceivedContentCharacter), value.GetType());
        int id;
        id = value.id;
        // A negative id, count or grade is still written. As a varint, a negative Int32 takes ten
        // bytes on the wire, while a value below 128 takes one.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        string resourceId;
        resourceId = value.resourceId;
        if (resourceId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceId, writer);
        }
        string name;
        name = value.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int count;
        count = value.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        int grade;
        grade = value.grade;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(grade, writer);
        // The stats use the unsigned writer, so the whole uint range is allowed. For example, an
        // hp of 300 is encoded as a two-byte varint.
        uint hp;
        hp = value.hp;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(hp, writer);
        uint attack;
        attack = value.attack;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(attack, writer);
        uint defence;
        defence = value.defence;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(defence, writer);
        uint agility;
        agility = value.agility;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(agility, writer);
        // Unknown fields kept from an earlier read come after the nine known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the nine known fields in whatever order they arrive, creating the instance on the
    /// first one when value is null. Numeric fields are assigned unconditionally when present, so a
    /// repeated field leaves its last value. Missing fields keep whatever value already held.
    /// </summary>
    private static ReceivedContentCharacter Read(ReceivedContentCharacter value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    // The reader must use the same integer kind as the writer for each field
                    // number: fields 1, 4 and 5 are signed, and fields 6 to 9 are unsigned.
                    int id = reader.ReadInt32();
                    value.id = id;
                    break;
                case 2:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    string resourceId;
                    if ((resourceId = reader.ReadString()) != null)
                        value.resourceId = resourceId;
                    break;
                case 3:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    string name;
                    if ((name = reader.ReadString()) != null)
                        value.name = name;
                    break;
                case 4:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    int count = reader.ReadInt32();
                    value.count = count;
                    break;
                case 5:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    int grade = reader.ReadInt32();
                    value.grade = grade;
                    break;
                case 6:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    // hp is read as unsigned, matching WriteUInt32, so a value such as 4000000000
                    // that does not fit in an int comes back intact.
                    uint hp = reader.ReadUInt32();
                    value.hp = hp;
                    break;
                case 7:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    uint attack = reader.ReadUInt32();
                    value.attack = attack;
                    break;
                case 8:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    uint defence = reader.ReadUInt32();
                    value.defence = defence;
                    break;
                case 9:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    uint agility = reader.ReadUInt32();
                    value.agility = agility;
                    break;
                default:
                    if (value == null)
                    {
                        ReceivedContentCharacter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        // Returns a new, empty character when the data held no fields and no instance was passed
        // in.
        if (value == null)
        {
            ReceivedContentCharacter created;
            ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentCharacter(), reader);
            value = created;
        }
        return value;
    }

    /// <summary>
    /// Writes an equipment reward. id, count and grade are always written, and name and resourceId
    /// only when not null. main, sub and random are written as nested messages in fields 5, 6 and
    /// 7. resourceId is field 8 here, not field 2 as on the character, so field numbers are per
    /// type.
    /// </summary>
    private static void Write(ReceivedContentEquipment value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(ReceivedContentEquipment))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ReceivedContentEquipment), value.GetType());
        int id;
        id = value.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        string name;
        name = value.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int count;
        count = value.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        int grade;
        grade = value.grade;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(grade, writer);
        // Each Effect is written only when it is not null. The known fields go out in ascending
        // order, 1 to 8, although the reader accepts them in any order.
        Effect main;
        main = value.main;
        if (main != null)
        {
            ProtoBuf.SubItemToken mainToken;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            // StartSubItem opens a length-delimited section for the nested message and returns a
            // token. EndSubItem closes that same section afterwards, and each EndSubItem must
            // receive the token from its own StartSubItem.
            mainToken = ProtoBuf.ProtoWriter.StartSubItem(main, writer);
            // Calls the Effect overload of Write with the same writer, so the Effect's fields land
            // inside the open sub-item.
            Write(main, writer);
            ProtoBuf.ProtoWriter.EndSubItem(mainToken, writer);
        }
        Effect sub;
        sub = value.sub;
        if (sub != null)
        {
            ProtoBuf.SubItemToken subToken;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            subToken = ProtoBuf.ProtoWriter.StartSubItem(sub, writer);
            Write(sub, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subToken, writer);
        }
        Effect random;
        random = value.random;
        if (random != null)
        {
            ProtoBuf.SubItemToken randomToken;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            randomToken = ProtoBuf.ProtoWriter.StartSubItem(random, writer);
            Write(random, writer);
            ProtoBuf.ProtoWriter.EndSubItem(randomToken, writer);
        }
        // resourceId is written last among the known fields; the reader identifies it only by its
        // field number, 8.
        string resourceId;
        resourceId = value.resourceId;
        if (resourceId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads an equipment reward, merging into value when one is given. For each Effect field it
    /// passes the Effect currently held to the Effect reader, so a field that appears again is read
    /// into that same object rather than into a fresh one.
    /// </summary>
    private static ReceivedContentEquipment Read(ReceivedContentEquipment value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    int id = reader.ReadInt32();
                    value.id = id;
                    break;
                case 2:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    string name;
                    if ((name = reader.ReadString()) != null)
                        value.name = name;
                    break;
                case 3:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    int count = reader.ReadInt32();
                    value.count = count;
                    break;
                case 4:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    int grade = reader.ReadInt32();
                    value.grade = grade;
                    break;
                case 5:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    // The current main is taken first so the nested read can update that object.
                    // When value was just created, this is whatever the new instance holds.
                    Effect oldMain = value.main;
                    // StartSubItem limits the reader to the nested message's length, so the Effect
                    // reader's header loop stops at the end of this sub-item rather than running
                    // into the equipment's next field. EndSubItem with the same token then moves
                    // back out.
                    ProtoBuf.SubItemToken mainToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Effect readMain = Read(oldMain, reader);
                    ProtoBuf.ProtoReader.EndSubItem(mainToken, reader);
                    Effect main;
                    // main is assigned only when the nested read returns an object, so a null
                    // result never clears an Effect already held.
                    if ((main = readMain) != null)
                        value.main = main;
                    break;
                case 6:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    // Same pattern for sub in field 6: read into the existing object inside its
                    // own sub-item, then keep the result only if it is not null.
                    Effect oldSub = value.sub;
                    ProtoBuf.SubItemToken subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Effect readSub = Read(oldSub, reader);
                    ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
                    Effect sub;
                    if ((sub = readSub) != null)
                        value.sub = sub;
                    break;
                case 7:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    // Same pattern again for random in field 7.
                    Effect oldRandom = value.random;
                    ProtoBuf.SubItemToken randomToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Effect readRandom = Read(oldRandom, reader);
                    ProtoBuf.ProtoReader.EndSubItem(randomToken, reader);
                    Effect random;
                    if ((random = readRandom) != null)
                        value.random = random;
                    break;
                case 8:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    string resourceId;
                    if ((resourceId = reader.ReadString()) != null)
                        value.resourceId = resourceId;
                    break;
                default:
                    if (value == null)
                    {
                        ReceivedContentEquipment created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        // An equipment message with no fields still yields a new instance when value was null.
        if (value == null)
        {
            ReceivedContentEquipment created;
            ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentEquipment(), reader);
            value = created;
        }
        return value;
    }

    /// <summary>
    /// Writes an item reward. id and count are always written, the strings name, resourceId and
    /// description only when not null, and rarity only when it is not zero.
    /// </summary>
    private static void Write(ReceivedContentItem value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(ReceivedContentItem))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ReceivedContentItem), value.GetType());
        int id;
        id = value.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        string name;
        name = value.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int count;
        count = value.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        string resourceId;
        resourceId = value.resourceId;
        if (resourceId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceId, writer);
        }
        string description;
        description = value.description;
        if (description != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(description, writer);
        }
        uint rarity;
        rarity = value.rarity;
        // rarity is the only number in this file that is skipped at zero. A rarity of 0 writes
        // nothing, while a rarity of 3 writes header 6 and the varint 3. A reader building a new
        // object then leaves rarity at whatever the constructor sets, so that starting value must
        // be 0 for a zero rarity to survive the round trip.
        if (rarity != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(rarity, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the six known item fields in any order, merging into value when one is given. As with
    /// the other readers, a field absent from the data leaves the existing property unchanged.
    /// </summary>
    private static ReceivedContentItem Read(ReceivedContentItem value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    int id = reader.ReadInt32();
                    value.id = id;
                    break;
                case 2:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    string name;
                    if ((name = reader.ReadString()) != null)
                        value.name = name;
                    break;
                case 3:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    int count = reader.ReadInt32();
                    value.count = count;
                    break;
                case 4:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    string resourceId;
                    if ((resourceId = reader.ReadString()) != null)
                        value.resourceId = resourceId;
                    break;
                case 5:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    string description;
                    if ((description = reader.ReadString()) != null)
                        value.description = description;
                    break;
                case 6:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    // Assigned whenever field 6 is present, including an explicit 0 sent by a
                    // writer that does not skip zero.
                    uint rarity = reader.ReadUInt32();
                    value.rarity = rarity;
                    break;
                default:
                    if (value == null)
                    {
                        ReceivedContentItem created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        // Guarantees a non-null item even for a message with no fields.
        if (value == null)
        {
            ReceivedContentItem created;
            ProtoBuf.ProtoReader.NoteObject(created = new ReceivedContentItem(), reader);
            value = created;
        }
        return value;
    }

    /// <summary>
    /// Only the exact ReceiveTorvatraGamesPaymentParameter type is accepted. Its single known field is
    /// paymentID as field 1, written only when not null.
    /// </summary>
    private static void Write(ReceiveTorvatraGamesPaymentParameter value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(ReceiveTorvatraGamesPaymentParameter))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ReceiveTorvatraGamesPaymentParameter), value.GetType());
        string paymentId;
        paymentId = value.paymentID;
        if (paymentId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(paymentId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the single known paymentID field. Any other field number is kept as extension data so
    /// that Write can reproduce it.
    /// </summary>
    private static ReceiveTorvatraGamesPaymentParameter Read(ReceiveTorvatraGamesPaymentParameter value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (value == null)
                    {
                        ReceiveTorvatraGamesPaymentParameter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceiveTorvatraGamesPaymentParameter(), reader);
                        value = created;
                    }
                    string paymentId;
                    // paymentID is set only from a non-null string, so a message without field 1
                    // leaves an existing paymentID as it was.
                    if ((paymentId = reader.ReadString()) != null)
                        value.paymentID = paymentId;
                    break;
                default:
                    if (value == null)
                    {
                        ReceiveTorvatraGamesPaymentParameter created;
                        ProtoBuf.ProtoReader.NoteObject(created = new ReceiveTorvatraGamesPaymentParameter(), reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        // A message with no fields at all yields a fresh instance rather than null.
        if (value == null)
        {
            ReceiveTorvatraGamesPaymentParameter created;
            ProtoBuf.ProtoReader.NoteObject(created = new ReceiveTorvatraGamesPaymentParameter(), reader);
            value = created;
        }
        return value;
    }
}
