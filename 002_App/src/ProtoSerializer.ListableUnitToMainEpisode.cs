/*
 * Converts a group of App.Models types to and from the protobuf wire format through paired static
 * Write and Read overloads on the partial ProtoSerializer type model. Write emits fields in
 * ascending field-number order. It skips null strings and null nested objects but always emits
 * scalar fields, and it finishes by appending any retained extension data. Read loops over field
 * headers until none remain, creates the target object lazily, and runs nested messages through
 * the matching Read overload between StartSubItem and EndSubItem. Unknown fields are kept as
 * extension data. Each overload is chosen by the static type of the field, so nested types recurse
 * into their own Read or Write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer: TypeModel
{
/// <summary>
/// Merges fields from the reader into value, or into a new ListableUnit when value is null.
/// Creation is repeated inside every case and once more after the loop, so an empty message still
/// returns a non-null default instance. NoteObject registers a new instance with the reader right
/// after construction, before any field is assigned.
/// </summary>
private static App.Models.ListableUnit Read(App.Models.ListableUnit value, ProtoBuf.ProtoReader source)
{
int num;
// ReadFieldHeader returns the next field number, and zero or less ends the loop at the end of the
// current message or sub-item. Fields may arrive in any order, and a scalar field that appears
// twice simply overwrites the earlier value.
while ((num = source.ReadFieldHeader()) > 0)
switch (num)
{
case 1:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.id = source.ReadInt32();
continue;
case 2:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
// The token from StartSubItem goes back to EndSubItem, which limits the nested Read to the
// length-prefixed bytes of field 2 and then restores the outer message's bounds.
var token = ProtoBuf.ProtoReader.StartSubItem(source);
// Passing the existing character means a second occurrence of field 2 merges into the object
// already read instead of starting a fresh one.
var result_character = Read(value.character, source);
ProtoBuf.ProtoReader.EndSubItem(token, source);
// A null result leaves the current character as it was.
if(result_character != null) value.character = result_character;
continue;
case 3:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.breakLimit = source.ReadUInt32();
continue;
case 4:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.level = source.ReadUInt32();
continue;
case 5:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.experience = source.ReadUInt32();
continue;
case 6:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.favorite = source.ReadBoolean();
continue;
case 7:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.acquisitionAt = source.ReadUInt32();
continue;
case 8:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.isOwner = source.ReadBoolean();
continue;
case 9:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.isCanEvolution = source.ReadBoolean();
continue;
case 10:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
value.isNew = source.ReadBoolean();
continue;
// Field 100 uses tag (100 << 3) | 2 = 802, which takes two varint bytes. Apart from that it is
// handled like field 2, merging into the existing status.
case 100:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
var token100 = ProtoBuf.ProtoReader.StartSubItem(source);
                var result_status = Read(value.status, source);
                ProtoBuf.ProtoReader.EndSubItem(token100, source);
                if (result_status != null) value.status = result_status;
continue;
// Unrecognized field numbers are stored on value as extension data, so the matching Write can emit
// them again through AppendExtensionData.
default:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
source.AppendExtensionData(value);
continue;
}
// Reached only when the message contained no fields at all.
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnit(), source);
return value;
}
/// <summary>
/// value must be non-null, because GetType is called on it first. The exact-type check throws for
/// any subclass, since this writer knows only the ListableUnitDrop layout.
/// </summary>
private static void Write(App.Models.ListableUnitDrop value, ProtoBuf.ProtoWriter dest)
{
if(value.GetType() != typeof(App.Models.ListableUnitDrop)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ListableUnitDrop), value.GetType());
{
var obj = value.unit;
if (obj != null)
{
// Field 1 is a length-delimited sub-message written only when unit is non-null. StartSubItem and
// EndSubItem wrap the nested Write so that the length prefix covers exactly its bytes.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
var tok = ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
}ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
// count is always written, even when zero. A zero count still costs the tag byte 0x10, which is (2
// << 3) | 0, plus one 0x00 byte.
ProtoBuf.ProtoWriter.WriteInt32(value.count, dest);
// A null rarity omits field 3 entirely, so on Read the property keeps the new object's default.
if(value.rarity != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.rarity, dest);
}
// Extension data captured by Read is written last, after every known field.
ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
}
/// <summary>
/// Follows the same lazy-create pattern as the ListableUnit reader. Field 1 is decoded by that
/// reader, merging into any unit already present.
/// </summary>
private static App.Models.ListableUnitDrop Read(App.Models.ListableUnitDrop value, ProtoBuf.ProtoReader source)
{
int num;
while ((num = source.ReadFieldHeader()) > 0)
switch (num)
{
case 1:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnitDrop(), source);
var token = ProtoBuf.ProtoReader.StartSubItem(source);
            var result_unit = Read(value.unit, source);
                ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (result_unit != null) value.unit = result_unit;
continue;
case 2:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnitDrop(), source);
value.count = source.ReadInt32();
continue;
case 3:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnitDrop(), source);
var tmp3 = source.ReadString();
// Only a non-null string replaces the current rarity.
if(tmp3 != null) value.rarity = tmp3;
continue;
default:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnitDrop(), source);
source.AppendExtensionData(value);
continue;
}
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableUnitDrop(), source);
return value;
}
/// <summary>
/// id is the only known field and is always written as field 1, so a zero id still appears on the
/// wire as 0x08 0x00.
/// </summary>
private static void Write(App.Models.ListableWorld value, ProtoBuf.ProtoWriter dest)
{
if(value.GetType() != typeof(App.Models.ListableWorld)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ListableWorld), value.GetType());
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(value.id, dest);
ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
}
/// <summary>
/// Reads id from field 1 and keeps every other field as extension data.
/// </summary>
private static App.Models.ListableWorld Read(App.Models.ListableWorld value, ProtoBuf.ProtoReader source)
{
int num;
while ((num = source.ReadFieldHeader()) > 0)
switch (num)
{
case 1:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableWorld(), source);
value.id = source.ReadInt32();
continue;
default:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableWorld(), source);
source.AppendExtensionData(value);
continue;
}
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.ListableWorld(), source);
return value;
}
/// <summary>
/// Writes optional string fields 2 to 6 and 9 only when they are non-null. Field 1 and the boolean
/// field 7 are always written, and the rewards go out as repeated field 8.
/// </summary>
private static void Write(App.Models.LoginBonus value, ProtoBuf.ProtoWriter dest)
{
if(value.GetType() != typeof(App.Models.LoginBonus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.LoginBonus), value.GetType());
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteUInt32(value.loginBonusID, dest);
if(value.bgResourceID != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.bgResourceID, dest);
}
if(value.naviCharacterResourceID != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.naviCharacterResourceID, dest);
}
if(value.bgmResourceID != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.bgmResourceID, dest);
}
if(value.naviCharacterVoiceResourceID != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.naviCharacterVoiceResourceID, dest);
}
if(value.titleResourceID != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.titleResourceID, dest);
}
ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
// isLoop is encoded as a varint 0 or 1 and is written even when false.
ProtoBuf.ProtoWriter.WriteBoolean(value.isLoop, dest);
{
var list = value.loginBonusRewards;
// Each reward becomes its own field-8 entry with tag (8 << 3) | 2 = 66 and its own length prefix.
// A null list and an empty list both write nothing for field 8.
if (list != null)
foreach (var x in list)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
var tok = ProtoBuf.ProtoWriter.StartSubItem(x, dest);
                    Write(x, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
}if(value.naviCharacterVoiceSetID != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.naviCharacterVoiceSetID, dest);
}
ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
}
private static App.Models.LoginBonus Read(App.Models.LoginBonus value, ProtoBuf.ProtoReader source)
{
int num;
while ((num = source.ReadFieldHeader()) > 0)
switch (num)
{
case 1:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
value.loginBonusID = source.ReadUInt32();
continue;
case 2:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
var tmp2 = source.ReadString();
if(tmp2 != null) value.bgResourceID = tmp2;
continue;
case 3:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
var tmp3 = source.ReadString();
if(tmp3 != null) value.naviCharacterResourceID = tmp3;
continue;
case 4:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
var tmp4 = source.ReadString();
if(tmp4 != null) value.bgmResourceID = tmp4;
continue;
case 5:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
var tmp5 = source.ReadString();
if(tmp5 != null) value.naviCharacterVoiceResourceID = tmp5;
continue;
case 6:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
var tmp6 = source.ReadString();
if(tmp6 != null) value.titleResourceID = tmp6;
continue;
case 7:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
value.isLoop = source.ReadBoolean();
continue;
case 8:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
// When the object's list already exists, decoded rewards are appended to it rather than replacing
// its entries.
var tmp8b = value.loginBonusRewards;
if (tmp8b == null) tmp8b = new List<App.Models.LoginBonusReward>();
var tmp8 = tmp8b;
// The field number is saved so the loop below can consume consecutive field-8 entries in one pass.
// TryReadFieldHeader moves on only when the next header carries that same number; any other header
// is left for the outer while loop.
var num8 = source.FieldNumber;
do
                {
                    var token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Each element is read into a fresh object by passing null, so rewards never
                    // merge with one another.
                    tmp8.Add(Read((App.Models.LoginBonusReward)null, source));
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                } while (source.TryReadFieldHeader(num8));
continue;
case 9:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
var tmp9 = source.ReadString();
if(tmp9 != null) value.naviCharacterVoiceSetID = tmp9;
continue;
default:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
source.AppendExtensionData(value);
continue;
}
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonus(), source);
return value;
}
/// <summary>
/// type is always written as field 3 and must be one of the three mapped members. The three nested
/// objects are optional fields 4 to 6 and are checked independently, so any combination of them can
/// be present.
/// </summary>
private static void Write(App.Models.LoginBonusReward value, ProtoBuf.ProtoWriter dest)
{
if(value.GetType() != typeof(App.Models.LoginBonusReward)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.LoginBonusReward), value.GetType());
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteUInt32(value.loginBonusRewardID, dest);
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteUInt32(value.loginBonusID, dest);
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
// Enum members are mapped to fixed wire numbers: CHARACTER 1, EQUIPMENT 2, ITEM 3. Any other value
// goes to ThrowEnumException after the field-3 header has already been written.
switch(value.type)
{
case App.Models.LoginBonusReward.ItemType.CHARACTER:
ProtoBuf.ProtoWriter.WriteInt32(1, dest);
break;
case App.Models.LoginBonusReward.ItemType.EQUIPMENT:
ProtoBuf.ProtoWriter.WriteInt32(2, dest);
break;
case App.Models.LoginBonusReward.ItemType.ITEM:
ProtoBuf.ProtoWriter.WriteInt32(3, dest);
break;
default:
ProtoBuf.ProtoWriter.ThrowEnumException(dest, value.type);
break;
}{
var obj = value.character;
if (obj != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
var tok = ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
}{
var obj = value.equipment;
if (obj != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
var tok = ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
}{
var obj = value.item;
if (obj != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
var tok = ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
}
}ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
// count, day and isEmphasis are always written, so a reward with day 0 still carries field 8 on
// the wire.
ProtoBuf.ProtoWriter.WriteUInt32(value.count, dest);
ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteUInt32(value.day, dest);
ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteBoolean(value.isEmphasis, dest);
ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
}
/// <summary>
/// Mirrors the reward Write field by field. Nested character, equipment and item messages merge
/// into any objects already present, and unknown fields become extension data.
/// </summary>
private static App.Models.LoginBonusReward Read(App.Models.LoginBonusReward value, ProtoBuf.ProtoReader source)
{
int num;
while ((num = source.ReadFieldHeader()) > 0)
switch (num)
{
case 1:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
value.loginBonusRewardID = source.ReadUInt32();
continue;
case 2:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
value.loginBonusID = source.ReadUInt32();
continue;
case 3:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
var tmp3 = source.ReadInt32();
// Inverts the Write mapping. For example, wire value 2 sets EQUIPMENT, while 0 or 4 goes to
// ThrowEnumException instead of storing an undefined member.
switch(tmp3)
{
case 1: value.type = App.Models.LoginBonusReward.ItemType.CHARACTER;break;
case 2: value.type = App.Models.LoginBonusReward.ItemType.EQUIPMENT;break;
case 3: value.type = App.Models.LoginBonusReward.ItemType.ITEM;break;
default:
source.ThrowEnumException(typeof(App.Models.LoginBonusReward.ItemType), tmp3);
break;
}
continue;
case 4:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
var token = ProtoBuf.ProtoReader.StartSubItem(source);
            // Passing the current character lets repeated field-4 entries merge, and a null result
            // leaves the property unchanged.
            var result_character = Read(value.character, source);
                ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (result_character != null) value.character = result_character;
continue;
case 5:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
var token2 = ProtoBuf.ProtoReader.StartSubItem(source);
            var result_equipment = Read(value.equipment, source);
                ProtoBuf.ProtoReader.EndSubItem(token2, source);
                if (result_equipment != null) value.equipment = result_equipment;
continue;
case 6:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
var token3 = ProtoBuf.ProtoReader.StartSubItem(source);
            var result_item = Read(value.item, source);
                ProtoBuf.ProtoReader.EndSubItem(token3, source);
                if (result_item != null) value.item = result_item;
continue;
case 7:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
value.count = source.ReadUInt32();
continue;
case 8:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
value.day = source.ReadUInt32();
continue;
case 9:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
value.isEmphasis = source.ReadBoolean();
continue;
default:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
source.AppendExtensionData(value);
continue;
}
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.LoginBonusReward(), source);
return value;
}
/// <summary>
/// Writes a bare ItemType as field 1, using the same 1 to 3 mapping as the type field inside
/// LoginBonusReward. There is no subtype check because the value is an enum, and no extension data
/// is appended.
/// </summary>
private static void Write(App.Models.LoginBonusReward.ItemType value, ProtoBuf.ProtoWriter dest)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
switch(value)
{
case App.Models.LoginBonusReward.ItemType.CHARACTER:
ProtoBuf.ProtoWriter.WriteInt32(1, dest);
break;
case App.Models.LoginBonusReward.ItemType.EQUIPMENT:
ProtoBuf.ProtoWriter.WriteInt32(2, dest);
break;
case App.Models.LoginBonusReward.ItemType.ITEM:
ProtoBuf.ProtoWriter.WriteInt32(3, dest);
break;
default:
ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
break;
}
}
/// <summary>
/// Reads a single varint with no header loop, so the caller must already have positioned the reader
/// on the value. The incoming value is replaced whenever the number is 1, 2 or 3.
/// </summary>
private static App.Models.LoginBonusReward.ItemType Read(App.Models.LoginBonusReward.ItemType value, ProtoBuf.ProtoReader source)
{
var num = source.ReadInt32();
switch(num)
{
case 1: value = App.Models.LoginBonusReward.ItemType.CHARACTER;break;
case 2: value = App.Models.LoginBonusReward.ItemType.EQUIPMENT;break;
case 3: value = App.Models.LoginBonusReward.ItemType.ITEM;break;
default:
source.ThrowEnumException(typeof(App.Models.LoginBonusReward.ItemType), num);
break;
}
return value;
}
/// <summary>
/// type is a string written as field 1 only when non-null. maxValue goes out as field 2 before
/// minValue as field 3, and both are always written even when zero.
/// </summary>
private static void Write(App.Models.MainEffectMaster value, ProtoBuf.ProtoWriter dest)
{
if(value.GetType() != typeof(App.Models.MainEffectMaster)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MainEffectMaster), value.GetType());
if(value.type != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.type, dest);
}
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteUInt32(value.maxValue, dest);
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteUInt32(value.minValue, dest);
ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
}
/// <summary>
/// Reads type, maxValue and minValue from fields 1 to 3. A null string does not overwrite an
/// existing type.
/// </summary>
private static App.Models.MainEffectMaster Read(App.Models.MainEffectMaster value, ProtoBuf.ProtoReader source)
{
int num;
while ((num = source.ReadFieldHeader()) > 0)
switch (num)
{
case 1:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.MainEffectMaster(), source);
var tmp1 = source.ReadString();
if(tmp1 != null) value.type = tmp1;
continue;
case 2:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.MainEffectMaster(), source);
value.maxValue = source.ReadUInt32();
continue;
case 3:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.MainEffectMaster(), source);
value.minValue = source.ReadUInt32();
continue;
default:
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.MainEffectMaster(), source);
source.AppendExtensionData(value);
continue;
}
if (value == null) ProtoBuf.ProtoReader.NoteObject(value = new App.Models.MainEffectMaster(), source);
return value;
}
/// <summary>
/// id and index are int32 varints that are always written. Under protobuf int32 encoding, a
/// negative id such as -1 is sign-extended and takes ten bytes after its tag.
/// </summary>
private static void Write(App.Models.MainEpisode value, ProtoBuf.ProtoWriter dest)
{
if(value.GetType() != typeof(App.Models.MainEpisode)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MainEpisode), value.GetType());
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(value.id, dest);
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
ProtoBuf.ProtoWriter.WriteInt32(value.index, dest);
// title and sectionTitle are optional: a null value omits field 3 or 4, and Read then leaves the
// property at the new object's default.
if(value.title != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.title, dest);
}
if(value.sectionTitle != null)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
ProtoBuf.ProtoWriter.WriteString(value.sectionTitle, dest);
}
// Any extension data kept from an earlier Read follows the known fields.
ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
}
}
