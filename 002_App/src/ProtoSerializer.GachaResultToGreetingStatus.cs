/*
 * Hand-written protobuf-net read and write routines for several model messages and for two enums
 * nested in GachaResult, all overloads on one partial TypeModel. Each message reader loops over
 * field headers until the reader reports none left, creates its target on the first field it sees,
 * and merges nested messages into any instance the target already holds. Each reader sends unknown
 * field numbers to the object's extension data, and each message writer here appends that data
 * after its known fields, so unrecognised fields survive a read-then-write round trip. Nested
 * messages are bracketed by StartSubItem and EndSubItem on both sides. Enum values are mapped by
 * explicit switches, so the wire numbers, not the C# enum values, define the format.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Reads a GachaResult from fields 1, 2, 6, 7 and 10, merging into result when the caller
    /// passes an existing instance; with null it builds a fresh one. It stops when ReadFieldHeader
    /// returns 0 or less, which is how the reader signals the end of the current message or
    /// sub-item.
    /// </summary>
    private static App.Models.GachaResult Read(App.Models.GachaResult result, ProtoReader source)
    {
        // Declared outside the loop, so if a field repeats, the last successfully mapped value is
        // the one assigned.
        App.Models.GachaResult.GachaTimesType timesType = default(App.Models.GachaResult.GachaTimesType);
		App.Models.GachaResult.GachaKind kind = default(App.Models.GachaResult.GachaKind);
        int fieldNumber;
        // Fields may arrive in any order, and any field may repeat; each case simply overwrites or
        // merges, so the last occurrence of a scalar wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The target is created only when a field is actually present, and each case
                    // repeats this check because any field can be first on the wire.
                    if (result == null)
                    {
                        App.Models.GachaResult created;
                        // The new instance is registered with the reader before any field is
                        // assigned to it.
                        ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
                        result = created;
                    }
                    // Wire values for GachaTimesType start at 0: GachaTimesTypeSingle=0, GachaTimesTypeMulti=1, GachaTimesTypeMultiDouble=2.
                    // Renumbering here without doing the same in the matching Write breaks
                    // messages already on the wire.
                    int rawTimesType;
                    switch (rawTimesType = source.ReadInt32())
                    {
                        case 0:
                            timesType = App.Models.GachaResult.GachaTimesType.GachaTimesTypeSingle;
                            break;
                        case 1:
                            timesType = App.Models.GachaResult.GachaTimesType.GachaTimesTypeMulti;
                            break;
                        case 2:
                            timesType = App.Models.GachaResult.GachaTimesType.GachaTimesTypeMultiDouble;
                            break;
                        default:
                            source.ThrowEnumException(typeof(App.Models.GachaResult.GachaTimesType), rawTimesType);
                            break;
                    }
					// The assignment only runs after a recognised value, because the default
					// branch throws before reaching it.
					result.gachaTimesType = timesType;
                    break;
                case 2:
                    if (result == null)
                    {
                        App.Models.GachaResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
                        result = created;
                    }
                    // GachaKind uses 1-based wire values (Normal=1 through Premium=4), unlike
                    // GachaTimesType. A 0 on the wire throws here even though it is the C# default
                    // of the local.
                    int rawKind;
                    switch (rawKind = source.ReadInt32())
                    {
                        case 1:
                            kind = App.Models.GachaResult.GachaKind.Normal;
                            break;
                        case 2:
                            kind = App.Models.GachaResult.GachaKind.Event;
                            break;
                        case 3:
                            kind = App.Models.GachaResult.GachaKind.Shop;
                            break;
                        case 4:
                            kind = App.Models.GachaResult.GachaKind.Premium;
                            break;
                        default:
                            source.ThrowEnumException(typeof(App.Models.GachaResult.GachaKind), rawKind);
                            break;
                    }
					result.gachaKind = kind;
                    break;
                case 6:
                    if (result == null)
                    {
                        App.Models.GachaResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
                        result = created;
                    }
					bool isSuccess;
					// Booleans travel as a varint and are read back as true or false.
					result.isSuccess = (isSuccess = source.ReadBoolean());
                    break;
                case 7:
                    if (result == null)
                    {
                        App.Models.GachaResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
                        result = created;
                    }
					// The existing error, if any, is passed to the nested Read so incoming fields
					// are merged into it rather than replacing it; with null a new Error is
					// created.
					App.Models.Error error = result.error;
					// The token bounds the nested read, so its field loop ends at the sub-message
					// boundary instead of consuming the parent's remaining fields; EndSubItem must
					// follow with the same token.
					SubItemToken errorToken = ProtoReader.StartSubItem(source);
					App.Models.Error readError = Read(error, source);
					ProtoReader.EndSubItem(errorToken, source);
					App.Models.Error newError;
                    // A null result from the nested read leaves the current error in place.
                    if ((object)(newError = readError) != null)
                    {
						result.error = newError;
                    }
                    break;
                case 10:
                    if (result == null)
                    {
                        App.Models.GachaResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
                        result = created;
                    }
					// An existing list on the target is appended to, so reading into a populated
					// result adds entries rather than replacing them.
					List<App.Models.GachaReceivedContent> contents = result.receivedContents;
					if(contents == null){
						contents = new List<App.Models.GachaReceivedContent>();
					}
					int contentsField;
					// Captured so that later headers can be matched against this repeated field's
					// number.
					contentsField = source.FieldNumber;
					// Each element is its own length-delimited sub-message; the do-while consumes
					// consecutive headers with this same field number and stops at the first
					// header with another number, which TryReadFieldHeader leaves for the outer
					// loop to read.
					do {
						List<App.Models.GachaReceivedContent> target;
						target = contents;
						SubItemToken contentToken;
						contentToken = ProtoReader.StartSubItem(source);
						App.Models.GachaReceivedContent content;
						// Null is passed, so every element is built as a new GachaReceivedContent
						// rather than merged into an earlier one.
						content = Read((App.Models.GachaReceivedContent)null, source);
						ProtoReader.EndSubItem(contentToken, source);
						target.Add(content);
					} while (source.TryReadFieldHeader(contentsField));
                    break;
                default:
                    if (result == null)
                    {
                        App.Models.GachaResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
                        result = created;
                    }
                    // Unknown field numbers, such as 3 to 5, 8 or 9, are stored on the object's
                    // IExtensible data rather than dropped.
                    source.AppendExtensionData((IExtensible)result);
                    break;
            }
        }
        // An empty message still yields an instance, so every message Read here returns non-null.
        if (result == null)
        {
            App.Models.GachaResult created;
            ProtoReader.NoteObject((object)(created = new App.Models.GachaResult()), source);
            result = created;
        }
        return result;
    }

    /// <summary>
    /// Writes a GachaKind on its own under field number 1 as a varint, using the same 1 to 4
    /// numbering that the GachaResult reader and Read(GachaKind) accept.
    /// </summary>
    private static void Write(App.Models.GachaResult.GachaKind value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // Example: Shop is written as header 1 followed by the varint 3; a value outside the four
        // named members throws.
        switch (value)
        {
            case App.Models.GachaResult.GachaKind.Normal:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.GachaResult.GachaKind.Event:
                ProtoWriter.WriteInt32(2, dest);
                break;
            case App.Models.GachaResult.GachaKind.Shop:
                ProtoWriter.WriteInt32(3, dest);
                break;
            case App.Models.GachaResult.GachaKind.Premium:
                ProtoWriter.WriteInt32(4, dest);
                break;
            default:
                // Reached for any value not named above, for instance a cast integer, which is how
                // out-of-range enum values are rejected before anything invalid is emitted after
                // the header.
                ProtoWriter.ThrowEnumException(dest, (object)value);
                break;
        }
    }

    /// <summary>
    /// Reads only the varint value, so the caller must already have consumed the field header. The
    /// result parameter is not consulted; the returned value depends solely on the number read.
    /// </summary>
    private static App.Models.GachaResult.GachaKind Read(App.Models.GachaResult.GachaKind result, ProtoReader source)
    {
        App.Models.GachaResult.GachaKind kind = default(App.Models.GachaResult.GachaKind);
        int rawKind;
        // Example: a wire value of 2 returns Event, while 0 or 5 throws through
        // ThrowEnumException.
        switch (rawKind = source.ReadInt32())
        {
            case 1:
                kind = App.Models.GachaResult.GachaKind.Normal;
                break;
            case 2:
                kind = App.Models.GachaResult.GachaKind.Event;
                break;
            case 3:
                kind = App.Models.GachaResult.GachaKind.Shop;
                break;
            case 4:
                kind = App.Models.GachaResult.GachaKind.Premium;
                break;
            default:
                source.ThrowEnumException(typeof(App.Models.GachaResult.GachaKind), rawKind);
                break;
        }
        return kind;
    }

    /// <summary>
    /// GachaTimesTypeSingle is written as 0, so with this header the field is present on the wire even for the
    /// default value.
    /// </summary>
    private static void Write(App.Models.GachaResult.GachaTimesType value, ProtoWriter dest)
    {
        // Written under field 1, so a reader pairing this with Read(GachaTimesType) must consume
        // that header first.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case App.Models.GachaResult.GachaTimesType.GachaTimesTypeSingle:
                ProtoWriter.WriteInt32(0, dest);
                break;
            case App.Models.GachaResult.GachaTimesType.GachaTimesTypeMulti:
                ProtoWriter.WriteInt32(1, dest);
                break;
            case App.Models.GachaResult.GachaTimesType.GachaTimesTypeMultiDouble:
                ProtoWriter.WriteInt32(2, dest);
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, (object)value);
                break;
        }
    }

    /// <summary>
    /// The mapping must mirror Write(GachaTimesType): 0, 1, 2 map to GachaTimesTypeSingle, GachaTimesTypeMulti, GachaTimesTypeMultiDouble.
    /// </summary>
    private static App.Models.GachaResult.GachaTimesType Read(App.Models.GachaResult.GachaTimesType result, ProtoReader source)
    {
        App.Models.GachaResult.GachaTimesType timesType = default(App.Models.GachaResult.GachaTimesType);
        int rawTimesType;
        // As in Read(GachaKind), the incoming result argument is ignored and only the varint
        // decides the return value.
        switch (rawTimesType = source.ReadInt32())
        {
            case 0:
                timesType = App.Models.GachaResult.GachaTimesType.GachaTimesTypeSingle;
                break;
            case 1:
                timesType = App.Models.GachaResult.GachaTimesType.GachaTimesTypeMulti;
                break;
            case 2:
                timesType = App.Models.GachaResult.GachaTimesType.GachaTimesTypeMultiDouble;
                break;
            default:
                source.ThrowEnumException(typeof(App.Models.GachaResult.GachaTimesType), rawTimesType);
                break;
        }
        return timesType;
    }

	/// <summary>
	/// Writes a GameUser. value must be non-null, since GetType is called on it before anything is
	/// written, and it must be exactly GameUser, not a subclass.
	/// </summary>
	private static void Write(App.Models.GameUser value, ProtoWriter dest)
    {
			// Exact type comparison: a derived class throws here instead of being written as its
			// base, so any subtype needs its own handling.
			if((object)(value.GetType()) != (object)(typeof(App.Models.GameUser))){
				TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GameUser), value.GetType());
			}
			int id = value.id;
			// Fields 1, 4, 5 and 17 are written even when zero, so they are always present on the
			// wire; the other scalar fields are skipped at their default.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
			string name = value.name;
			// Null strings are omitted entirely; an empty string is still written, so a reader can
			// tell the two apart.
			if(name != null){
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(name, dest);
			}
			string icon = value.icon;
			if(icon != null){
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(icon, dest);
			}
			int rank = value.rank;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rank, dest);
			uint lastLoginAt = value.last_login_at;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(lastLoginAt, dest);
			App.Models.BP bp = value.bp;
			// One token variable serves both nested sub-items; this works because each Start/End
			// pair is closed before the next one opens.
			SubItemToken token;
			if((object)bp != null){
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				token = ProtoWriter.StartSubItem((object)bp, dest);
				Write(bp, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			int experience = value.experience;
			// Zero is omitted, and the reader only assigns fields it sees, so reading into an
			// existing object keeps its prior value. Example: a user written with experience 0 and
			// read into an instance holding 50 ends with 50, not 0.
			if(experience != 0){
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(experience, dest);
			}
			int necessaryExperience = value.necessary_experience;
			if(necessaryExperience != 0){
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(necessaryExperience, dest);
			}
			int characterCapacity = value.character_capacity;
			if(characterCapacity != 0){
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt32(characterCapacity, dest);
			}
			int equipmentCapacity = value.equipment_capacity;
			if(equipmentCapacity != 0){
				ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
				ProtoWriter.WriteInt32(equipmentCapacity, dest);
			}
			int itemCapacity = value.item_capacity;
			if(itemCapacity != 0){
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt32(itemCapacity, dest);
			}
			App.Models.AP ap = value.ap;
			if((object)ap != null){
				ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
				token = ProtoWriter.StartSubItem((object)ap, dest);
				Write(ap, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			uint birthYear = value.birth_year;
			// The unsigned birth fields follow the same rule: 0 means absent on the wire.
			if(birthYear != 0u){
				ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
				ProtoWriter.WriteUInt32(birthYear, dest);
			}
			uint birthMonth = value.birth_month;
			if(birthMonth != 0u){
				ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
				ProtoWriter.WriteUInt32(birthMonth, dest);
			}
			int guildMemberType = value.guildMemberType;
			if(guildMemberType != 0){
				ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
				ProtoWriter.WriteInt32(guildMemberType, dest);
			}
			int guildID = value.guildID;
			if(guildID != 0){
				ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
				ProtoWriter.WriteInt32(guildID, dest);
			}
			int maxRank = value.maxRank;
			// maxRank is written unconditionally, unlike the capacity and guild fields before it.
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
			ProtoWriter.WriteInt32(maxRank, dest);
			// Must come last so that fields kept from an earlier read follow the known fields.
			ProtoWriter.AppendExtensionData((IExtensible)value, dest);
		}

    /// <summary>
    /// Reads GameUser fields 1 to 17 into result, or into a new instance when result is null; any
    /// field absent from the stream keeps whatever value the target already had.
    /// </summary>
    private static App.Models.GameUser Read(App.Models.GameUser result, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					// Plain int32 varint; the field is overwritten on every occurrence.
					int id = source.ReadInt32();
					result.id = id;
				break;
				case 2:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					string name;
					name = source.ReadString();
					// A null from ReadString leaves the existing name untouched rather than
					// clearing it.
					if((object)name != null){
						result.name = name;
					}
				break;
				case 3:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					string icon;
					icon = source.ReadString();
					if((object)icon != null){
						result.icon = icon;
					}
				break;
				case 4:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int rank = source.ReadInt32();
					result.rank = rank;
				break;
				case 5:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					uint last_login_at;
					last_login_at = source.ReadUInt32();
					result.last_login_at = last_login_at;
				break;
				case 6:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					App.Models.BP bp;
					bp = result.bp;
					// The current bp is merged with the incoming sub-message, bracketed by the
					// token so the nested read cannot run past its length.
					var SubItemToken = ProtoReader.StartSubItem(source);
					App.Models.BP bp_2;
					bp_2 = Read(bp, source);
					ProtoReader.EndSubItem(SubItemToken, source);
					App.Models.BP bp_3;
					// Only a non-null nested result replaces bp, so a failed or empty merge never
					// clears an existing value.
					if((object)(bp_3 = bp_2) != null){
						result.bp = bp_3;
					}
				break;
				case 7:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int experience;
					experience = source.ReadInt32();
					result.experience = experience;
				break;
				case 8:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int necessary_experience;
					necessary_experience = source.ReadInt32();
					result.necessary_experience = necessary_experience;
				break;
				case 9:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int character_capacity;
					character_capacity = source.ReadInt32();
					result.character_capacity = character_capacity;
				break;
				case 10:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int equipment_capacity;
					equipment_capacity = source.ReadInt32();
					result.equipment_capacity = equipment_capacity;
				break;
				case 11:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int item_capacity;
					item_capacity = source.ReadInt32();
					result.item_capacity = item_capacity;
				break;
				case 12:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					App.Models.AP ap;
					ap = result.ap;
					var SubItemToken_2 = ProtoReader.StartSubItem(source);
					App.Models.AP ap_2;
					// Same merge pattern as bp: the existing ap is updated in place by the nested
					// Read when one is present.
					ap_2 = Read(ap, source);
					ProtoReader.EndSubItem(SubItemToken_2, source);
					App.Models.AP ap_3;
					if((object)(ap_3 = ap_2) != null){
						result.ap = ap_3;
					}
				break;
				case 13:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					uint birth_year;
					birth_year = source.ReadUInt32();
					result.birth_year = birth_year;
				break;
				case 14:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					uint birth_month;
					birth_month = source.ReadUInt32();
					result.birth_month = birth_month;
				break;
				case 15:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int guildMemberType;
					guildMemberType = source.ReadInt32();
					result.guildMemberType = guildMemberType;
				break;
				case 16:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int guildID;
					guildID = source.ReadInt32();
					result.guildID = guildID;
				break;
				case 17:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
					int maxRank = source.ReadInt32();
					result.maxRank = maxRank;
				break;
				default:
                    if (result == null)
                    {
                        App.Models.GameUser created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
                        result = created;
                    }
                    // Any field number outside 1 to 17 is kept as extension data and written back
                    // by Write(GameUser).
                    source.AppendExtensionData((IExtensible)result);
                break;
            }
        }
        // Ensures an empty GameUser message still produces an object rather than null.
        if (result == null)
        {
            App.Models.GameUser created;
            ProtoReader.NoteObject((object)(created = new App.Models.GameUser()), source);
            result = created;
        }
        return result;
    }

    /// <summary>
    /// Writes a GetProgressResult; fields 1, 3 and 4 are always emitted, while battle appears only
    /// when non-null.
    /// </summary>
    private static void Write(App.Models.GetProgressResult value, ProtoWriter dest)
    {
			if((object)(value.GetType()) != (object)(typeof(App.Models.GetProgressResult))){
				TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GetProgressResult), value.GetType());
			}
			uint progressId = value.progressId;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(progressId, dest);
			App.Models.Battle battle = value.battle;
			// A null battle writes nothing, so the reader leaves its own battle unchanged.
			if((object)battle != null){
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem((object)battle, dest);
				Write(battle, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			uint slotNumber = value.slotNumber;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(slotNumber, dest);
			uint continueCount = value.continueCount;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(continueCount, dest);
			// Fields kept from an earlier read are replayed after the known fields.
			ProtoWriter.AppendExtensionData((IExtensible)value, dest);
		}

    /// <summary>
    /// Reads fields 1 to 4 into result or a new instance, merging the battle sub-message into any
    /// existing one.
    /// </summary>
    private static App.Models.GetProgressResult Read(App.Models.GetProgressResult result, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (result == null)
                    {
                        App.Models.GetProgressResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GetProgressResult()), source);
                        result = created;
                    }
					uint progressId;
					progressId = source.ReadUInt32();
					result.progressId = progressId;
				break;
				case 2:
                    if (result == null)
                    {
                        App.Models.GetProgressResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GetProgressResult()), source);
                        result = created;
                    }
					// The existing battle is handed to the nested Read so its fields are merged,
					// not replaced.
					App.Models.Battle battle;
					battle = result.battle;
					var SubItemToken = ProtoReader.StartSubItem(source);
					App.Models.Battle battle_2;
					battle_2 = Read(battle, source);
					ProtoReader.EndSubItem(SubItemToken, source);
					App.Models.Battle battle_3;
					if((object)(battle_3 = battle_2) != null){
						result.battle = battle_3;
					}
				break;
				case 3:
                    if (result == null)
                    {
                        App.Models.GetProgressResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GetProgressResult()), source);
                        result = created;
                    }
					uint slotNumber;
					slotNumber = source.ReadUInt32();
					result.slotNumber = slotNumber;
				break;
				case 4:
                    if (result == null)
                    {
                        App.Models.GetProgressResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GetProgressResult()), source);
                        result = created;
                    }
					uint continueCount;
					continueCount = source.ReadUInt32();
					result.continueCount = continueCount;
				break;
				default:
                    if (result == null)
                    {
                        App.Models.GetProgressResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GetProgressResult()), source);
                        result = created;
                    }
                    source.AppendExtensionData((IExtensible)result);
                break;
            }
        }
        // Returns an empty GetProgressResult when the stream holds no fields.
        if (result == null)
        {
            App.Models.GetProgressResult created;
            ProtoReader.NoteObject((object)(created = new App.Models.GetProgressResult()), source);
            result = created;
        }
        return result;
    }

    /// <summary>
    /// Writes a Gold with its single count field always present, even when zero, followed by any
    /// extension data.
    /// </summary>
    private static void Write(App.Models.Gold value, ProtoWriter dest)
    {
			if((object)(value.GetType()) != (object)(typeof(App.Models.Gold))){
				TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Gold), value.GetType());
			}
			int count = value.count;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(count, dest);
			ProtoWriter.AppendExtensionData((IExtensible)value, dest);
		}

    /// <summary>
    /// Reads Gold field 1; every other number is stored as extension data.
    /// </summary>
    private static App.Models.Gold Read(App.Models.Gold result, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (result == null)
                    {
                        App.Models.Gold created;
                        ProtoReader.NoteObject((object)(created = new App.Models.Gold()), source);
                        result = created;
                    }
					int count = source.ReadInt32();
					result.count = count;
				break;
				default:
                    if (result == null)
                    {
                        App.Models.Gold created;
                        ProtoReader.NoteObject((object)(created = new App.Models.Gold()), source);
                        result = created;
                    }
                    source.AppendExtensionData((IExtensible)result);
                break;
            }
        }
        if (result == null)
        {
            App.Models.Gold created;
            ProtoReader.NoteObject((object)(created = new App.Models.Gold()), source);
            result = created;
        }
        return result;
    }

    /// <summary>
    /// Writes a GreetingResult; every scalar field is written even at its default, and only error
    /// is optional.
    /// </summary>
    private static void Write(App.Models.GreetingResult value, ProtoWriter dest)
    {
			if((object)(value.GetType()) != (object)(typeof(App.Models.GreetingResult))){
				TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GreetingResult), value.GetType());
			}
			uint beforeRecoverAP = value.beforeRecoverAP;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(beforeRecoverAP, dest);
			uint afterRecoverAP = value.afterRecoverAP;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(afterRecoverAP, dest);
			bool isSuccess = value.isSuccess;
			// isSuccess is written whether true or false, so the reader always sees field 3.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isSuccess, dest);
			App.Models.Error error = value.error;
			// Error is a nested message, bracketed by the same Start/End token pattern used
			// elsewhere in this class.
			if((object)error != null){
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem((object)error, dest);
				Write(error, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			uint requestCount = value.requestCount;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(requestCount, dest);
			uint successCount = value.successCount;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(successCount, dest);
			ProtoWriter.AppendExtensionData((IExtensible)value, dest);
		}

    /// <summary>
    /// Reads GreetingResult fields 1 to 6, merging a present error sub-message into any error
    /// already on the target.
    /// </summary>
    private static App.Models.GreetingResult Read(App.Models.GreetingResult result, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
					uint beforeRecoverAP;
					beforeRecoverAP = source.ReadUInt32();
					result.beforeRecoverAP = beforeRecoverAP;
				break;
				case 2:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
					uint afterRecoverAP;
					afterRecoverAP = source.ReadUInt32();
					result.afterRecoverAP = afterRecoverAP;
				break;
				case 3:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
					bool isSuccess;
					isSuccess = source.ReadBoolean();
					result.isSuccess = isSuccess;
				break;
				case 4:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
					// Merges into the existing error; the reader's value is used only when the
					// nested read returns non-null.
					App.Models.Error error;
					error = result.error;
					var SubItemToken = ProtoReader.StartSubItem(source);
					App.Models.Error error_2;
					error_2 = Read(error, source);
					ProtoReader.EndSubItem(SubItemToken, source);
					App.Models.Error error_3;
					if((object)(error_3 = error_2) != null){
						result.error = error_3;
					}
				break;
				case 5:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
					uint requestCount;
					requestCount = source.ReadUInt32();
					result.requestCount = requestCount;
				break;
				case 6:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
					uint successCount;
					successCount = source.ReadUInt32();
					result.successCount = successCount;
				break;
				default:
                    if (result == null)
                    {
                        App.Models.GreetingResult created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
                        result = created;
                    }
                    source.AppendExtensionData((IExtensible)result);
                break;
            }
        }
        if (result == null)
        {
            App.Models.GreetingResult created;
            ProtoReader.NoteObject((object)(created = new App.Models.GreetingResult()), source);
            result = created;
        }
        return result;
    }

    /// <summary>
    /// Writes a GreetingStatus with both counts always present, including zero, then any stored
    /// extension data.
    /// </summary>
    private static void Write(App.Models.GreetingStatus value, ProtoWriter dest)
    {
			if((object)(value.GetType()) != (object)(typeof(App.Models.GreetingStatus))){
				TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.GreetingStatus), value.GetType());
			}
			int sendGreetingCount = value.sendGreetingCount;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(sendGreetingCount, dest);
			int receivedGreetingCount = value.receivedGreetingCount;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(receivedGreetingCount, dest);
			ProtoWriter.AppendExtensionData((IExtensible)value, dest);
		}

    /// <summary>
    /// Reads the two greeting counts into result or a new instance; unknown fields go to extension
    /// data.
    /// </summary>
    private static App.Models.GreetingStatus Read(App.Models.GreetingStatus result, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (result == null)
                    {
                        App.Models.GreetingStatus created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingStatus()), source);
                        result = created;
                    }
					int sendGreetingCount;
					sendGreetingCount = source.ReadInt32();
					result.sendGreetingCount = sendGreetingCount;
				break;
				case 2:
                    if (result == null)
                    {
                        App.Models.GreetingStatus created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingStatus()), source);
                        result = created;
                    }
					int receivedGreetingCount;
					receivedGreetingCount = source.ReadInt32();
					result.receivedGreetingCount = receivedGreetingCount;
				break;
				default:
                    if (result == null)
                    {
                        App.Models.GreetingStatus created;
                        ProtoReader.NoteObject((object)(created = new App.Models.GreetingStatus()), source);
                        result = created;
                    }
                    source.AppendExtensionData((IExtensible)result);
                break;
            }
        }
        // Ensures an empty GreetingStatus message still yields an instance.
        if (result == null)
        {
            App.Models.GreetingStatus created;
            ProtoReader.NoteObject((object)(created = new App.Models.GreetingStatus()), source);
            result = created;
        }
        return result;
    }
}
