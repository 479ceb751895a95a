/*
 * Converts several App.Models message types to and from the protocol-buffers wire format using
 * protobuf-net's ProtoWriter and ProtoReader, inside the ProtoSerializer type model. Each Write
 * overload checks for the exact runtime type, writes the known fields in ascending field-number
 * order, calls the matching Write overload for nested messages between sub-item tokens, and ends
 * by appending retained extension data. Each Read overload loops over field headers until the
 * reader returns zero and dispatches on the field number. It creates the target object on the
 * first field it sees and stores unknown numbers as extension data so the matching Write can emit
 * them again. Overloads are chosen by the static type of the instance argument, so a typed null
 * cast selects the reader for a nested or list element.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Fills a CurrencyWallet from the current message: field 1 is a nested FreeCurrency, field 2 a
    /// repeated Currency, and any other number goes to extension data. A non-null instance argument
    /// has the incoming fields merged into it. A null instance is replaced by a new object as soon
    /// as any field arrives, or at the end for an empty message, so the method never returns null.
    /// </summary>
    private static App.Models.CurrencyWallet Read(App.Models.CurrencyWallet instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or at the end of the enclosing
        // sub-item's length, which is the only way this loop ends.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    // Unknown field numbers, for example 3 or above, are kept rather than skipped;
                    // the object has to exist first because the extension data is attached to it.
                    if (instance == null)
                    {
                        App.Models.CurrencyWallet obj = new App.Models.CurrencyWallet();
                        // Registers the new object with the reader before any fields are read into
                        // it; every branch repeats this create-and-register step so the first
                        // field to arrive, whichever it is, creates the object.
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.CurrencyWallet result = new App.Models.CurrencyWallet();
                        ProtoBuf.ProtoReader.NoteObject(result, source);
                        instance = result;
                    }
                    // Starts from the list the instance already holds, or from a new empty list
                    // when it holds none.
                    System.Collections.Generic.List<App.Models.Currency> currencies = instance.currencies;
                    if (currencies == null)
                    {
                        currencies = new System.Collections.Generic.List<App.Models.Currency>();
                    }
                    // Keeps field number 2 so the do/while below can consume back-to-back Currency
                    // entries without returning to the outer dispatch for each one.
                    int fieldNumber = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it carries the same
                    // field number; three Currency entries in a row run this body three times,
                    // while a different number ends the loop and is handled by the outer while,
                    // which comes back here if field 2 appears again later.
                    do
                    {
                        System.Collections.Generic.List<App.Models.Currency> list = currencies;
                        // StartSubItem bounds the reader to the length-prefixed bytes of one
                        // Currency, so the nested Read stops at that element's end; EndSubItem
                        // restores the outer bounds and must be called once for each StartSubItem.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The null cast selects the Currency overload and makes each element a new
                        // object instead of merging into an existing one.
                        App.Models.Currency obj2 = Read((App.Models.Currency)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(obj2);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.CurrencyWallet result2 = new App.Models.CurrencyWallet();
                    ProtoBuf.ProtoReader.NoteObject(result2, source);
                    instance = result2;
                }
                // The current freeCurrency is passed in, so a second occurrence of field 1 merges
                // into the same object rather than replacing it, as protobuf merges repeated
                // embedded messages.
                App.Models.FreeCurrency freeCurrency = instance.freeCurrency;
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                App.Models.FreeCurrency obj3 = Read(freeCurrency, source);
                ProtoBuf.ProtoReader.EndSubItem(token2, source);
                App.Models.FreeCurrency freeCurrency2 = obj3;
                // The result is assigned only when non-null, so an existing freeCurrency is not
                // cleared by this step.
                if (freeCurrency2 != null)
                {
                    instance.freeCurrency = freeCurrency2;
                }
            }
        }
        // An empty message never enters the loop, and this block then supplies a default
        // CurrencyWallet so callers never get null back.
        if (instance == null)
        {
            App.Models.CurrencyWallet result3 = new App.Models.CurrencyWallet();
            ProtoBuf.ProtoReader.NoteObject(result3, source);
            instance = result3;
        }
        return instance;
    }
    /// <summary>
    /// Writes a DataLinkCredential as id, token, expireAt and createdTime in fields 1 to 4, then
    /// any extension data. The instance must be non-null, because GetType on a null reference
    /// throws NullReferenceException.
    /// </summary>
    private static void Write(App.Models.DataLinkCredential instance, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass instance is rejected through
        // ThrowUnexpectedSubtype because this method writes only the fields listed here.
        if (instance.GetType() != typeof(App.Models.DataLinkCredential))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DataLinkCredential), instance.GetType());
        }
        int id = instance.id;
        // A header byte is (field << 3) | wire type, so field 1 as Variant is 0x08 and an id of 5
        // encodes as 0x08 0x05. The id is written even when zero, and a negative id takes ten
        // bytes because int32 varints are sign-extended to 64 bits.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        string token = instance.token;
        // A null token is left out entirely; a reader then sees no field 2 and the token keeps
        // whatever value the target object already has.
        if (token != null)
        {
            // Field 2 with the String wire type gives header 0x12, followed by the UTF-8 byte
            // length and the bytes, so a token "ab" becomes 0x12 0x02 0x61 0x62.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(token, dest);
        }
        uint expireAt = instance.expireAt;
        // expireAt and createdTime are unsigned varints that are always written; an expireAt of
        // 300 encodes as header 0x18 followed by 0xAC 0x02.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(expireAt, dest);
        uint createdTime = instance.createdTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(createdTime, dest);
        // Writes back any unknown fields stored on the object by AppendExtensionData during an
        // earlier Read, so they survive a read and write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the four DataLinkCredential fields written above, in whatever order they arrive. A
    /// scalar field that occurs twice overwrites the earlier value, so the last occurrence wins.
    /// </summary>
    private static App.Models.DataLinkCredential Read(App.Models.DataLinkCredential instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            string value;
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (instance == null)
                            {
                                App.Models.DataLinkCredential obj = new App.Models.DataLinkCredential();
                                ProtoBuf.ProtoReader.NoteObject(obj, source);
                                instance = obj;
                            }
                            // Any field number above 4 is kept on the object as extension data, so
                            // a newer sender's extra fields are preserved here.
                            source.AppendExtensionData(instance);
                        }
                        else
                        {
                            if (instance == null)
                            {
                                App.Models.DataLinkCredential result = new App.Models.DataLinkCredential();
                                ProtoBuf.ProtoReader.NoteObject(result, source);
                                instance = result;
                            }
                            // ReadUInt32 decodes the varint produced by WriteUInt32, so 0xAC 0x02
                            // returns 300.
                            uint createdTime = source.ReadUInt32();
                            instance.createdTime = createdTime;
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            App.Models.DataLinkCredential result2 = new App.Models.DataLinkCredential();
                            ProtoBuf.ProtoReader.NoteObject(result2, source);
                            instance = result2;
                        }
                        uint expireAt = source.ReadUInt32();
                        instance.expireAt = expireAt;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DataLinkCredential result3 = new App.Models.DataLinkCredential();
                        ProtoBuf.ProtoReader.NoteObject(result3, source);
                        instance = result3;
                    }
                    // The value is assigned only when non-null, so an existing token is left
                    // unchanged in that case.
                    value = source.ReadString();
                    if (value != null)
                    {
                        instance.token = value;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DataLinkCredential result4 = new App.Models.DataLinkCredential();
                    ProtoBuf.ProtoReader.NoteObject(result4, source);
                    instance = result4;
                }
                int id = source.ReadInt32();
                instance.id = id;
            }
        }
        // Guarantees a non-null DataLinkCredential even for a zero-length message.
        if (instance == null)
        {
            App.Models.DataLinkCredential result5 = new App.Models.DataLinkCredential();
            ProtoBuf.ProtoReader.NoteObject(result5, source);
            instance = result5;
        }
        return instance;
    }
    /// <summary>
    /// Writes id as field 1 and an optional token as field 2, the same numbers and wire types as
    /// the first two DataLinkCredential fields, so those two fields produce identical bytes for
    /// equal values.
    /// </summary>
    private static void Write(App.Models.DataLinkRequestParameter instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.DataLinkRequestParameter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DataLinkRequestParameter), instance.GetType());
        }
        int id = instance.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        string token = instance.token;
        if (token != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads id and token from fields 1 and 2; every other number, including the 3 and 4 a
    /// DataLinkCredential would carry, is kept as extension data instead of being dropped.
    /// </summary>
    private static App.Models.DataLinkRequestParameter Read(App.Models.DataLinkRequestParameter instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        App.Models.DataLinkRequestParameter obj = new App.Models.DataLinkRequestParameter();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DataLinkRequestParameter result = new App.Models.DataLinkRequestParameter();
                        ProtoBuf.ProtoReader.NoteObject(result, source);
                        instance = result;
                    }
                    // A null value is not assigned, so an existing token stays in place.
                    string text = source.ReadString();
                    if (text != null)
                    {
                        instance.token = text;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DataLinkRequestParameter result2 = new App.Models.DataLinkRequestParameter();
                    ProtoBuf.ProtoReader.NoteObject(result2, source);
                    instance = result2;
                }
                int id = source.ReadInt32();
                instance.id = id;
            }
        }
        // Supplies a default object when the message is empty, so the return value is never null.
        if (instance == null)
        {
            App.Models.DataLinkRequestParameter result3 = new App.Models.DataLinkRequestParameter();
            ProtoBuf.ProtoReader.NoteObject(result3, source);
            instance = result3;
        }
        return instance;
    }
    /// <summary>
    /// Writes isSuccess as field 1 and an optional nested Error as field 2, followed by extension
    /// data.
    /// </summary>
    private static void Write(App.Models.DataLinkResult instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.DataLinkResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DataLinkResult), instance.GetType());
        }
        bool isSuccess = instance.isSuccess;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // Booleans are one-byte varints, 0 or 1, and are written even when false, so a failed
        // result still produces 0x08 0x00.
        ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
        App.Models.Error error = instance.error;
        // With no error, field 2 is left out completely instead of being written as an empty
        // sub-message.
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            // Field 2 uses the length-delimited wire type; StartSubItem and EndSubItem bracket the
            // nested Write so the length prefix covers exactly the Error's bytes, and the two
            // calls must stay paired.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
            // Overload resolution on the static Error type picks the Error writer for the nested
            // message.
            Write(error, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads isSuccess from field 1 and an Error from field 2. The Error is merged into any
    /// existing one, and unknown numbers go to extension data.
    /// </summary>
    private static App.Models.DataLinkResult Read(App.Models.DataLinkResult instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        App.Models.DataLinkResult obj = new App.Models.DataLinkResult();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DataLinkResult result = new App.Models.DataLinkResult();
                        ProtoBuf.ProtoReader.NoteObject(result, source);
                        instance = result;
                    }
                    App.Models.Error error = instance.error;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Passing the existing error lets a repeated field 2 merge into one Error
                    // object; when the instance had none, the nested reader creates it.
                    App.Models.Error obj2 = Read(error, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    App.Models.Error error2 = obj2;
                    if (error2 != null)
                    {
                        instance.error = error2;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DataLinkResult result2 = new App.Models.DataLinkResult();
                    ProtoBuf.ProtoReader.NoteObject(result2, source);
                    instance = result2;
                }
                // ReadBoolean turns the 0 or 1 varint written by WriteBoolean back into false or
                // true.
                bool isSuccess = source.ReadBoolean();
                instance.isSuccess = isSuccess;
            }
        }
        if (instance == null)
        {
            App.Models.DataLinkResult result3 = new App.Models.DataLinkResult();
            ProtoBuf.ProtoReader.NoteObject(result3, source);
            instance = result3;
        }
        return instance;
    }
    /// <summary>
    /// Writes isSuccess as field 1, an optional Error as field 2 and each GuildMember as a separate
    /// field 3 entry, followed by extension data.
    /// </summary>
    private static void Write(App.Models.DeleteGuildMemberResult instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.DeleteGuildMemberResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DeleteGuildMemberResult), instance.GetType());
        }
        bool isSuccess = instance.isSuccess;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
        App.Models.Error error = instance.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
            Write(error, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        System.Collections.Generic.List<App.Models.GuildMember> guildMember = instance.guildMember;
        // A null list and an empty list both write no field 3, so the two cases look the same on
        // the wire.
        if (guildMember != null)
        {
            foreach (App.Models.GuildMember guildMember2 in guildMember)
            {
                // Each member gets its own header, 0x1A, and its own length-delimited body; the
                // entries are not packed, so two members produce two separate field 3 entries in
                // list order.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(guildMember2, dest);
                Write(guildMember2, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the three DeleteGuildMemberResult fields; field 3 entries are read one GuildMember at
    /// a time in the inner do/while, and other unknown numbers go to extension data.
    /// </summary>
    private static App.Models.DeleteGuildMemberResult Read(App.Models.DeleteGuildMemberResult instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            App.Models.DeleteGuildMemberResult obj = new App.Models.DeleteGuildMemberResult();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                            instance = obj;
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            App.Models.DeleteGuildMemberResult result = new App.Models.DeleteGuildMemberResult();
                            ProtoBuf.ProtoReader.NoteObject(result, source);
                            instance = result;
                        }
                        // Begins with the instance's current list, or a new empty one when that is
                        // null.
                        System.Collections.Generic.List<App.Models.GuildMember> guildMember = instance.guildMember;
                        if (guildMember == null)
                        {
                            guildMember = new System.Collections.Generic.List<App.Models.GuildMember>();
                        }
                        // Remembers field 3 so consecutive GuildMember entries are consumed in one
                        // pass of the do/while.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<App.Models.GuildMember> list = guildMember;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The typed null picks the GuildMember reader and gives each entry a
                            // new object, which is then appended in wire order.
                            App.Models.GuildMember obj2 = Read((App.Models.GuildMember)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            list.Add(obj2);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DeleteGuildMemberResult result2 = new App.Models.DeleteGuildMemberResult();
                        ProtoBuf.ProtoReader.NoteObject(result2, source);
                        instance = result2;
                    }
                    // The existing error is passed in so a second field 2 merges into it instead
                    // of replacing it.
                    App.Models.Error error = instance.error;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                    App.Models.Error obj3 = Read(error, source);
                    ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    App.Models.Error error2 = obj3;
                    if (error2 != null)
                    {
                        instance.error = error2;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DeleteGuildMemberResult result3 = new App.Models.DeleteGuildMemberResult();
                    ProtoBuf.ProtoReader.NoteObject(result3, source);
                    instance = result3;
                }
                bool isSuccess = source.ReadBoolean();
                instance.isSuccess = isSuccess;
            }
        }
        if (instance == null)
        {
            App.Models.DeleteGuildMemberResult result4 = new App.Models.DeleteGuildMemberResult();
            ProtoBuf.ProtoReader.NoteObject(result4, source);
            instance = result4;
        }
        return instance;
    }
    /// <summary>
    /// Uses the same field numbers and wire types as the DataLinkResult writer, so equal isSuccess
    /// and error values produce the same bytes.
    /// </summary>
    private static void Write(App.Models.DeleteGuildResult instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.DeleteGuildResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DeleteGuildResult), instance.GetType());
        }
        bool isSuccess = instance.isSuccess;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
        App.Models.Error error = instance.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
            Write(error, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads isSuccess and an optional merged Error. Any other number is kept as extension data,
    /// and an empty message yields a default object.
    /// </summary>
    private static App.Models.DeleteGuildResult Read(App.Models.DeleteGuildResult instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        App.Models.DeleteGuildResult obj = new App.Models.DeleteGuildResult();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                        instance = obj;
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DeleteGuildResult result = new App.Models.DeleteGuildResult();
                        ProtoBuf.ProtoReader.NoteObject(result, source);
                        instance = result;
                    }
                    App.Models.Error error = instance.error;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    App.Models.Error obj2 = Read(error, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    App.Models.Error error2 = obj2;
                    if (error2 != null)
                    {
                        instance.error = error2;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DeleteGuildResult result2 = new App.Models.DeleteGuildResult();
                    ProtoBuf.ProtoReader.NoteObject(result2, source);
                    instance = result2;
                }
                bool isSuccess = source.ReadBoolean();
                instance.isSuccess = isSuccess;
            }
        }
        if (instance == null)
        {
            App.Models.DeleteGuildResult result3 = new App.Models.DeleteGuildResult();
            ProtoBuf.ProtoReader.NoteObject(result3, source);
            instance = result3;
        }
        return instance;
    }
    /// <summary>
    /// Writes a DropableItem: type as field 1, id as 2, count as 3, dropRate as 4 and rarity as 5.
    /// The two strings are optional and the numbers are always written.
    /// </summary>
    private static void Write(App.Models.DropableItem instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.DropableItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DropableItem), instance.GetType());
        }
        string type = instance.type;
        // A null type is skipped, so the message may start with field 2.
        if (type != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(type, dest);
        }
        int id = instance.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int count = instance.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(count, dest);
        float dropRate = instance.dropRate;
        // dropRate uses the Fixed32 wire type, header 0x25, followed by exactly four little-endian
        // IEEE single-precision bytes, so 0.5 encodes as 0x25 0x00 0x00 0x00 0x3F regardless of
        // magnitude.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(dropRate, dest);
        string rarity = instance.rarity;
        // rarity is optional like type; a null value means field 5 is absent.
        if (rarity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(rarity, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the five DropableItem fields through a chain of field-number tests, one branch per
    /// field. Numbers above 5 are kept as extension data, and a repeated scalar field keeps its
    /// last value.
    /// </summary>
    private static App.Models.DropableItem Read(App.Models.DropableItem instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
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
                                if (instance == null)
                                {
                                    App.Models.DropableItem obj = new App.Models.DropableItem();
                                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                                    instance = obj;
                                }
                                source.AppendExtensionData(instance);
                            }
                            else
                            {
                                if (instance == null)
                                {
                                    App.Models.DropableItem result = new App.Models.DropableItem();
                                    ProtoBuf.ProtoReader.NoteObject(result, source);
                                    instance = result;
                                }
                                string text = source.ReadString();
                                if (text != null)
                                {
                                    instance.rarity = text;
                                }
                            }
                        }
                        else
                        {
                            if (instance == null)
                            {
                                App.Models.DropableItem result2 = new App.Models.DropableItem();
                                ProtoBuf.ProtoReader.NoteObject(result2, source);
                                instance = result2;
                            }
                            // ReadSingle consumes the four fixed bytes written by WriteSingle for
                            // field 4.
                            float dropRate = source.ReadSingle();
                            instance.dropRate = dropRate;
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            App.Models.DropableItem result3 = new App.Models.DropableItem();
                            ProtoBuf.ProtoReader.NoteObject(result3, source);
                            instance = result3;
                        }
                        // count is read as a signed varint, so a negative count written as ten
                        // bytes comes back unchanged.
                        int count = source.ReadInt32();
                        instance.count = count;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DropableItem result4 = new App.Models.DropableItem();
                        ProtoBuf.ProtoReader.NoteObject(result4, source);
                        instance = result4;
                    }
                    int id = source.ReadInt32();
                    instance.id = id;
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DropableItem result5 = new App.Models.DropableItem();
                    ProtoBuf.ProtoReader.NoteObject(result5, source);
                    instance = result5;
                }
                // A null string is not assigned, leaving any existing type in place.
                string text2 = source.ReadString();
                if (text2 != null)
                {
                    instance.type = text2;
                }
            }
        }
        if (instance == null)
        {
            App.Models.DropableItem result6 = new App.Models.DropableItem();
            ProtoBuf.ProtoReader.NoteObject(result6, source);
            instance = result6;
        }
        return instance;
    }
    /// <summary>
    /// Writes a DropItem with the same first three fields as DropableItem. A DropItem message
    /// therefore reads as a DropableItem with no dropRate or rarity fields present.
    /// </summary>
    private static void Write(App.Models.DropItem instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.DropItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.DropItem), instance.GetType());
        }
        string type = instance.type;
        if (type != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(type, dest);
        }
        int id = instance.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(id, dest);
        int count = instance.count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(count, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads type, id and count from fields 1 to 3; a DropableItem message read through this
    /// overload keeps its fields 4 and 5 as extension data.
    /// </summary>
    private static App.Models.DropItem Read(App.Models.DropItem instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            App.Models.DropItem obj = new App.Models.DropItem();
                            ProtoBuf.ProtoReader.NoteObject(obj, source);
                            instance = obj;
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            App.Models.DropItem result = new App.Models.DropItem();
                            ProtoBuf.ProtoReader.NoteObject(result, source);
                            instance = result;
                        }
                        int count = source.ReadInt32();
                        instance.count = count;
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        App.Models.DropItem result2 = new App.Models.DropItem();
                        ProtoBuf.ProtoReader.NoteObject(result2, source);
                        instance = result2;
                    }
                    int id = source.ReadInt32();
                    instance.id = id;
                }
            }
            else
            {
                if (instance == null)
                {
                    App.Models.DropItem result3 = new App.Models.DropItem();
                    ProtoBuf.ProtoReader.NoteObject(result3, source);
                    instance = result3;
                }
                // A null type is not assigned, so an existing value is kept.
                string text = source.ReadString();
                if (text != null)
                {
                    instance.type = text;
                }
            }
        }
        // Ensures a non-null DropItem is returned even when no field was present.
        if (instance == null)
        {
            App.Models.DropItem result4 = new App.Models.DropItem();
            ProtoBuf.ProtoReader.NoteObject(result4, source);
            instance = result4;
        }
        return instance;
    }
    /// <summary>
    /// Writes an Effect as name (1), currentvalue (2), minValue (3), maxValue (4), type (5),
    /// multiply (6) and each tag as field 7, followed by extension data.
    /// </summary>
    private static void Write(App.Models.Effect instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(App.Models.Effect))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Effect), instance.GetType());
        }
        string name = instance.name;
        if (name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        int currentvalue = instance.currentvalue;
        // currentvalue is always written, even when zero, unlike the two bounds that follow.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(currentvalue, dest);
        int minValue = instance.minValue;
        // A zero minValue is treated as the default and not written at all, so it costs no bytes;
        // any other value, negative included, produces field 3.
        if (minValue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(minValue, dest);
        }
        int maxValue = instance.maxValue;
        // maxValue follows the same rule as minValue: nothing is written for 0, and field 4 with
        // header 0x20 for any other value.
        if (maxValue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(maxValue, dest);
        }
        App.Models.Effect.ParameterType type = instance.type;
        // Field 5 has header 0x28; the enum value is then written as a plain int32 varint chosen
        // by the branches below.
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        App.Models.Effect.ParameterType parameterType = type;
        // Each enum member is mapped to an explicit wire number, 0 for HP up to 13 for
        // COUNTER_ATTACK_RATE, so the bytes depend on this table rather than on the enum's underlying
        // values; reordering the enum leaves the output unchanged, but adding a member requires
        // adding a branch here.
        if (parameterType != App.Models.Effect.ParameterType.HP)
        {
            if (parameterType != App.Models.Effect.ParameterType.ATTACK)
            {
                // For example, DEF fails the HP and ATTACK tests and reaches the branch that
                // writes 2, so the field becomes 0x28 0x02.
                if (parameterType != App.Models.Effect.ParameterType.DEF)
                {
                    if (parameterType != App.Models.Effect.ParameterType.SPD)
                    {
                        if (parameterType != App.Models.Effect.ParameterType.AGGRESSIVE)
                        {
                            if (parameterType != App.Models.Effect.ParameterType.ADDITIONAL_STATUS_AFFECTION)
                            {
                                if (parameterType != App.Models.Effect.ParameterType.ADDITIONAL_STATUS_RESISTANCE)
                                {
                                    if (parameterType != App.Models.Effect.ParameterType.EVADE_RATE)
                                    {
                                        if (parameterType != App.Models.Effect.ParameterType.DEFENSE_RATE)
                                        {
                                            if (parameterType != App.Models.Effect.ParameterType.CRITICAL_ATTACK_RATE)
                                            {
                                                if (parameterType != App.Models.Effect.ParameterType.CRITICAL_DAMAGE_MULTIPLE)
                                                {
                                                    if (parameterType != App.Models.Effect.ParameterType.ADDITIONAL_ATTACK_RATE)
                                                    {
                                                        if (parameterType != App.Models.Effect.ParameterType.SURPRISE_ATTACK_RATE)
                                                        {
                                                            if (parameterType != App.Models.Effect.ParameterType.COUNTER_ATTACK_RATE)
                                                            {
                                                                // A value that matches none of the fourteen listed
                                                                // members, such as an integer cast to the enum,
                                                                // throws here after the field 5 header has already
                                                                // gone to dest.
                                                                ProtoBuf.ProtoWriter.ThrowEnumException(dest, parameterType);
                                                            }
                                                            else
                                                            {
                                                                ProtoBuf.ProtoWriter.WriteInt32(13, dest);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ProtoBuf.ProtoWriter.WriteInt32(12, dest);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ProtoBuf.ProtoWriter.WriteInt32(11, dest);
                                                    }
                                                }
                                                else
                                                {
                                                    ProtoBuf.ProtoWriter.WriteInt32(10, dest);
                                                }
                                            }
                                            else
                                            {
                                                ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                                            }
                                        }
                                        else
                                        {
                                            ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                                        }
                                    }
                                    else
                                    {
                                        ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                                    }
                                }
                                else
                                {
                                    ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                                }
                            }
                            else
                            {
                                ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                            }
                        }
                        else
                        {
                            ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                        }
                    }
                    else
                    {
                        ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    }
                }
                else
                {
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                }
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteInt32(1, dest);
            }
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteInt32(0, dest);
        }
        bool multiply = instance.multiply;
        // multiply is written even when false, with header 0x30 followed by 0 or 1.
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(multiply, dest);
        // Each tag goes out as its own field 7 entry, header 0x3A, in list order; a null or empty
        // Tags list writes nothing for field 7.
        System.Collections.Generic.List<string> tags = instance.Tags;
        if (tags != null)
        {
            foreach (string text in tags)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        // Extension data comes last, after all known fields, the same order used by every writer
        // shown here.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
