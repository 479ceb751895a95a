public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills or creates a MainEpisode from the reader's current message. It loops over field
    /// headers until ReadFieldHeader returns 0, which marks the end of the message or of the
    /// enclosing sub-item. Fields 1 to 4 map to id, index, title and sectionTitle, and any other
    /// field number goes to extension data. When the caller passes null, the instance is created on
    /// the first field that arrives, or after the loop if no field arrives.
    /// </summary>
    private static App.Models.MainEpisode Read(App.Models.MainEpisode obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // Each pass consumes one field. If a field number repeats, the last value wins: field 1
        // arriving as 5 and then as 9 leaves id at 9. Fields may arrive in any order, because the
        // switch handles each header on its own.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    // Every case begins with this create-if-null block. NoteObject registers the
                    // new instance with the reader before any of its fields are set, so the
                    // reader's reference tracking sees the same object that is later returned.
                    if ((object)obj == null)
                    {
                        App.Models.MainEpisode local = new App.Models.MainEpisode();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // ReadInt32 decodes the varint that Write emits with WireType.Variant. The
                    // value overwrites id with no range check.
                    int num1 = reader.ReadInt32();
                    obj.id = num1;
                    continue;
                case 2:
                    if ((object)obj == null)
                    {
                        App.Models.MainEpisode local = new App.Models.MainEpisode();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // index is read the same way as id. If field 2 never appears, index keeps
                    // whatever value the instance already held.
                    int num2 = reader.ReadInt32();
                    obj.index = num2;
                    continue;
                case 3:
                    if ((object)obj == null)
                    {
                        App.Models.MainEpisode local = new App.Models.MainEpisode();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    string str1 = reader.ReadString();
                    // ReadString's result is assigned only when it is non-null. Otherwise title
                    // keeps the value from the passed-in obj or from the constructor.
                    if (str1 != null)
                        obj.title = str1;
                    continue;
                case 4:
                    if ((object)obj == null)
                    {
                        App.Models.MainEpisode local = new App.Models.MainEpisode();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // sectionTitle follows the same null guard as title. An empty string is
                    // non-null, so it is assigned.
                    string str2 = reader.ReadString();
                    if (str2 != null)
                        obj.sectionTitle = str2;
                    continue;
                default:
                    if ((object)obj == null)
                    {
                        App.Models.MainEpisode local = new App.Models.MainEpisode();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // An unrecognised field, such as number 7, is stored through IExtensible. The
                    // writers then re-emit it by calling AppendExtensionData on the writer.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        // An empty message runs the loop zero times. If the caller passed null, this block still
        // produces a registered default instance, so the method never returns null.
        if ((object)obj == null)
        {
            App.Models.MainEpisode local = new App.Models.MainEpisode();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes a MainScenario in field order: episodes (1), chapterId (2), chapterIndex (3),
    /// chapterTitle (4), resourceID (5), then any stored extension data. These field numbers match
    /// the cases in Read(MainScenario).
    /// </summary>
    private static void Write(App.Models.MainScenario obj, ProtoBuf.ProtoWriter writer)
    {
        // The type check is an exact match, so an instance of a subclass throws instead of being
        // written as the base type. obj must be non-null, because GetType is called on it first.
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.MainScenario))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MainScenario), ((object)obj).GetType());
        System.Collections.Generic.List<App.Models.MainEpisode> episodes = obj.episodes;
        if (episodes != null)
        {
            // Each episode becomes its own length-delimited field 1. The sequence is: header,
            // StartSubItem to open the length-prefixed block, the nested Write for the body, and
            // EndSubItem to close it. Three episodes give three separate field-1 entries. A null
            // list and an empty list both write nothing.
            foreach (App.Models.MainEpisode main in episodes)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)main, writer);
                // The MainEpisode overload of Write is chosen by the element's static type. Its
                // output becomes the body of this sub-item.
                ProtoSerializer.Write(main, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        // chapterId and chapterIndex are written unconditionally, so a value of 0 still produces a
        // header and a zero varint.
        int chapterId = obj.chapterId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(chapterId, writer);
        int chapterIndex = obj.chapterIndex;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(chapterIndex, writer);
        string chapterTitle = obj.chapterTitle;
        // A null chapterTitle is skipped entirely. On read, the missing field leaves chapterTitle
        // untouched.
        if (chapterTitle != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(chapterTitle, writer);
        }

        // resourceID follows the same rule as chapterTitle: it is written only when non-null, as
        // field 5.
        string resourceID = obj.resourceID;
        if (resourceID != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceID, writer);
        }

        // Extension data goes after all known fields, so unknown fields read earlier are written
        // back at the end of the message.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a MainScenario using the same lazy-create loop as Read(MainEpisode). Field 1 is
    /// repeated and holds nested MainEpisode messages, fields 2 and 3 are ints, fields 4 and 5 are
    /// strings, and anything else goes to extension data.
    /// </summary>
    private static App.Models.MainScenario Read(App.Models.MainScenario obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                {
                    if ((object)obj == null)
                    {
                        App.Models.MainScenario local = new App.Models.MainScenario();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Elements are added to the list found in obj.episodes. When that field is
                    // null, a new list is created for this run of elements.
                    System.Collections.Generic.List<App.Models.MainEpisode> episodes = obj.episodes;
                    if (episodes == null)
                        episodes = new System.Collections.Generic.List<App.Models.MainEpisode>();
                    // The field number is saved so that the do/while can consume back-to-back
                    // entries with that number in one pass. TryReadFieldHeader advances only when
                    // the next header has the same number; otherwise it leaves the header for the
                    // outer loop. With headers 1, 1, 1, 2, three episodes are read here and field
                    // 2 is then handled by the switch.
                    int field = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<App.Models.MainEpisode> obj1 = episodes;
                        // StartSubItem limits reading to this element's length prefix. The nested
                        // Read therefore sees ReadFieldHeader return 0 at the element's end, not
                        // at the end of the scenario.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes each element a fresh MainEpisode created by
                        // Read(MainEpisode), so list entries are never merged into one another.
                        App.Models.MainEpisode main = ProtoSerializer.Read((App.Models.MainEpisode)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        (obj1).Add(main);
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }

                case 2:
                    if ((object)obj == null)
                    {
                        App.Models.MainScenario local = new App.Models.MainScenario();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // chapterId is read as a signed varint, matching WriteInt32 in
                    // Write(MainScenario).
                    int num1 = reader.ReadInt32();
                    obj.chapterId = num1;
                    continue;
                case 3:
                    if ((object)obj == null)
                    {
                        App.Models.MainScenario local = new App.Models.MainScenario();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // chapterIndex is decoded the same way as chapterId. The last occurrence wins
                    // if field 3 repeats.
                    int num2 = reader.ReadInt32();
                    obj.chapterIndex = num2;
                    continue;
                case 4:
                    if ((object)obj == null)
                    {
                        App.Models.MainScenario local = new App.Models.MainScenario();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    string str1 = reader.ReadString();
                    // A null string result leaves chapterTitle unchanged. A non-null result
                    // replaces it.
                    if (str1 != null)
                        obj.chapterTitle = str1;
                    continue;
                case 5:
                    if ((object)obj == null)
                    {
                        App.Models.MainScenario local = new App.Models.MainScenario();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // resourceID uses the same null guard as chapterTitle.
                    string str2 = reader.ReadString();
                    if (str2 != null)
                        obj.resourceID = str2;
                    continue;
                default:
                    if ((object)obj == null)
                    {
                        App.Models.MainScenario local = new App.Models.MainScenario();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Unknown field numbers, such as 6, are kept through IExtensible so that the
                    // writer can emit them again.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        // A scenario message with no fields still yields a registered default MainScenario instead
        // of null.
        if ((object)obj == null)
        {
            App.Models.MainScenario local = new App.Models.MainScenario();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes Mana as a single enum field plus extension data. Field 1 is always written, so None
    /// still produces the header and the value 0.
    /// </summary>
    private static void Write(App.Models.Mana obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.Mana))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Mana), ((object)obj).GetType());
        // type is captured once. The header for field 1 is written before the switch, so the
        // switch only has to supply the value.
        App.Models.Mana.ManaType type = obj.type;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // The switch maps each enum name to a fixed wire number instead of casting, so the wire
        // values stay 0 to 6 whatever the enum's own numeric values are. For example, Black is
        // written as 5.
        switch (type)
        {
            case App.Models.Mana.ManaType.None:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.Mana.ManaType.Red:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.Mana.ManaType.Blue:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case App.Models.Mana.ManaType.Green:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case App.Models.Mana.ManaType.White:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case App.Models.Mana.ManaType.Black:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case App.Models.Mana.ManaType.Normal:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            default:
                // A value outside the seven named members reaches ThrowEnumException. In that case
                // the header for field 1 has already been written before the exception.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)type);
                break;
        }

        // Stored extension data follows the single known field.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a Mana message. Field 1 carries the colour as a wire number from 0 to 6, and every
    /// other field is kept as extension data. The result is created lazily or after the loop,
    /// exactly as in the other readers.
    /// </summary>
    private static App.Models.Mana Read(App.Models.Mana obj, ProtoBuf.ProtoReader reader)
    {
        // This local starts at None and is only set inside field 1, so type is assigned only when
        // field 1 is present.
        App.Models.Mana.ManaType type = App.Models.Mana.ManaType.None;
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        App.Models.Mana local = new App.Models.Mana();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // This is the inverse of the mapping in Write(Mana). For example, 4 becomes
                    // White and 6 becomes Normal. Any other number, such as 9 or -1, goes to
                    // ThrowEnumException.
                    int fieldValue1 = reader.ReadInt32();
                    switch (fieldValue1)
                    {
                        case 0:
                            type = App.Models.Mana.ManaType.None;
                            break;
                        case 1:
                            type = App.Models.Mana.ManaType.Red;
                            break;
                        case 2:
                            type = App.Models.Mana.ManaType.Blue;
                            break;
                        case 3:
                            type = App.Models.Mana.ManaType.Green;
                            break;
                        case 4:
                            type = App.Models.Mana.ManaType.White;
                            break;
                        case 5:
                            type = App.Models.Mana.ManaType.Black;
                            break;
                        case 6:
                            type = App.Models.Mana.ManaType.Normal;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(App.Models.Mana.ManaType), fieldValue1);
                            break;
                    }

                    // The decoded value is stored on each occurrence of field 1, so a repeated
                    // field leaves the last colour. If field 1 is absent, obj.type is not assigned
                    // in this method.
                    App.Models.Mana.ManaType num = type;
                    obj.type = num;
                    continue;
                default:
                    if ((object)obj == null)
                    {
                        App.Models.Mana local = new App.Models.Mana();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Fields other than 1 are appended to the instance's extension data.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        // With no fields at all, this returns a fresh registered Mana, and the loop never assigns
        // its type.
        if ((object)obj == null)
        {
            App.Models.Mana local = new App.Models.Mana();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes a bare ManaType as field 1, using the same name-to-number mapping as Write(Mana).
    /// Unlike the message writers, it has no type check, no sub-item and no extension data. Normal,
    /// for example, produces header 1 with value 6.
    /// </summary>
    private static void Write(App.Models.Mana.ManaType obj, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (obj)
        {
            case App.Models.Mana.ManaType.None:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case App.Models.Mana.ManaType.Red:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case App.Models.Mana.ManaType.Blue:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case App.Models.Mana.ManaType.Green:
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case App.Models.Mana.ManaType.White:
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            case App.Models.Mana.ManaType.Black:
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            case App.Models.Mana.ManaType.Normal:
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            default:
                // An undefined enum value throws here. By then the header for field 1 has already
                // been written.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)obj);
                break;
        }
    }

    /// <summary>
    /// Decodes one ManaType value from the reader's current position without reading a field
    /// header, so the caller must already have consumed the header. Each of the numbers 0 to 6
    /// replaces the incoming obj with the matching member; any other number goes to
    /// ThrowEnumException.
    /// </summary>
    private static App.Models.Mana.ManaType Read(App.Models.Mana.ManaType obj, ProtoBuf.ProtoReader reader)
    {
        int fieldValue = reader.ReadInt32();
        switch (fieldValue)
        {
            case 0:
                obj = App.Models.Mana.ManaType.None;
                break;
            case 1:
                obj = App.Models.Mana.ManaType.Red;
                break;
            case 2:
                obj = App.Models.Mana.ManaType.Blue;
                break;
            case 3:
                obj = App.Models.Mana.ManaType.Green;
                break;
            case 4:
                obj = App.Models.Mana.ManaType.White;
                break;
            case 5:
                obj = App.Models.Mana.ManaType.Black;
                break;
            case 6:
                obj = App.Models.Mana.ManaType.Normal;
                break;
            default:
                // For values outside 0 to 6, obj is never reassigned in this switch.
                reader.ThrowEnumException(typeof(App.Models.Mana.ManaType), fieldValue);
                break;
        }

        return obj;
    }

    /// <summary>
    /// Writes a MatchPlayer: name (1) and icon (2) as strings, guild (3) and rank (4) as nested
    /// messages, then extension data. Each field is emitted only when it is non-null, so a player
    /// with every field null writes only its extension data.
    /// </summary>
    private static void Write(App.Models.MatchPlayer obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.MatchPlayer))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MatchPlayer), ((object)obj).GetType());
        string name = obj.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }

        string icon = obj.icon;
        if (icon != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(icon, writer);
        }

        App.Models.Guild guild = obj.guild;
        if (guild != null)
        {
            // guild is framed as a length-delimited sub-item, and the Guild overload of Write
            // produces its body between StartSubItem and EndSubItem.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)guild, writer);
            ProtoSerializer.Write(guild, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        App.Models.ArenaRank rank = obj.rank;
        if (rank != null)
        {
            // rank uses the same framing as guild, with the ArenaRank overload of Write producing
            // the body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)rank, writer);
            ProtoSerializer.Write(rank, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a MatchPlayer. The strings for fields 1 and 2 are null-guarded, the nested messages
    /// for fields 3 and 4 are merged into any existing instances, and other fields go to extension
    /// data.
    /// </summary>
    private static App.Models.MatchPlayer Read(App.Models.MatchPlayer obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        App.Models.MatchPlayer local = new App.Models.MatchPlayer();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    string str1 = reader.ReadString();
                    // A null result leaves name as it was. icon in field 2 follows the same rule.
                    if (str1 != null)
                        obj.name = str1;
                    continue;
                case 2:
                    if ((object)obj == null)
                    {
                        App.Models.MatchPlayer local = new App.Models.MatchPlayer();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    string str2 = reader.ReadString();
                    if (str2 != null)
                        obj.icon = str2;
                    continue;
                case 3:
                {
                    if ((object)obj == null)
                    {
                        App.Models.MatchPlayer local = new App.Models.MatchPlayer();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // The sub-item token bounds the nested Guild read to its own length prefix.
                    // EndSubItem then restores the outer message's limit.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The existing obj.guild is passed in. When it is non-null, the Guild read
                    // fills that same instance; when it is null, the read creates one. Either way,
                    // the result is stored back only when it is non-null.
                    App.Models.Guild guild = ProtoSerializer.Read(obj.guild, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    App.Models.Guild guild1 = guild;
                    if (guild1 != null)
                        obj.guild = guild1;
                    continue;
                }
                case 4:
                {
                    if ((object)obj == null)
                    {
                        App.Models.MatchPlayer local = new App.Models.MatchPlayer();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // rank follows the same merge-into-existing pattern as guild, through the
                    // ArenaRank overload of Read.
                    App.Models.ArenaRank arenaRank = ProtoSerializer.Read(obj.rank, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    App.Models.ArenaRank arenaRank1 = arenaRank;
                    if (arenaRank1 != null)
                        obj.rank = arenaRank1;
                    continue;
                }
                default:
                    if ((object)obj == null)
                    {
                        App.Models.MatchPlayer local = new App.Models.MatchPlayer();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Unknown fields are added to the player's extension data.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        // A player message with no fields still yields a registered default MatchPlayer.
        if ((object)obj == null)
        {
            App.Models.MatchPlayer local = new App.Models.MatchPlayer();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes Messages. id is always emitted as field 1 in unsigned varint form, even when it is 0,
    /// and is followed by one length-delimited field 2 for each CharacterMessage in the list.
    /// </summary>
    private static void Write(App.Models.Messages obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.Messages))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Messages), ((object)obj).GetType());
        uint id = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(id, writer);
        System.Collections.Generic.List<App.Models.CharacterMessage> messages = obj.messages;
        if (messages != null)
        {
            // A null list and an empty list both emit nothing for field 2. Each element is framed
            // separately, so n messages give n field-2 entries.
            foreach (App.Models.CharacterMessage characterMessage in messages)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)characterMessage, writer);
                ProtoSerializer.Write(characterMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads Messages. Field 1 holds an unsigned id, field 2 is a repeated nested CharacterMessage
    /// read in runs, and other fields go to extension data.
    /// </summary>
    private static App.Models.Messages Read(App.Models.Messages obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        App.Models.Messages local = new App.Models.Messages();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // ReadUInt32 matches WriteUInt32 in the writer. Values up to 4294967295 fit
                    // without sign handling.
                    uint num = reader.ReadUInt32();
                    obj.id = num;
                    continue;
                case 2:
                {
                    if ((object)obj == null)
                    {
                        App.Models.Messages local = new App.Models.Messages();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Elements are added to the list in obj.messages. When that field is null, a
                    // new list is created for this run.
                    System.Collections.Generic.List<App.Models.CharacterMessage> messages = obj.messages;
                    if (messages == null)
                        messages = new System.Collections.Generic.List<App.Models.CharacterMessage>();
                    // Consecutive field-2 headers are consumed by this loop. A different header
                    // ends the loop and falls back to the outer switch.
                    int field = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<App.Models.CharacterMessage> obj1 = messages;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        App.Models.CharacterMessage characterMessage =
                            ProtoSerializer.Read((App.Models.CharacterMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        (obj1).Add(characterMessage);
                    } while (reader.TryReadFieldHeader(field));

                    continue;
                }
                default:
                    if ((object)obj == null)
                    {
                        App.Models.Messages local = new App.Models.Messages();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        if ((object)obj == null)
        {
            App.Models.Messages local = new App.Models.Messages();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes a Mission. id (1), achievementCount (3) and rewardGot (4) are always written. master
    /// (2) is written only when non-null, endDate (5) only when non-zero, and extension data comes
    /// last.
    /// </summary>
    private static void Write(App.Models.Mission obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.Mission))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Mission), ((object)obj).GetType());
        uint id = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(id, writer);
        App.Models.MissionMaster master = obj.master;
        if (master != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            // master is written as a nested MissionMaster by the overload at the end of this
            // class, enclosed in a length-prefixed sub-item.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)master, writer);
            ProtoSerializer.Write(master, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // achievementCount is written even when it is 0, so the reader always receives an explicit
        // value for field 3.
        uint achievementCount = obj.achievementCount;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(achievementCount, writer);
        // A false rewardGot is still written, as varint 0 under field 4.
        bool rewardGot = obj.rewardGot;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteBoolean(rewardGot, writer);
        uint endDate = obj.endDate;
        // A zero endDate is left out of the output. When reading, the missing field 5 leaves
        // endDate at whatever value the instance already held. For example, endDate 0 emits no
        // field-5 bytes, and endDate 1700 emits a header plus the varint.
        if (endDate != 0U)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(endDate, writer);
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a Mission. Fields 1, 3 and 5 are unsigned ints, field 2 is a nested MissionMaster
    /// merged into any existing one, field 4 is a bool, and all other fields go to extension data.
    /// </summary>
    private static App.Models.Mission Read(App.Models.Mission obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if ((object)obj == null)
                    {
                        App.Models.Mission local = new App.Models.Mission();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    uint num1 = reader.ReadUInt32();
                    obj.id = num1;
                    continue;
                case 2:
                {
                    if ((object)obj == null)
                    {
                        App.Models.Mission local = new App.Models.Mission();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The existing obj.master is handed to the nested read so that it can be
                    // filled in place. A null result leaves obj.master unchanged.
                    App.Models.MissionMaster master = ProtoSerializer.Read(obj.master, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    App.Models.MissionMaster missionMaster = master;
                    if (missionMaster != null)
                        obj.master = missionMaster;
                    continue;
                }
                case 3:
                    if ((object)obj == null)
                    {
                        App.Models.Mission local = new App.Models.Mission();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    uint num2 = reader.ReadUInt32();
                    obj.achievementCount = num2;
                    continue;
                case 4:
                    if ((object)obj == null)
                    {
                        App.Models.Mission local = new App.Models.Mission();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // ReadBoolean decodes the varint written by WriteBoolean as a bool.
                    bool flag = reader.ReadBoolean();
                    obj.rewardGot = flag;
                    continue;
                case 5:
                    if ((object)obj == null)
                    {
                        App.Models.Mission local = new App.Models.Mission();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // endDate is set only when field 5 appears. The writer omits that field when
                    // the value is 0.
                    uint num3 = reader.ReadUInt32();
                    obj.endDate = num3;
                    continue;
                default:
                    if ((object)obj == null)
                    {
                        App.Models.Mission local = new App.Models.Mission();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Unknown fields are appended to the mission's extension data.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        if ((object)obj == null)
        {
            App.Models.Mission local = new App.Models.Mission();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes a MissionList as three repeated nested Mission lists, in the order daily (field 1),
    /// weekly (field 2), beginner (field 10), followed by extension data.
    /// </summary>
    private static void Write(App.Models.MissionList obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.MissionList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MissionList), ((object)obj).GetType());
        System.Collections.Generic.List<App.Models.Mission> daily = obj.daily;
        if (daily != null)
        {
            // Each daily mission becomes its own length-delimited field-1 entry, written through
            // Write(Mission).
            foreach (App.Models.Mission mission in daily)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)mission, writer);
                ProtoSerializer.Write(mission, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        System.Collections.Generic.List<App.Models.Mission> weekly = obj.weekly;
        if (weekly != null)
        {
            // weekly uses the same per-element framing under field 2.
            foreach (App.Models.Mission mission in weekly)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)mission, writer);
                ProtoSerializer.Write(mission, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        System.Collections.Generic.List<App.Models.Mission> beginner = obj.beginner;
        if (beginner != null)
        {
            foreach (App.Models.Mission mission in beginner)
            {
                // beginner is written as field 10. Field numbers 3 to 9 are not handled in
                // Read(MissionList), so when they appear they go to extension data.
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)mission, writer);
                ProtoSerializer.Write(mission, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a MissionList. Each of fields 1, 2 and 10 is read as a run of nested Missions, and the
    /// list used depends on the field number. All other field numbers are kept as extension data.
    /// </summary>
    private static App.Models.MissionList Read(App.Models.MissionList obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                {
                    if ((object)obj == null)
                    {
                        App.Models.MissionList local = new App.Models.MissionList();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Elements are added to the list in obj.daily. When that field is null, a new
                    // list is created for this run.
                    System.Collections.Generic.List<App.Models.Mission> daily = obj.daily;
                    if (daily == null)
                        daily = new System.Collections.Generic.List<App.Models.Mission>();
                    // The saved number lets TryReadFieldHeader keep consuming field-1 headers
                    // only. A field-2 header ends this run and is then dispatched to case 2.
                    int field = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<App.Models.Mission> obj1 = daily;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each Mission is read into a new instance by Read(Mission), bounded by
                        // its own sub-item.
                        App.Models.Mission mission = ProtoSerializer.Read((App.Models.Mission)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        (obj1).Add(mission);
                    } while (reader.TryReadFieldHeader(field));

                    continue;
                }
                case 2:
                {
                    if ((object)obj == null)
                    {
                        App.Models.MissionList local = new App.Models.MissionList();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // The weekly list is filled in the same way as daily, keyed on field 2.
                    System.Collections.Generic.List<App.Models.Mission> weekly = obj.weekly;
                    if (weekly == null)
                        weekly = new System.Collections.Generic.List<App.Models.Mission>();
                    int field = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<App.Models.Mission> obj1 = weekly;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        App.Models.Mission mission = ProtoSerializer.Read((App.Models.Mission)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        (obj1).Add(mission);
                    } while (reader.TryReadFieldHeader(field));

                    continue;
                }
                case 10:
                {
                    if ((object)obj == null)
                    {
                        App.Models.MissionList local = new App.Models.MissionList();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // The beginner list is filled from field 10 in the same way as the other two
                    // lists.
                    System.Collections.Generic.List<App.Models.Mission> beginner = obj.beginner;
                    if (beginner == null)
                        beginner = new System.Collections.Generic.List<App.Models.Mission>();
                    int field = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<App.Models.Mission> obj1 = beginner;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        App.Models.Mission mission = ProtoSerializer.Read((App.Models.Mission)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        (obj1).Add(mission);
                    } while (reader.TryReadFieldHeader(field));

                    continue;
                }
                default:
                    if ((object)obj == null)
                    {
                        App.Models.MissionList local = new App.Models.MissionList();
                        ProtoBuf.ProtoReader.NoteObject((object)local, reader);
                        obj = local;
                    }

                    // Every field number other than 1, 2 and 10 ends up here.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                    continue;
            }

        // An empty MissionList message still returns a registered default instance.
        if ((object)obj == null)
        {
            App.Models.MissionList local = new App.Models.MissionList();
            ProtoBuf.ProtoReader.NoteObject((object)local, reader);
            obj = local;
        }

        return obj;
    }

    /// <summary>
    /// Writes a MissionMaster. id (1) and requiredCount (4) are always written as unsigned varints.
    /// resourceID (2) and description (3) are written only when non-null, and reward (5) only when
    /// non-null, as a nested MissionReward. Extension data comes last.
    /// </summary>
    private static void Write(App.Models.MissionMaster obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)obj).GetType() != (object)typeof(App.Models.MissionMaster))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MissionMaster), ((object)obj).GetType());
        uint id = obj.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(id, writer);
        string resourceID = obj.resourceID;
        if (resourceID != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(resourceID, writer);
        }

        string description = obj.description;
        if (description != null)
        {
            // description follows the same null rule as resourceID.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(description, writer);
        }

        // requiredCount is written even when it is 0, so the reader always gets an explicit value
        // for field 4.
        uint requiredCount = obj.requiredCount;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(requiredCount, writer);
        App.Models.MissionReward reward = obj.reward;
        if (reward != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)reward, writer);
            // The MissionReward overload of Write produces the body of this sub-item.
            ProtoSerializer.Write(reward, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // Stored extension data is appended after the last known field.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
}
