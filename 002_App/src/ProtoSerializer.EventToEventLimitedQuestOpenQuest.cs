/*
 * Converts several event-related models in App.Models to and from the protocol-buffer wire format
 * through protobuf-net's ProtoWriter and ProtoReader, as part of a TypeModel. Each Write overload
 * checks for an exact runtime type and then emits its fields in ascending field-number order.
 * Nested objects are wrapped in StartSubItem/EndSubItem and handed to the Write overload for their
 * own type, while unknown data kept on the object is appended at the end. Each Read overload loops
 * over field headers until the current message ends, creating the target object on first need, and
 * keeps unrecognised fields as extension data. The methods share no state beyond the reader or
 * writer passed in, so nested calls depend only on the sub-item tokens being opened and closed in
 * matching pairs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Deserialises an Event from the reader's current message, filling obj when one is passed in
    /// or creating one otherwise. Only field 1 (id) and field 2 (title) are recognised. It always
    /// returns a non-null Event, even for an empty message.
    /// </summary>
    private static global::App.Models.Event Read(global::App.Models.Event obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, so this loop
        // consumes exactly one message. Fields may arrive in any order, and a repeated field
        // number simply overwrites the earlier value.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: {
                    // The object is created lazily in every branch so that an instance supplied by
                    // the caller is filled in place rather than replaced.
                    if (obj == null)
                    {
                        global::App.Models.Event event1;
                        obj = event1 = new global::App.Models.Event();
                        // The new instance is registered with the reader before any of its fields
                        // are set, so the reader knows about the object as soon as it exists.
                        global::ProtoBuf.ProtoReader.NoteObject(event1, source);
                    }
                    int num2 = source.ReadInt32();
                    obj.id = num2;
                    break;
                }
                case 2: {
                    if (obj == null)
                    {
                        global::App.Models.Event event2;
                        obj = event2 = new global::App.Models.Event();
                        global::ProtoBuf.ProtoReader.NoteObject(event2, source);
                    }
                    string text = source.ReadString();
                    // ReadString yields the decoded text, and this guard means a null result never
                    // clears a title already on the object. An empty string on the wire is still
                    // stored as an empty string.
                    if (text != null)
                    {
                        obj.title = text;
                        break;
                    }
                    break;
                }
                default: {
                    if (obj == null)
                    {
                        global::App.Models.Event event3;
                        obj = event3 = new global::App.Models.Event();
                        global::ProtoBuf.ProtoReader.NoteObject(event3, source);
                    }
                    // Any field number other than 1 or 2 is not dropped. It is stored on the
                    // object as extension data so that a later write can emit it again.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Reached when the message held no fields at all, for example a zero-length sub-item. The
        // caller then still gets a default-constructed Event instead of null.
        if (obj == null)
        {
            global::App.Models.Event event4;
            obj = event4 = new global::App.Models.Event();
            global::ProtoBuf.ProtoReader.NoteObject(event4, source);
        }
        return obj;
    }

    /// <summary>
    /// Serialises an EventEpisode as fields 1 to 6 followed by any retained extension data. There
    /// is no matching Event writer in this set, so the Event reader above has no counterpart here.
    /// </summary>
    private static void Write(global::App.Models.EventEpisode obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The type must match exactly. A subclass instance is rejected through
        // ThrowUnexpectedSubtype instead of being written with only the base fields. A null obj
        // fails here at GetType, so callers must pass a real instance.
        if (obj.GetType() != typeof(global::App.Models.EventEpisode))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EventEpisode), obj.GetType());
        }
        // Integer fields are written unconditionally, zero included. A negative id goes out as a
        // ten-byte varint, because WriteInt32 with WireType.Variant sign-extends it.
        int num = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        int num2 = obj.index;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        string text = obj.title;
        // A null title writes nothing, so the reader leaves the field at its default. An empty
        // string is still written as a zero-length field 3, so null and empty stay distinguishable
        // on the wire.
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        string text2 = obj.sectionTitle;
        if (text2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text2, dest);
        }
        int num3 = obj.eventTypeId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        int num4 = obj.eventId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        // Writes back any unknown fields that an earlier Read stored on this object, so data from
        // a newer schema survives a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Deserialises an EventEpisode and mirrors Write field for field: 1 id, 2 index, 3 title, 4
    /// sectionTitle, 5 eventTypeId, 6 eventId. If a field number changes on one side, the same
    /// change is needed here or values will land in extension data.
    /// </summary>
    private static global::App.Models.EventEpisode Read(global::App.Models.EventEpisode obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // One scratch integer serves every numeric case. It holds only the value just read and
            // is assigned to the object straight away.
            int num6;
            switch (num)
            {
                case 1: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode;
                        obj = eventEpisode = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode, source);
                    }
                    num6 = source.ReadInt32();
                    obj.id = num6;
                    break;
                }
                case 2: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode2;
                        obj = eventEpisode2 = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode2, source);
                    }
                    num6 = source.ReadInt32();
                    obj.index = num6;
                    break;
                }
                case 3: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode3;
                        obj = eventEpisode3 = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode3, source);
                    }
                    // Like the title case, a null string leaves the previous value untouched. The
                    // same pattern repeats for sectionTitle in case 4.
                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.title = text;
                        break;
                    }
                    break;
                }
                case 4: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode4;
                        obj = eventEpisode4 = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode4, source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.sectionTitle = text;
                        break;
                    }
                    break;
                }
                case 5: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode5;
                        obj = eventEpisode5 = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode5, source);
                    }
                    // Fields 5 and 6 are plain Int32 varints. A value written as a large negative
                    // number reads back unchanged as long as both sides use ReadInt32 and
                    // WriteInt32.
                    num6 = source.ReadInt32();
                    obj.eventTypeId = num6;
                    break;
                }
                case 6: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode6;
                        obj = eventEpisode6 = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode6, source);
                    }
                    num6 = source.ReadInt32();
                    obj.eventId = num6;
                    break;
                }
                default: {
                    if (obj == null)
                    {
                        global::App.Models.EventEpisode eventEpisode7;
                        obj = eventEpisode7 = new global::App.Models.EventEpisode();
                        global::ProtoBuf.ProtoReader.NoteObject(eventEpisode7, source);
                    }
                    // Unknown field numbers, for example a field 7 from a newer schema, are stored
                    // as extension data on the episode rather than raising an error.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Guarantees a non-null return when the sub-item was empty, so callers adding the result
        // to a list never receive null.
        if (obj == null)
        {
            global::App.Models.EventEpisode eventEpisode8;
            obj = eventEpisode8 = new global::App.Models.EventEpisode();
            global::ProtoBuf.ProtoReader.NoteObject(eventEpisode8, source);
        }
        return obj;
    }

    /// <summary>
    /// Serialises an EventLimitedQuest as seventeen numbered fields followed by extension data.
    /// Scalars are written unconditionally, while nested objects, strings and lists are written
    /// only when non-null.
    /// </summary>
    private static void Write(global::App.Models.EventLimitedQuest obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Same exact-type rule as the other writers. A subclass of EventLimitedQuest is refused
        // rather than written as its base.
        if (obj.GetType() != typeof(global::App.Models.EventLimitedQuest))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EventLimitedQuest), obj.GetType());
        }
        // Field 1 is a varint, so its header byte is (1 << 3) | 0 = 0x08. For example, eventId 300
        // is written as 0x08 0xAC 0x02.
        int num = obj.eventId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        global::App.Models.EventLimitedQuest.EventPeriod period = obj.period;
        // Field 2 is always written, even for Inactive, which goes out as 0. Readers therefore
        // always see an explicit period.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        switch (period)
        {
            case global::App.Models.EventLimitedQuest.EventPeriod.Inactive: {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            }
            case global::App.Models.EventLimitedQuest.EventPeriod.PlayPeriod: {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            }
            case global::App.Models.EventLimitedQuest.EventPeriod.LootPeriod: {
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            }
            // Any value outside the three named members, such as a period cast from the integer 3,
            // reaches ThrowEnumException after the field-2 header has already been written.
            default: {
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, period);
                break;
            }
        }
        // The reward counts in fields 3 and 4 are written even when zero. With a count of 0 the
        // output is the header byte (0x18 for field 3) followed by 0x00.
        int num2 = obj.claimableMissionRewardsNum;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        int num3 = obj.claimableShopRewardsNum;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        // resourceId and bgmId are optional on the wire. A null value omits field 5 or 6 entirely.
        string text = obj.resourceId;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        string text2 = obj.bgmId;
        if (text2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text2, dest);
        }
        // Field 7 is written unconditionally like the other integers. No range is enforced here,
        // so a negative number of seconds is serialised as given.
        int num4 = obj.limitedQuestLockedRemainSecond;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        global::App.Models.EventLimitedQuestItem eventQuestKey = obj.eventQuestKey;
        // One token variable is reused for every nested item. This works only because each
        // StartSubItem is closed by its EndSubItem before the next one opens.
        global::ProtoBuf.SubItemToken subItemToken;
        if (eventQuestKey != null)
        {
            // WireType.String marks a length-delimited field, not text. StartSubItem reserves room
            // for the length, the nested Write fills in the body, and EndSubItem back-fills the
            // length, so the three calls must stay in this order.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(eventQuestKey, dest);
            // The Write overload for the nested item applies its own exact-type check, so a
            // subclass of EventLimitedQuestItem fails here just as it would at the top level.
            Write(eventQuestKey, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        global::App.Models.EventLimitedQuestItem eventCurrency = obj.eventCurrency;
        if (eventCurrency != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(eventCurrency, dest);
            Write(eventCurrency, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        // Fields 10, 11, 12 and 15 follow the same sub-item pattern for notification, both
        // chapters and subtutorial. A null reference omits the field.
        global::App.Models.EventNotification notification = obj.notification;
        if (notification != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(notification, dest);
            Write(notification, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        global::App.Models.Chapter eventQuestChapter = obj.eventQuestChapter;
        if (eventQuestChapter != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(eventQuestChapter, dest);
            Write(eventQuestChapter, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        global::App.Models.Chapter limitedQuestsChapter = obj.limitedQuestsChapter;
        if (limitedQuestsChapter != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(limitedQuestsChapter, dest);
            Write(limitedQuestsChapter, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        // Each list element gets its own field-13 header and length prefix, so a list of three
        // quests writes three separate field-13 entries. An empty list and a null list both write
        // nothing, so the reader cannot tell them apart.
        List<global::App.Models.LimitedQuest> limitedQuestInfo = obj.limitedQuestInfo;
        if (limitedQuestInfo != null)
        {
            using (List<global::App.Models.LimitedQuest>.Enumerator enumerator = limitedQuestInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    global::App.Models.LimitedQuest current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                    subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
                }
            }
        }
        // Field 14 sits between the repeated field 13 and the sub-item field 15. Field-number
        // order is kept even though protobuf readers accept any order.
        int num5 = obj.eventShowCaseId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
        global::App.Models.SubtutorialInfo subtutorial = obj.subtutorial;
        if (subtutorial != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(subtutorial, dest);
            Write(subtutorial, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        // Locked quest episodes use field 16 with the same one-header-per-element layout as field
        // 13.
        List<global::App.Models.QuestEpisode> lockedQuestEpisodes = obj.lockedQuestEpisodes;
        if (lockedQuestEpisodes != null)
        {
            using (List<global::App.Models.QuestEpisode>.Enumerator enumerator2 = lockedQuestEpisodes.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    global::App.Models.QuestEpisode current2 = enumerator2.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                    subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(current2, dest);
                    Write(current2, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
                }
            }
        }
        // Field 17 is the last scalar and is written unconditionally, zero included.
        int num6 = obj.currentPeriodRemainingSeconds;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
        // Extension data is appended after all known fields, so retained unknown fields come out
        // after field 17.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Deserialises an EventLimitedQuest, merging into obj when supplied and creating one lazily
    /// otherwise. It handles fields 1 to 17 as Write produces them and stores anything else as
    /// extension data.
    /// </summary>
    private static global::App.Models.EventLimitedQuest Read(global::App.Models.EventLimitedQuest obj, global::ProtoBuf.ProtoReader source)
    {
        // This holds the decoded period between the integer-to-enum switch and the assignment. It
        // starts at the enum's default and is overwritten on each successful mapping.
        global::App.Models.EventLimitedQuest.EventPeriod eventPeriod = default(global::App.Models.EventLimitedQuest.EventPeriod);
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int num9;
            switch (num)
            {
                case 1: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest;
                        obj = eventLimitedQuest = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest, source);
                    }
                    num9 = source.ReadInt32();
                    obj.eventId = num9;
                    break;
                }
                case 2: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest2;
                        obj = eventLimitedQuest2 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest2, source);
                    }
                    num9 = source.ReadInt32();
                    // The wire carries the period as a plain integer, so this table must stay in
                    // step with the one in Write. Here 0 is Inactive, 1 is PlayPeriod and 2 is
                    // LootPeriod. Any other integer goes to ThrowEnumException rather than
                    // being cast to the enum.
                    switch (num9)
                    {
                        case 0: {
                            eventPeriod = global::App.Models.EventLimitedQuest.EventPeriod.Inactive;
                            break;
                        }
                        case 1: {
                            eventPeriod = global::App.Models.EventLimitedQuest.EventPeriod.PlayPeriod;
                            break;
                        }
                        case 2: {
                            eventPeriod = global::App.Models.EventLimitedQuest.EventPeriod.LootPeriod;
                            break;
                        }
                        default: {
                            source.ThrowEnumException(typeof(global::App.Models.EventLimitedQuest.EventPeriod), num9);
                            break;
                        }
                    }
                    // The period is assigned only after mapping, so an out-of-range integer never
                    // reaches the object.
                    obj.period = eventPeriod;
                    break;
                }
                case 3: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest3;
                        obj = eventLimitedQuest3 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest3, source);
                    }
                    num9 = source.ReadInt32();
                    obj.claimableMissionRewardsNum = num9;
                    break;
                }
                case 4: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest4;
                        obj = eventLimitedQuest4 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest4, source);
                    }
                    num9 = source.ReadInt32();
                    obj.claimableShopRewardsNum = num9;
                    break;
                }
                case 5: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest5;
                        obj = eventLimitedQuest5 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest5, source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.resourceId = text;
                        break;
                    }
                    break;
                }
                case 6: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest6;
                        obj = eventLimitedQuest6 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest6, source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.bgmId = text;
                        break;
                    }
                    break;
                }
                case 7: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest7;
                        obj = eventLimitedQuest7 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest7, source);
                    }
                    num9 = source.ReadInt32();
                    obj.limitedQuestLockedRemainSecond = num9;
                    break;
                }
                case 8: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest8;
                        obj = eventLimitedQuest8 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest8, source);
                    }
                    // The existing nested value is passed into Read, so a second field-8 entry in
                    // one message is merged into the first item rather than replacing it. For
                    // example, a first entry setting id 4 and a second setting only count 2 yields
                    // an item with id 4 and count 2.
                    global::App.Models.EventLimitedQuestItem eventQuestKey = obj.eventQuestKey;
                    global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.EventLimitedQuestItem eventLimitedQuestItem = Read(eventQuestKey, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                    global::App.Models.EventLimitedQuestItem event1 = eventLimitedQuestItem;
                    // Read always returns an object for a present sub-item, and the null guard
                    // means a nested read can never clear the current reference.
                    if (event1 != null)
                    {
                        obj.eventQuestKey = event1;
                        break;
                    }
                    break;
                }
                case 9: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest9;
                        obj = eventLimitedQuest9 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest9, source);
                    }
                    // Fields 9, 10, 11, 12 and 15 repeat the same merge-then-assign pattern for
                    // eventCurrency, notification, the two chapters and subtutorial.
                    global::App.Models.EventLimitedQuestItem eventCurrency = obj.eventCurrency;
                    global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.EventLimitedQuestItem eventLimitedQuestItem2 = Read(eventCurrency, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, source);
                    global::App.Models.EventLimitedQuestItem event2 = eventLimitedQuestItem2;
                    if (event2 != null)
                    {
                        obj.eventCurrency = event2;
                        break;
                    }
                    break;
                }
                case 10: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest10;
                        obj = eventLimitedQuest10 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest10, source);
                    }
                    global::App.Models.EventNotification notification = obj.notification;
                    global::ProtoBuf.SubItemToken subItemToken3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.EventNotification eventNotification = Read(notification, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken3, source);
                    global::App.Models.EventNotification event3 = eventNotification;
                    if (event3 != null)
                    {
                        obj.notification = event3;
                        break;
                    }
                    break;
                }
                case 11: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest11;
                        obj = eventLimitedQuest11 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest11, source);
                    }
                    global::App.Models.Chapter eventQuestChapter = obj.eventQuestChapter;
                    global::ProtoBuf.SubItemToken subItemToken4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.Chapter chapter = Read(eventQuestChapter, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken4, source);
                    global::App.Models.Chapter chapter2 = chapter;
                    if (chapter2 != null)
                    {
                        obj.eventQuestChapter = chapter2;
                        break;
                    }
                    break;
                }
                case 12: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest12;
                        obj = eventLimitedQuest12 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest12, source);
                    }
                    global::App.Models.Chapter limitedQuestsChapter = obj.limitedQuestsChapter;
                    global::ProtoBuf.SubItemToken subItemToken5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.Chapter chapter3 = Read(limitedQuestsChapter, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken5, source);
                    global::App.Models.Chapter chapter4 = chapter3;
                    if (chapter4 != null)
                    {
                        obj.limitedQuestsChapter = chapter4;
                        break;
                    }
                    break;
                }
                case 13: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest13;
                        obj = eventLimitedQuest13 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest13, source);
                    }
                    // An existing list is appended to, not cleared, so reading into an object
                    // whose list already holds two quests and then reading three more leaves five
                    // entries in that list.
                    List<global::App.Models.LimitedQuest> list = obj.limitedQuestInfo;
                    if (list == null)
                    {
                        list = new List<global::App.Models.LimitedQuest>();
                    }
                    // The current field number is captured so the loop below can keep consuming
                    // consecutive entries that carry the same header.
                    num9 = source.FieldNumber;
                    // Each pass reads one length-delimited LimitedQuest. TryReadFieldHeader
                    // advances only when the next header is again field 13, so a run of adjacent
                    // entries is read in one go, and a field-13 entry that arrives later re-enters
                    // this case.
                    do
                    {
                        List<global::App.Models.LimitedQuest> limitedQuestInfo = list;
                        global::ProtoBuf.SubItemToken subItemToken6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from null, so every entry becomes a fresh
                        // LimitedQuest, unlike single nested fields, which merge into the existing
                        // instance.
                        global::App.Models.LimitedQuest limitedQuest = null;
                        global::App.Models.LimitedQuest limitedQuest2 = Read(limitedQuest, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subItemToken6, source);
                        limitedQuestInfo.Add(limitedQuest2);
                    }
                    while (source.TryReadFieldHeader(num9));
                    break;
                }
                case 14: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest14;
                        obj = eventLimitedQuest14 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest14, source);
                    }
                    num9 = source.ReadInt32();
                    obj.eventShowCaseId = num9;
                    break;
                }
                case 15: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest15;
                        obj = eventLimitedQuest15 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest15, source);
                    }
                    global::App.Models.SubtutorialInfo subtutorial = obj.subtutorial;
                    global::ProtoBuf.SubItemToken subItemToken7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::App.Models.SubtutorialInfo subtutorialInfo = Read(subtutorial, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken7, source);
                    global::App.Models.SubtutorialInfo subtutorialInfo2 = subtutorialInfo;
                    if (subtutorialInfo2 != null)
                    {
                        obj.subtutorial = subtutorialInfo2;
                        break;
                    }
                    break;
                }
                case 16: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest16;
                        obj = eventLimitedQuest16 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest16, source);
                    }
                    // Locked quest episodes in field 16 are read with the same append-and-loop
                    // pattern as field 13, each entry producing a new QuestEpisode.
                    List<global::App.Models.QuestEpisode> list2 = obj.lockedQuestEpisodes;
                    if (list2 == null)
                    {
                        list2 = new List<global::App.Models.QuestEpisode>();
                    }
                    num9 = source.FieldNumber;
                    do
                    {
                        List<global::App.Models.QuestEpisode> lockedQuestEpisodes = list2;
                        global::ProtoBuf.SubItemToken subItemToken8 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::App.Models.QuestEpisode questEpisode = null;
                        global::App.Models.QuestEpisode questEpisode2 = Read(questEpisode, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subItemToken8, source);
                        lockedQuestEpisodes.Add(questEpisode2);
                    }
                    while (source.TryReadFieldHeader(num9));
                    break;
                }
                case 17: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest17;
                        obj = eventLimitedQuest17 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest17, source);
                    }
                    // Field 17 overwrites any earlier value. If the field is absent, the object
                    // keeps whatever value it had before the read.
                    num9 = source.ReadInt32();
                    obj.currentPeriodRemainingSeconds = num9;
                    break;
                }
                default: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuest eventLimitedQuest18;
                        obj = eventLimitedQuest18 = new global::App.Models.EventLimitedQuest();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest18, source);
                    }
                    // Unknown field numbers, for instance 18 or above, are stored on the object so
                    // that Write can append them again.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An empty message still produces a default EventLimitedQuest, so this method never
        // returns null.
        if (obj == null)
        {
            global::App.Models.EventLimitedQuest eventLimitedQuest19;
            obj = eventLimitedQuest19 = new global::App.Models.EventLimitedQuest();
            global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuest19, source);
        }
        return obj;
    }

    /// <summary>
    /// Writes a lone EventPeriod as field 1 holding its wire integer (0, 1 or 2), for use where the
    /// enum is serialised on its own rather than inside EventLimitedQuest. For example, LootPeriod
    /// becomes 0x08 0x02.
    /// </summary>
    private static void Write(global::App.Models.EventLimitedQuest.EventPeriod value, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (value)
        {
            case global::App.Models.EventLimitedQuest.EventPeriod.Inactive: {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                return;
            }
            // PlayPeriod and LootPeriod are checked one after another, and any other value, such
            // as a cast integer, goes to ThrowEnumException after the field-1 header has already
            // been written.
            default: {
                if (value == global::App.Models.EventLimitedQuest.EventPeriod.PlayPeriod)
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    return;
                }
                if (value != global::App.Models.EventLimitedQuest.EventPeriod.LootPeriod)
                {
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    return;
                }
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                return;
            }
        }
    }

    /// <summary>
    /// Reads a bare EventPeriod integer: 0 is Inactive, 1 is PlayPeriod and 2 is LootPeriod. Any
    /// other number goes to ThrowEnumException. The incoming value argument is not used.
    /// </summary>
    private static global::App.Models.EventLimitedQuest.EventPeriod Read(global::App.Models.EventLimitedQuest.EventPeriod value, global::ProtoBuf.ProtoReader source)
    {
        int num = source.ReadInt32();
        if (num == 0)
        {
            return global::App.Models.EventLimitedQuest.EventPeriod.Inactive;
        }
        // The branches test 0 first, then 1 through the else path, then 2, so the mapping is
        // identical to the switch inside the EventLimitedQuest reader.
        if (num != 1)
        {
            if (num == 2)
            {
                return global::App.Models.EventLimitedQuest.EventPeriod.LootPeriod;
            }
            source.ThrowEnumException(typeof(global::App.Models.EventLimitedQuest.EventPeriod), num);
        }
        else
        {
            return global::App.Models.EventLimitedQuest.EventPeriod.PlayPeriod;
        }
        return default(global::App.Models.EventLimitedQuest.EventPeriod);
    }

    /// <summary>
    /// Serialises an EventLimitedQuestItem as id, name, count and resourceId. For id 5, null name,
    /// count 0 and resourceId "", the output is 0x08 0x05, then 0x18 0x00, then 0x22 0x00, with
    /// field 2 omitted.
    /// </summary>
    private static void Write(global::App.Models.EventLimitedQuestItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check also applies when this writer is reached from EventLimitedQuest or
        // EventLimitedQuestOpenQuest, so a subclass fails inside the nested sub-item.
        if (obj.GetType() != typeof(global::App.Models.EventLimitedQuestItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EventLimitedQuestItem), obj.GetType());
        }
        int num = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        string text = obj.name;
        if (text != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        int num2 = obj.count;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        string text2 = obj.resourceId;
        if (text2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Deserialises an EventLimitedQuestItem. When called from a parent reader with an existing
    /// instance, that instance is updated field by field, so fields missing from the message keep
    /// their earlier values.
    /// </summary>
    private static global::App.Models.EventLimitedQuestItem Read(global::App.Models.EventLimitedQuestItem obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int num6;
            switch (num)
            {
                case 1: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuestItem eventLimitedQuestItem;
                        obj = eventLimitedQuestItem = new global::App.Models.EventLimitedQuestItem();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuestItem, source);
                    }
                    num6 = source.ReadInt32();
                    obj.id = num6;
                    break;
                }
                case 2: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuestItem eventLimitedQuestItem2;
                        obj = eventLimitedQuestItem2 = new global::App.Models.EventLimitedQuestItem();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuestItem2, source);
                    }
                    // A null string never overwrites name. The same rule applies to resourceId in
                    // case 4.
                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.name = text;
                        break;
                    }
                    break;
                }
                case 3: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuestItem eventLimitedQuestItem3;
                        obj = eventLimitedQuestItem3 = new global::App.Models.EventLimitedQuestItem();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuestItem3, source);
                    }
                    num6 = source.ReadInt32();
                    obj.count = num6;
                    break;
                }
                case 4: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuestItem eventLimitedQuestItem4;
                        obj = eventLimitedQuestItem4 = new global::App.Models.EventLimitedQuestItem();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuestItem4, source);
                    }
                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.resourceId = text;
                        break;
                    }
                    break;
                }
                default: {
                    if (obj == null)
                    {
                        global::App.Models.EventLimitedQuestItem eventLimitedQuestItem5;
                        obj = eventLimitedQuestItem5 = new global::App.Models.EventLimitedQuestItem();
                        global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuestItem5, source);
                    }
                    // Unrecognised fields, such as a field 5, are stored on the item and are
                    // written back by the matching Write through AppendExtensionData.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An empty sub-item yields a new default item rather than null, which is why the parent
        // readers' null guards do not fire for a present field.
        if (obj == null)
        {
            global::App.Models.EventLimitedQuestItem eventLimitedQuestItem6;
            obj = eventLimitedQuestItem6 = new global::App.Models.EventLimitedQuestItem();
            global::ProtoBuf.ProtoReader.NoteObject(eventLimitedQuestItem6, source);
        }
        return obj;
    }

    /// <summary>
    /// Serialises an EventLimitedQuestOpenQuest, a smaller message that carries a subset of
    /// EventLimitedQuest's data under its own field numbers 1 to 5. No reader for this type appears
    /// alongside it.
    /// </summary>
    private static void Write(global::App.Models.EventLimitedQuestOpenQuest obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::App.Models.EventLimitedQuestOpenQuest))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.EventLimitedQuestOpenQuest), obj.GetType());
        }
        // eventId and limitedQuestLockedRemainSecond are written unconditionally as fields 1 and
        // 2, zero included.
        int num = obj.eventId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        int num2 = obj.limitedQuestLockedRemainSecond;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        // Field numbers belong to each message, so eventQuestKey is field 3 here but field 8 in
        // EventLimitedQuest. Moving bytes between the two message types would put the values under
        // the wrong fields.
        global::App.Models.EventLimitedQuestItem eventQuestKey = obj.eventQuestKey;
        global::ProtoBuf.SubItemToken subItemToken;
        if (eventQuestKey != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(eventQuestKey, dest);
            Write(eventQuestKey, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        // limitedQuestsChapter is field 4 here instead of 12, and it is omitted when null.
        global::App.Models.Chapter limitedQuestsChapter = obj.limitedQuestsChapter;
        if (limitedQuestsChapter != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(limitedQuestsChapter, dest);
            Write(limitedQuestsChapter, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }
        // Quests use field 5 here, with one header and length prefix per element. An empty or null
        // list writes nothing.
        List<global::App.Models.LimitedQuest> limitedQuestInfo = obj.limitedQuestInfo;
        if (limitedQuestInfo != null)
        {
            using (List<global::App.Models.LimitedQuest>.Enumerator enumerator = limitedQuestInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    global::App.Models.LimitedQuest current = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
                }
            }
        }
        // Retained unknown fields follow field 5, matching the layout of the other writers.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
