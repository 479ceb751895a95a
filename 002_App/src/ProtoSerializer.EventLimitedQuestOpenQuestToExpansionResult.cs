/*
 * Converts event, evolution, expansion and sample model objects to and from the protobuf wire
 * format, using protobuf-net's low-level ProtoReader and ProtoWriter inside a TypeModel subclass.
 * Each Write checks the exact runtime type, emits the known fields in ascending field number and
 * then appends stored extension data. Each Read loops over field headers, dispatches on the
 * number, creates the target on first need, and hands unknown numbers to extension data so a later
 * Write can emit them again. Nested messages and list elements recurse into sibling Read/Write
 * overloads, each bracketed by a paired StartSubItem/EndSubItem call on the same reader or writer.
 */
using App.Models;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Merges wire fields into obj, or into a new EventLimitedQuestOpenQuest when obj is null.
    /// Creation waits until the first field or the end of input. Fields 1 and 2 are int32 scalars,
    /// fields 3 and 4 are nested messages, and field 5 is a repeated LimitedQuest; any other number
    /// goes to extension data.
    /// </summary>
    private static EventLimitedQuestOpenQuest Read(EventLimitedQuestOpenQuest obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, and zero or less once the current message
        // or sub-item is used up, which ends the loop. Fields may arrive in any order, and a
        // scalar that repeats keeps its last value.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                // An unrecognised field number lands here and still needs a target
                                // object, because its raw bytes are stored on obj.
                                if (obj == null)
                                {
                                    obj = new EventLimitedQuestOpenQuest();
                                    // NoteObject registers the new instance with the reader as
                                    // soon as it exists, before any field is read into it. Every
                                    // creation point in these methods repeats this pair of calls.
                                    ProtoReader.NoteObject(obj, reader);
                                }
                                // Stores the unread field's bytes on obj instead of dropping them,
                                // so ProtoWriter.AppendExtensionData can write them again when
                                // this object is serialized.
                                reader.AppendExtensionData(obj);
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    obj = new EventLimitedQuestOpenQuest();
                                    ProtoReader.NoteObject(obj, reader);
                                }
                                // If the object has no list yet, elements are gathered into a new
                                // local list.
                                List<LimitedQuest> list = obj.limitedQuestInfo;
                                if (list == null)
                                {
                                    list = new List<LimitedQuest>();
                                }
                                // The field number is kept so that TryReadFieldHeader consumes the
                                // next header only when it has the same number. For example,
                                // headers 5,5,5,2 give three LimitedQuest elements in one pass,
                                // and header 2 is left for the outer loop. A field 5 that shows up
                                // again after other fields re-enters this branch.
                                int field = reader.FieldNumber;
                                do
                                {
                                    List<LimitedQuest> target = list;
                                    // StartSubItem reads the element's length prefix and limits
                                    // the reader to those bytes. EndSubItem checks that the limit
                                    // was reached and restores the outer limit, so the two calls
                                    // must always be paired.
                                    SubItemToken token = ProtoReader.StartSubItem(reader);
                                    // Passing null makes the nested Read build a fresh
                                    // LimitedQuest for each element instead of merging into an
                                    // existing one.
                                    LimitedQuest limitedQuest = ProtoSerializer.Read((LimitedQuest)null, reader);
                                    ProtoReader.EndSubItem(token, reader);
                                    target.Add(limitedQuest);
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                obj = new EventLimitedQuestOpenQuest();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // The existing chapter is passed in, so the nested Read merges into
                            // it. Fields present on the wire overwrite values, and absent fields
                            // keep what the object already had.
                            Chapter chapter = obj.limitedQuestsChapter;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            Chapter readChapter = ProtoSerializer.Read(chapter, reader);
                            ProtoReader.EndSubItem(token, reader);
                            Chapter newChapter = readChapter;
                            // Only a non-null result replaces the field, so a null return never
                            // clears an existing chapter.
                            if (newChapter != null)
                            {
                                obj.limitedQuestsChapter = newChapter;
                            }
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            obj = new EventLimitedQuestOpenQuest();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Field 3 follows the same merge pattern as the chapter in field 4: the
                        // current eventQuestKey is the merge target, and it is replaced only by a
                        // non-null result.
                        EventLimitedQuestItem eventLimitedQuestItem = obj.eventQuestKey;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        EventLimitedQuestItem readItem = ProtoSerializer.Read(eventLimitedQuestItem, reader);
                        ProtoReader.EndSubItem(token, reader);
                        EventLimitedQuestItem newItem = readItem;
                        if (newItem != null)
                        {
                            obj.eventQuestKey = newItem;
                        }
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EventLimitedQuestOpenQuest();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // Field 2 is a varint int32 that is assigned directly, so a later occurrence
                    // of field 2 overwrites an earlier one.
                    int value = reader.ReadInt32();
                    obj.limitedQuestLockedRemainSecond = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EventLimitedQuestOpenQuest();
                    ProtoReader.NoteObject(obj, reader);
                }
                int value = reader.ReadInt32();
                obj.eventId = value;
            }
        }
        // An empty message, with no headers before the end, still produces a default instance, so
        // this overload never returns null.
        if (obj == null)
        {
            obj = new EventLimitedQuestOpenQuest();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes field 1 as a repeated embedded Mission, then any extension data.
    /// </summary>
    private static void Write(EventMissionList obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        // Only the exact type is accepted. An instance of a subclass makes ThrowUnexpectedSubtype
        // throw, because this writer knows only the fields declared on EventMissionList.
        if (type != typeof(EventMissionList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EventMissionList), type);
        }
        List<Mission> list = obj.accumulation;
        // A null list writes nothing at all. An empty list writes nothing too, because the loop
        // body never runs.
        if (list != null)
        {
            using (List<Mission>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Mission item = enumerator.Current;
                    // Each element gets its own header. Field 1 with the length-delimited wire
                    // type encodes as (1 << 3) | 2 = 0x0A.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The element's length prefix is settled at EndSubItem, once the nested Write
                    // has produced the element's bytes. The call order Start, Write, End is
                    // therefore required.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    ProtoSerializer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Extension data captured by Read is appended after all known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Same loop as the other Read overloads, with one repeated field and extension data for
    /// everything else.
    /// </summary>
    private static EventMissionList Read(EventMissionList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new EventMissionList();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new EventMissionList();
                    ProtoReader.NoteObject(obj, reader);
                }
                List<Mission> list = obj.accumulation;
                if (list == null)
                {
                    list = new List<Mission>();
                }
                // Consecutive field 1 headers are read in one do-while pass. Each Mission is read
                // from its own length-limited sub-item with a null target, so each element is a
                // new object.
                int field = reader.FieldNumber;
                do
                {
                    List<Mission> target = list;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Mission mission = ProtoSerializer.Read((Mission)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(mission);
                }
                while (reader.TryReadFieldHeader(field));
            }
        }
        if (obj == null)
        {
            obj = new EventMissionList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes keyItemGiftedAmount as field 1 and questUnlocked as field 2. Both are always written,
    /// even when they are 0 or false; only null references are skipped elsewhere in this class.
    /// </summary>
    private static void Write(EventNotification obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EventNotification))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EventNotification), type);
        }
        int keyItemGiftedAmount = obj.keyItemGiftedAmount;
        // Field 1 varint header is (1 << 3) | 0 = 0x08. A zero amount still costs two bytes: 0x08
        // 0x00.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(keyItemGiftedAmount, writer);
        bool questUnlocked = obj.questUnlocked;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // Field 2 header is 0x10, followed by a single varint byte, 1 for true or 0 for false.
        ProtoWriter.WriteBoolean(questUnlocked, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 as int32 and field 2 as boolean into obj, creating it on first need. Other
    /// numbers go to extension data.
    /// </summary>
    private static EventNotification Read(EventNotification obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new EventNotification();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EventNotification();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The boolean is read as a varint, and the last occurrence of field 2 wins.
                    bool flag = reader.ReadBoolean();
                    obj.questUnlocked = flag;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EventNotification();
                    ProtoReader.NoteObject(obj, reader);
                }
                int value = reader.ReadInt32();
                obj.keyItemGiftedAmount = value;
            }
        }
        if (obj == null)
        {
            obj = new EventNotification();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes eventTypeId (field 1) and eventId (field 2) as plain int32 varints, with no
    /// zero-skipping.
    /// </summary>
    private static void Write(EventOpenInfo obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EventOpenInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EventOpenInfo), type);
        }
        int eventTypeId = obj.eventTypeId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // Under standard protobuf varint rules a negative int32 is sign-extended to 64 bits, so -1
        // takes ten bytes after the header, while 1 takes one.
        ProtoWriter.WriteInt32(eventTypeId, writer);
        int eventId = obj.eventId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(eventId, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirror of the EventOpenInfo writer. Field 1 fills eventTypeId and field 2 fills eventId; any
    /// other number is kept as extension data.
    /// </summary>
    private static EventOpenInfo Read(EventOpenInfo obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new EventOpenInfo();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EventOpenInfo();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    int value = reader.ReadInt32();
                    obj.eventId = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EventOpenInfo();
                    ProtoReader.NoteObject(obj, reader);
                }
                int value = reader.ReadInt32();
                obj.eventTypeId = value;
            }
        }
        if (obj == null)
        {
            obj = new EventOpenInfo();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes each entry of info as a length-delimited EventOpenInfo under field 1. A null list
    /// emits no field 1 at all.
    /// </summary>
    private static void Write(EventOpenList obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EventOpenList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EventOpenList), type);
        }
        List<EventOpenInfo> list = obj.info;
        if (list != null)
        {
            using (List<EventOpenInfo>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventOpenInfo item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    // Recurses into the EventOpenInfo writer above, which repeats the exact-type
                    // check for every element.
                    ProtoSerializer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads repeated field 1 entries as EventOpenInfo sub-messages through the Read overload
    /// above. Other fields become extension data.
    /// </summary>
    private static EventOpenList Read(EventOpenList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new EventOpenList();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new EventOpenList();
                    ProtoReader.NoteObject(obj, reader);
                }
                List<EventOpenInfo> list = obj.info;
                if (list == null)
                {
                    list = new List<EventOpenInfo>();
                }
                int field = reader.FieldNumber;
                do
                {
                    List<EventOpenInfo> target = list;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The null target makes each entry a fresh EventOpenInfo, filled by the
                    // EventOpenInfo reader defined earlier in this class.
                    EventOpenInfo eventOpenInfo = ProtoSerializer.Read((EventOpenInfo)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(eventOpenInfo);
                }
                while (reader.TryReadFieldHeader(field));
            }
        }
        if (obj == null)
        {
            obj = new EventOpenList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes fields in ascending number: repeated EventEpisode (1), chapterId (2) and chapterIndex
    /// (3) as int32, then chapterTitle (4) and resourceID (5) as strings.
    /// </summary>
    private static void Write(EventScenario obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EventScenario))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EventScenario), type);
        }
        List<EventEpisode> list = obj.episodes;
        if (list != null)
        {
            using (List<EventEpisode>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventEpisode item = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    ProtoSerializer.Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // chapterId and chapterIndex are always written, even when zero.
        int chapterId = obj.chapterId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(chapterId, writer);
        int chapterIndex = obj.chapterIndex;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(chapterIndex, writer);
        string chapterTitle = obj.chapterTitle;
        // A null title is omitted entirely. An empty title is still written as header 0x22, which
        // is (4 << 3) | 2, followed by a zero length byte.
        if (chapterTitle != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(chapterTitle, writer);
        }
        string resourceID = obj.resourceID;
        // Field 5 follows the same rule: null skips it, and any non-null string, including an
        // empty one, is written.
        if (resourceID != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(resourceID, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the five EventScenario fields in any order, creating the object on first need. Unknown
    /// numbers go to extension data.
    /// </summary>
    private static EventScenario Read(EventScenario obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (obj == null)
                                {
                                    obj = new EventScenario();
                                    ProtoReader.NoteObject(obj, reader);
                                }
                                reader.AppendExtensionData(obj);
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    obj = new EventScenario();
                                    ProtoReader.NoteObject(obj, reader);
                                }
                                // A null result from ReadString leaves the current resourceID
                                // unchanged instead of clearing it.
                                string text = reader.ReadString();
                                if (text != null)
                                {
                                    obj.resourceID = text;
                                }
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                obj = new EventScenario();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // Field 4 uses the same null guard, so only a non-null string replaces
                            // chapterTitle.
                            string text = reader.ReadString();
                            if (text != null)
                            {
                                obj.chapterTitle = text;
                            }
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            obj = new EventScenario();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Fields 3 and 2 are int32 varints, and the last occurrence of each wins.
                        int value = reader.ReadInt32();
                        obj.chapterIndex = value;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EventScenario();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    int value = reader.ReadInt32();
                    obj.chapterId = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EventScenario();
                    ProtoReader.NoteObject(obj, reader);
                }
                List<EventEpisode> list = obj.episodes;
                if (list == null)
                {
                    list = new List<EventEpisode>();
                }
                // Consecutive field 1 headers are consumed together. Each EventEpisode is read
                // with a null target inside its own sub-item bounds.
                int field = reader.FieldNumber;
                do
                {
                    List<EventEpisode> target = list;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    EventEpisode eventEpisode = ProtoSerializer.Read((EventEpisode)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(eventEpisode);
                }
                while (reader.TryReadFieldHeader(field));
            }
        }
        if (obj == null)
        {
            obj = new EventScenario();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes fromGrade (field 1) and consumeGold (field 2) as unsigned varints, both always
    /// present.
    /// </summary>
    private static void Write(EvolutionGold obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EvolutionGold))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvolutionGold), type);
        }
        uint fromGrade = obj.fromGrade;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // An unsigned varint carries seven bits per byte, so 127 fits in one byte and the largest
        // uint, 4294967295, needs five.
        ProtoWriter.WriteUInt32(fromGrade, writer);
        uint consumeGold = obj.consumeGold;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(consumeGold, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields 1 and 2 as uint32 into fromGrade and consumeGold. Anything else is kept as
    /// extension data.
    /// </summary>
    private static EvolutionGold Read(EvolutionGold obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new EvolutionGold();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EvolutionGold();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    uint value = reader.ReadUInt32();
                    obj.consumeGold = value;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EvolutionGold();
                    ProtoReader.NoteObject(obj, reader);
                }
                uint value = reader.ReadUInt32();
                obj.fromGrade = value;
            }
        }
        if (obj == null)
        {
            obj = new EvolutionGold();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes item_master_id (1) and amount (5) as uint varints that are always present. name (2),
    /// description (3) and icon_id (4) are written only when non-null.
    /// </summary>
    private static void Write(EvolutionMaterial obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EvolutionMaterial))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvolutionMaterial), type);
        }
        uint itemMasterId = obj.item_master_id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(itemMasterId, writer);
        string name = obj.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        string description = obj.description;
        if (description != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(description, writer);
        }
        string iconId = obj.icon_id;
        if (iconId != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(iconId, writer);
        }
        // amount is written after the three optional strings so that field numbers stay in
        // ascending order on the wire.
        uint amount = obj.amount;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(amount, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the five EvolutionMaterial fields. The string fields only overwrite when ReadString
    /// returns non-null, and the uint fields always overwrite.
    /// </summary>
    private static EvolutionMaterial Read(EvolutionMaterial obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (obj == null)
                                {
                                    obj = new EvolutionMaterial();
                                    ProtoReader.NoteObject(obj, reader);
                                }
                                // Any number outside 1 to 5 is preserved as extension data for a
                                // later Write.
                                reader.AppendExtensionData(obj);
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    obj = new EvolutionMaterial();
                                    ProtoReader.NoteObject(obj, reader);
                                }
                                uint value = reader.ReadUInt32();
                                obj.amount = value;
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                obj = new EvolutionMaterial();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            string text = reader.ReadString();
                            if (text != null)
                            {
                                obj.icon_id = text;
                            }
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            obj = new EvolutionMaterial();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.description = text;
                        }
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EvolutionMaterial();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        obj.name = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EvolutionMaterial();
                    ProtoReader.NoteObject(obj, reader);
                }
                uint value = reader.ReadUInt32();
                obj.item_master_id = value;
            }
        }
        if (obj == null)
        {
            obj = new EvolutionMaterial();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes unit (field 1) and newOpenEpisode (field 2) as length-delimited sub-messages. Each is
    /// skipped when null, so an object with both null emits only its extension data.
    /// </summary>
    private static void Write(EvolutionUnitResult obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(EvolutionUnitResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EvolutionUnitResult), type);
        }
        Unit unit = obj.unit;
        if (unit != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // Each sub-message is framed by its own StartSubItem/EndSubItem pair, and the nested
            // Write fills the bytes between them.
            SubItemToken token = ProtoWriter.StartSubItem(unit, writer);
            ProtoSerializer.Write(unit, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        NewOpenCharacterEpisode newOpenCharacterEpisode = obj.newOpenEpisode;
        if (newOpenCharacterEpisode != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(newOpenCharacterEpisode, writer);
            ProtoSerializer.Write(newOpenCharacterEpisode, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 into unit and field 2 into newOpenEpisode, merging into any existing
    /// instances. Other numbers go to extension data.
    /// </summary>
    private static EvolutionUnitResult Read(EvolutionUnitResult obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new EvolutionUnitResult();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new EvolutionUnitResult();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    NewOpenCharacterEpisode newOpenCharacterEpisode = obj.newOpenEpisode;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current episode is the merge target, and the result replaces the field
                    // only when it is non-null.
                    NewOpenCharacterEpisode readEpisode = ProtoSerializer.Read(newOpenCharacterEpisode, reader);
                    ProtoReader.EndSubItem(token, reader);
                    NewOpenCharacterEpisode newEpisode = readEpisode;
                    if (newEpisode != null)
                    {
                        obj.newOpenEpisode = newEpisode;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new EvolutionUnitResult();
                    ProtoReader.NoteObject(obj, reader);
                }
                Unit unit = obj.unit;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // The same merge applies to field 1: wire values update the existing Unit, and a
                // null result keeps the old reference.
                Unit readUnit = ProtoSerializer.Read(unit, reader);
                ProtoReader.EndSubItem(token, reader);
                Unit newUnit = readUnit;
                if (newUnit != null)
                {
                    obj.unit = newUnit;
                }
            }
        }
        if (obj == null)
        {
            obj = new EvolutionUnitResult();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes id as an int32 varint that is always written (field 1) and name as a string only when
    /// non-null (field 2).
    /// </summary>
    private static void Write(Example obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(Example))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Example), type);
        }
        int id = obj.id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
        string name = obj.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads id from field 1 and name from field 2. A null string leaves name unchanged, and
    /// unknown numbers become extension data.
    /// </summary>
    private static Example Read(Example obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new Example();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Example();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        obj.name = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new Example();
                    ProtoReader.NoteObject(obj, reader);
                }
                int value = reader.ReadInt32();
                obj.id = value;
            }
        }
        if (obj == null)
        {
            obj = new Example();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes previousCapacity (1) and capacity (2) as uint varints, an optional Error sub-message
    /// (3) and isSuccess (4) as a boolean.
    /// </summary>
    private static void Write(ExpansionResult obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        if (type != typeof(ExpansionResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ExpansionResult), type);
        }
        uint previousCapacity = obj.previousCapacity;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(previousCapacity, writer);
        uint capacity = obj.capacity;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(capacity, writer);
        Error error = obj.error;
        // With a null error, fields 1, 2 and 4 are written. isSuccess true then ends the known
        // fields with 0x20, which is (4 << 3) | 0, followed by 0x01.
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            // The Error sub-message is length-prefixed like the other nested messages, with its
            // length settled at EndSubItem.
            SubItemToken token = ProtoWriter.StartSubItem(error, writer);
            ProtoSerializer.Write(error, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // isSuccess is written whether or not an error was present, so both true and false appear
        // on the wire.
        bool isSuccess = obj.isSuccess;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(isSuccess, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
