/*
 * Converts several app models to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader: LimitedQuest and its CardStatus enum; ListableChapter with its
 * nested AchievementRate, ClearStatus and Location messages; ListableCharacter;
 * ListableCharacterStatus; and the writing side of ListableGuild. Every Write rejects subtypes,
 * emits each field as a header (field number plus wire type) followed by its value, and brackets
 * nested messages with StartSubItem/EndSubItem so the nested bytes are length-prefixed. Every Read
 * loops over field headers until ReadFieldHeader returns zero. It creates the target object the
 * first time a field arrives, registers it with NoteObject and keeps unknown fields as extension
 * data. Nested values go through the overload whose first parameter matches their type, so each
 * Write/Read pair for a parent calls the pairs of its children.
 */
using System;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes only cardStatus, as field 1 varint. The four named statuses map to 0 to 3, matching
    /// the CardStatus Read overload, so a value written here reads back as the same member.
    /// </summary>
    private static void Write(global::App.Models.LimitedQuest obj, ProtoBuf.ProtoWriter dest) {
        // The exact-type check rejects derived classes, since this method only knows
        // LimitedQuest's own fields and would not write anything a subtype adds.
        if (obj.GetType() != typeof(global::App.Models.LimitedQuest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.LimitedQuest), obj.GetType());

        var __typed = obj.cardStatus;
        // The header is emitted before the value is validated, so an unnamed enum value reaches
        // ThrowEnumException after field 1's header is already in the stream.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        switch (__typed) {
            case App.Models.LimitedQuest.CardStatus.ReleaseImpossible:
                ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                break;
            case App.Models.LimitedQuest.CardStatus.ReleasePossible:
                ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                break;
            case App.Models.LimitedQuest.CardStatus.Released:
                ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                break;
            case App.Models.LimitedQuest.CardStatus.FinishedToday:
                // Example: FinishedToday goes out as the single varint byte 3.
                ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(dest, __typed);
                break;
        }
        // Writes back any fields the default branch of Read stored on this object, so unknown
        // fields survive a read-then-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// When obj is null, the object is created only once a field or the end of input is seen. When
    /// obj is non-null, decoded fields overwrite its current values and fields absent from the
    /// input keep them.
    /// </summary>
    private static global::App.Models.LimitedQuest Read(global::App.Models.LimitedQuest obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                // NoteObject registers the new instance with the reader right after creation. The
                // same create-and-register guard repeats in every branch, because any field number
                // may arrive first.
                if (obj == null) { obj = new global::App.Models.LimitedQuest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                global::App.Models.LimitedQuest.CardStatus cardStatus;
                // The CardStatus overload ignores the value passed in and decodes a fresh varint,
                // so the old status has no influence on the result.
                cardStatus = Read(obj.cardStatus, source);
                obj.cardStatus = cardStatus;
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.LimitedQuest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                // Field numbers this method doesn't know are stored on the object instead of being
                // rejected, which lets newer data pass through older code.
                source.AppendExtensionData(obj);
                break;
        }
        // A message with no fields at all still yields a new, registered instance, so callers
        // never receive null from this method.
        if (obj == null) { obj = new global::App.Models.LimitedQuest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// A standalone form of the mapping inlined in the LimitedQuest writer. It writes its own
    /// field-1 header, so it yields a complete field rather than a bare value.
    /// </summary>
    private static void Write(global::App.Models.LimitedQuest.CardStatus obj, ProtoBuf.ProtoWriter dest) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        switch (obj) {
            case App.Models.LimitedQuest.CardStatus.ReleaseImpossible:
                ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                break;
            case App.Models.LimitedQuest.CardStatus.ReleasePossible:
                ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                break;
            case App.Models.LimitedQuest.CardStatus.Released:
                ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                break;
            case App.Models.LimitedQuest.CardStatus.FinishedToday:
                ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }

    /// <summary>
    /// Decodes an Int32 varint and maps it back to a member, for example 1 to ReleasePossible. Any
    /// value outside 0 to 3 is passed to ThrowEnumException. The obj argument is never read.
    /// </summary>
    private static global::App.Models.LimitedQuest.CardStatus Read(global::App.Models.LimitedQuest.CardStatus obj, ProtoBuf.ProtoReader source) {
        var result = default(global::App.Models.LimitedQuest.CardStatus);
        int value = source.ReadInt32();
        switch (value)
        {
            case 0: result = App.Models.LimitedQuest.CardStatus.ReleaseImpossible; break;
            case 1: result = App.Models.LimitedQuest.CardStatus.ReleasePossible; break;
            case 2: result = App.Models.LimitedQuest.CardStatus.Released; break;
            case 3: result = App.Models.LimitedQuest.CardStatus.FinishedToday; break;
            default: source.ThrowEnumException(typeof(App.Models.LimitedQuest.CardStatus), value); break;
        }
        return result;
    }

    /// <summary>
    /// Scalar fields (id, number, hasOpenQuest, isNew) are written even when zero or false. String
    /// and message fields are written only when non-null. ChapterStatus becomes one field-23 entry
    /// per element. The field numbers leave gaps (5 to 9, 12 to 19), and those gaps must stay in
    /// step with the Read method below.
    /// </summary>
    private static void Write(global::App.Models.ListableChapter obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableChapter)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableChapter), obj.GetType());

        var __value = obj.id;
        // Write: field: 1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // The value goes out as an Int32 varint. Under protobuf varint rules a negative number
        // costs ten bytes, while 0 to 127 costs one.
        ProtoBuf.ProtoWriter.WriteInt32((int)__value, dest);

        // A null string writes nothing. On read the field is then simply absent and the target
        // keeps whatever value it already had.
        if (obj.name != null) {
            var __value1 = obj.name;
            // Write: field: name;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value1, dest);
        }

        var __typed = obj.number;
        // Write: field: 3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)__typed, dest);
        

        if (obj.synopsis != null) {
            var __value1 = obj.synopsis;
            // Write: field: synopsis;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value1, dest);
        }

        if (obj.cardResourceID != null) {
            var __value1 = obj.cardResourceID;
            // Write: field: cardResourceID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value1, dest);
        }

        if (obj.location != null) {
            var __value1 = obj.location;
            ProtoBuf.SubItemToken __token_1;
            // Write: field: location;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
            // StartSubItem returns a token that must be handed to the matching EndSubItem. This
            // lets the writer prefix the nested bytes with their length, and it requires calls to
            // stay properly nested.
            __token_1 = ProtoBuf.ProtoWriter.StartSubItem(__value1, dest);
            // Overload resolution on the Location type sends this to the Location writer further
            // down.
            Write(__value1, dest);
            ProtoBuf.ProtoWriter.EndSubItem(__token_1, dest);
        }

        if (obj.achievementRate != null) {
            var __value1 = obj.achievementRate;
            ProtoBuf.SubItemToken __token_1;
            // Write: field: 20;
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, dest);
            __token_1 = ProtoBuf.ProtoWriter.StartSubItem(__value1, dest);
            // Dispatches to the AchievementRate writer, which always emits its three counters.
            Write(__value1, dest);
            ProtoBuf.ProtoWriter.EndSubItem(__token_1, dest);
        }

        var __typed_1 = obj.hasOpenQuest;
        // Write: field: 21;
        ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean((bool)__typed_1, dest);
        
        var __typed_2 = obj.isNew;
        // Write: field: 22;
        ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean((bool)__typed_2, dest);
        

        // Elements are written as repeated, unpacked field-23 sub-messages in list order. An empty
        // list writes nothing, just like null, so the reader cannot tell the two apart.
        if (obj.ChapterStatus != null) {
            var __enum = obj.ChapterStatus;
            foreach (var __item in __enum) {
                global::App.Models.ListableChapter.ClearStatus __typed_3 = __item;
                ProtoBuf.SubItemToken __token_1;
                // Write: field: 23;
                ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, dest);
                __token_1 = ProtoBuf.ProtoWriter.StartSubItem(__typed_3, dest);
                Write(__typed_3, dest);
                ProtoBuf.ProtoWriter.EndSubItem(__token_1, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Each case matches a field number written by the ListableChapter writer above. String and
    /// message fields are assigned only when the decoded value is non-null, so an existing value is
    /// never replaced by null.
    /// </summary>
    private static global::App.Models.ListableChapter Read(global::App.Models.ListableChapter obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                int id;
                // ReadInt32 accepts the ten-byte form of negative numbers, so the full int range
                // written above round-trips.
                id = source.ReadInt32();
                obj.id = id;
                break;
            }
            case 2:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string name;
                name = source.ReadString();
                if (name != null) {
                    obj.name = name;
                }
                break;
            }
            case 3:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                int number;
                number = source.ReadInt32();
                obj.number = number;
                break;
            }
            case 4:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string synopsis;
                synopsis = source.ReadString();
                if (synopsis != null) {
                    obj.synopsis = synopsis;
                }
                break;
            }
            case 10:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string cardResourceID;
                cardResourceID = source.ReadString();
                if (cardResourceID != null) {
                    obj.cardResourceID = cardResourceID;
                }
                break;
            }
            case 11:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                global::App.Models.ListableChapter.Location location;
                // The current location is passed in, and the Location reader fills an existing
                // instance instead of creating one. A second field-11 entry therefore merges into
                // the first rather than replacing it.
                var __typed_1 = obj.location;
                // The reader's StartSubItem token limits the nested read to the length prefix.
                // ReadFieldHeader then returns zero at that boundary, which ends the inner loop.
                var __token_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                location = Read(__typed_1, source);
                ProtoBuf.ProtoReader.EndSubItem(__token_1, source);
                // The Location reader always returns an instance, so this check passes whenever
                // control gets here.
                if (location != null) {
                    obj.location = location;
                }
                break;
            }
            case 20:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                global::App.Models.ListableChapter.AchievementRate achievementRate;
                // Same merge behaviour as location: a repeated field 20 updates the counters of
                // the object already present.
                var __typed = obj.achievementRate;
                var __token_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                achievementRate = Read(__typed, source);
                ProtoBuf.ProtoReader.EndSubItem(__token_1, source);
                if (achievementRate != null) {
                    obj.achievementRate = achievementRate;
                }
                break;
            }
            case 21:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                bool hasOpenQuest;
                hasOpenQuest = source.ReadBoolean();
                obj.hasOpenQuest = hasOpenQuest;
                break;
            }
            case 22:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                bool isNew;
                isNew = source.ReadBoolean();
                obj.isNew = isNew;
                break;
            }
            case 23:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                global::App.Models.ListableChapter.ClearStatus ClearStatusValue;
                var __typed = obj.ChapterStatus;
                // The list is created only when the first entry arrives. If one already exists,
                // decoded items are appended, so reading into a populated object adds to its
                // existing entries.
                if (__typed == null) obj.ChapterStatus = __typed = new System.Collections.Generic.List<global::App.Models.ListableChapter.ClearStatus>();
                // Remembering the field number lets TryReadFieldHeader consume a run of
                // consecutive field-23 entries inside this loop. Entries that are not adjacent
                // re-enter this case and append to the same list.
                var __field = source.FieldNumber;
                do {
                    var __token_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Passing null forces a fresh ClearStatus per element, so list items never
                    // share an instance. Example: three adjacent entries add three separate
                    // objects.
                    ClearStatusValue = Read((App.Models.ListableChapter.ClearStatus)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(__token_1, source);
                    __typed.Add(ClearStatusValue);
                } while (source.TryReadFieldHeader(__field));
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::App.Models.ListableChapter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes easy, normal and hard as fields 1 to 3, each an Int32 varint, and each written even
    /// when zero.
    /// </summary>
    private static void Write(global::App.Models.ListableChapter.AchievementRate obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableChapter.AchievementRate)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableChapter.AchievementRate), obj.GetType());

        var __value = obj.easy;
        // Write: field: 1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)__value, dest);

        var __value1 = obj.normal;
        // Write: field: 2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)__value1, dest);

        var __typed = obj.hard;
        // Write: field: 3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)__typed, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Fields may arrive in any order or repeat. The last value read for each counter wins, because
    /// each case simply overwrites the property.
    /// </summary>
    private static global::App.Models.ListableChapter.AchievementRate Read(global::App.Models.ListableChapter.AchievementRate obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.AchievementRate(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                int easy;
                easy = source.ReadInt32();
                obj.easy = easy;
                break;
            }
            case 2:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.AchievementRate(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                int normal;
                normal = source.ReadInt32();
                obj.normal = normal;
                break;
            }
            case 3:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.AchievementRate(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                int hard;
                hard = source.ReadInt32();
                obj.hard = hard;
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.ListableChapter.AchievementRate(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::App.Models.ListableChapter.AchievementRate(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// difficulty is field 1 and is written only when non-null. isClear is field 2 and is always
    /// written, so a false value still appears on the wire.
    /// </summary>
    private static void Write(global::App.Models.ListableChapter.ClearStatus obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableChapter.ClearStatus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableChapter.ClearStatus), obj.GetType());

        if (obj.difficulty != null) {
            var __value = obj.difficulty;
            // Write: field: difficulty;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value, dest);
        }

        var __typed = obj.isClear;
        // Write: field: isClear;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean((bool)__typed, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Called with null from the ChapterStatus loop, so each list element starts from a new object
    /// created on its first field or at the end.
    /// </summary>
    private static global::App.Models.ListableChapter.ClearStatus Read(global::App.Models.ListableChapter.ClearStatus obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.ClearStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string difficulty;
                difficulty = source.ReadString();
                if (difficulty != null) {
                    obj.difficulty = difficulty;
                }
                break;
            }
            case 2:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.ClearStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                bool isClear;
                isClear = source.ReadBoolean();
                obj.isClear = isClear;
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.ListableChapter.ClearStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::App.Models.ListableChapter.ClearStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// All three members are optional strings. A Location whose strings are all null produces an
    /// empty sub-message containing only its extension data.
    /// </summary>
    private static void Write(global::App.Models.ListableChapter.Location obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableChapter.Location)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableChapter.Location), obj.GetType());

        if (obj.worldMapResourceID != null) {
            var __value = obj.worldMapResourceID;
            // Write: field: 1;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value, dest);
        }

        if (obj.vignetteResourceID != null) {
            var __value = obj.vignetteResourceID;
            // Write: field: 2;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value, dest);
        }

        if (obj.vignetteName != null) {
            var __value = obj.vignetteName;
            // Write: field: 3;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Fills the instance passed in when there is one, which is what lets ListableChapter merge
    /// repeated location entries.
    /// </summary>
    private static global::App.Models.ListableChapter.Location Read(global::App.Models.ListableChapter.Location obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.Location(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string worldMapResourceID;
                worldMapResourceID = source.ReadString();
                if (worldMapResourceID != null) {
                    obj.worldMapResourceID = worldMapResourceID;
                }
                break;
            }
            case 2:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.Location(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string vignetteResourceID;
                vignetteResourceID = source.ReadString();
                if (vignetteResourceID != null) {
                    obj.vignetteResourceID = vignetteResourceID;
                }
                break;
            }
            case 3:
            {
                if (obj == null) { obj = new global::App.Models.ListableChapter.Location(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                string vignetteName;
                vignetteName = source.ReadString();
                if (vignetteName != null) {
                    obj.vignetteName = vignetteName;
                }
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.ListableChapter.Location(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::App.Models.ListableChapter.Location(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Fields are id (1), grade (3) and group (102), with no field 2. group is a nested message and
    /// is written only when non-null.
    /// </summary>
    private static void Write(global::App.Models.ListableCharacter obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableCharacter)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableCharacter), obj.GetType());

        var __value = obj.id;
        // Write: field: 1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32((int)__value, dest);
        // Write: field: 3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        // grade is written with WriteUInt32 and read back with ReadUInt32, so it travels as an
        // unsigned varint.
        ProtoBuf.ProtoWriter.WriteUInt32(obj.grade, dest);

        if (obj.group != null) {
            var __typed = obj.group;
            ProtoBuf.SubItemToken __token_1;
            // Write: field: 102;
            ProtoBuf.ProtoWriter.WriteFieldHeader(102, ProtoBuf.WireType.String, dest);
            __token_1 = ProtoBuf.ProtoWriter.StartSubItem(__typed, dest);
            Write(__typed, dest);
            ProtoBuf.ProtoWriter.EndSubItem(__token_1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Mirrors the ListableCharacter writer. A missing field 102 leaves group as it was instead of
    /// setting it to null.
    /// </summary>
    private static global::App.Models.ListableCharacter Read(global::App.Models.ListableCharacter obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                int id;
                id = source.ReadInt32();
                obj.id = id;
                break;
            }
            case 3:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                uint grade;
                grade = source.ReadUInt32();
                obj.grade = grade;
                break;
            }
            case 102:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                global::App.Models.CharacterGroupMaster group;
                // The current group object is handed to the matching Read overload together with
                // the sub-item bounds from StartSubItem.
                var __typed = obj.group;
                var __token_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                group = Read(__typed, source);
                ProtoBuf.ProtoReader.EndSubItem(__token_1, source);
                if (group != null) {
                    obj.group = group;
                }
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.ListableCharacter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::App.Models.ListableCharacter(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Each stat is cast to uint and written as a varint, always, even at zero. Example: an hp of
    /// 300 encodes as the two bytes 0xAC 0x02 after its header.
    /// </summary>
    private static void Write(global::App.Models.ListableCharacterStatus obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableCharacterStatus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableCharacterStatus), obj.GetType());

        var __value = obj.hp;
        // Write: field: 1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__value, dest);

        var __value1 = obj.attack;
        // Write: field: 2;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__value1, dest);

        var __value2 = obj.defence;
        // Write: field: 3;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__value2, dest);

        var __typed = obj.agility;
        // Write: field: 4;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__typed, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads the four stats back with ReadUInt32. Repeated field numbers overwrite earlier values,
    /// and unknown ones go to extension data.
    /// </summary>
    private static global::App.Models.ListableCharacterStatus Read(global::App.Models.ListableCharacterStatus obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacterStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                uint hp;
                hp = source.ReadUInt32();
                obj.hp = hp;
                break;
            }
            case 2:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacterStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                uint attack;
                attack = source.ReadUInt32();
                obj.attack = attack;
                break;
            }
            case 3:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacterStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                uint defence;
                defence = source.ReadUInt32();
                obj.defence = defence;
                break;
            }
            case 4:
            {
                if (obj == null) { obj = new global::App.Models.ListableCharacterStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                uint agility;
                agility = source.ReadUInt32();
                obj.agility = agility;
                break;
            }
            default:
                if (obj == null) { obj = new global::App.Models.ListableCharacterStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::App.Models.ListableCharacterStatus(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes ID and the two member counts as unsigned varints, always, and name, masterName and
    /// iconResourceId only when non-null. The string fields keep fixed numbers 2 to 4, so a null
    /// name does not shift the numbering of later fields.
    /// </summary>
    private static void Write(global::App.Models.ListableGuild obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::App.Models.ListableGuild)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.ListableGuild), obj.GetType());

        var __value = obj.ID;
        // Write: field: 1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__value, dest);

        if (obj.name != null) {
            var __value1 = obj.name;
            // Write: field: 2;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value1, dest);
        }

        if (obj.masterName != null) {
            var __value1 = obj.masterName;
            // Write: field: 3;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value1, dest);
        }

        if (obj.iconResourceId != null) {
            var __value1 = obj.iconResourceId;
            // Write: field: 4;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(__value1, dest);
        }

        // Both counts are written exactly as held; nothing here relates totalMemberCount to
        // maxMemberCount or limits either value.
        var __value2 = obj.totalMemberCount;
        // Write: field: 5;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__value2, dest);

        var __typed = obj.maxMemberCount;
        // Write: field: 6;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32((uint)__typed, dest);
        // As in the other writers, extension data is appended last, after all known fields of the
        // guild.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
