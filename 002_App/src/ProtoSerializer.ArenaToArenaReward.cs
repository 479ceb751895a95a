/*
 * Converts arena-related models to and from the protobuf wire format by hand, using static Read
 * overloads and Write overloads for most of the same types, with C# overload resolution on the
 * parameter type choosing each one. Writers emit each member as a numbered field header plus a
 * value. Nested models are handed to the matching Write inside a length-prefixed sub-item. Readers
 * loop over field headers, switch on the field number, and call the matching Read inside the same
 * sub-item bounds. Nesting forms a tree: ArenaMasterReward reaches ArenaRankingBonus and
 * ArenaClass, ArenaClass reaches its Reward, ArenaRankingList reaches ArenaListItem, and
 * ArenaListItem reaches ArenaRank, GameUser and Guild. The field numbers in a Write must match the
 * cases in the paired Read, because the number is the only thing that ties a value to its member.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using App.Models;


public sealed partial class ProtoSerializer : TypeModel
{
/// <summary>
/// Merges an Arena message from source into obj, or into a new Arena when obj is null, and returns
/// it. The instance is created lazily on the first field, so NoteObject registers it with the
/// reader before any value is stored. If the message has no fields, the block after the loop still
/// creates one, so the result is never null. Fields 1 to 5 map to one bool and four uint32 members,
/// and a repeated field number overwrites the earlier value.
/// </summary>
static App.Models.Arena Read(App.Models.Arena obj, ProtoReader source)
{
    int num;
    // ReadFieldHeader returns 0 at the end of the stream or at the end of the current sub-item,
    // which ends the loop. In a nested call, that end is the bound set by the caller's
    // StartSubItem.
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
// Field 1 is a varint holding 0 or 1 for isInSession.
global::System.Boolean __value288 = source.ReadBoolean();

obj.isInSession = __value288;
break;
case 2:
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
// Fields 2 to 5 are uint32 varints. For example, 300 arrives as the two bytes 0xAC 0x02 and is
// stored unchanged.
global::System.UInt32 __value289 = source.ReadUInt32();

obj.arenaEndRemainSeconds = __value289;
break;
case 3:
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value290 = source.ReadUInt32();

obj.nextArenaStartRemainSeconds = __value290;
break;
case 4:
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value291 = source.ReadUInt32();

obj.prevArenaEndTime = __value291;
break;
case 5:
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value292 = source.ReadUInt32();

obj.nextArenaStartTime = __value292;
break;
// Unknown field numbers are not dropped: AppendExtensionData keeps their raw bytes on obj, so the
// matching Write can emit them again.
default:
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

// Reached only when the message carried no fields at all. Creating the instance here means callers
// never receive null.
if(obj==null)
{
App.Models.Arena __newItem = new App.Models.Arena();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Writes classID as field 1, className as field 2 and reward as nested field 3, then any retained
/// unknown fields. obj must not be null, because GetType is called on it first. It must also be
/// exactly ArenaClass, since a subclass is rejected by ThrowUnexpectedSubtype.
/// </summary>
static void Write(App.Models.ArenaClass obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaClass)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaClass), obj.GetType());

System.UInt32 __value293 = obj.classID;
// classID is written even when it is 0, so its header always appears. For example, classID 5 gives
// the bytes 0x08 0x05, where 0x08 is field 1 with wire type varint.
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value293, dest);





{
System.String __value294 = (System.String)obj.className;
// A null className is skipped entirely rather than written as an empty string, so Read leaves the
// member untouched for that field.
if(null != __value294)
{
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.ProtoWriter.WriteString(__value294, dest);
}

}
{
App.Models.ArenaClass.Reward __value295 = (App.Models.ArenaClass.Reward)obj.reward;
if(null != __value295)
{

// Nested messages use the length-delimited wire type. StartSubItem sets up the length prefix and
// EndSubItem completes it once the inner Write has finished, so the two calls must stay paired
// around exactly one Write.
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub296 = global::ProtoBuf.ProtoWriter.StartSubItem(__value295, dest);

Write((App.Models.ArenaClass.Reward)__value295, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub296, dest);
}
}



        // Extension data captured by Read goes out last, after the known fields, so unknown fields
        // survive a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Uses the same lazy-creation pattern as the Arena reader. Field 3 is merged into the existing
/// reward rather than replacing it with a fresh object.
/// </summary>
static App.Models.ArenaClass Read(App.Models.ArenaClass obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaClass __newItem = new App.Models.ArenaClass();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value297 = source.ReadUInt32();

obj.classID = __value297;
break;
case 2:
if(obj==null)
{
App.Models.ArenaClass __newItem = new App.Models.ArenaClass();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{
global::System.String __value298 = source.ReadString();
// The null check keeps the current className if the read yields null.
if(null != __value298) obj.className = __value298;

}break;
case 3:
if(obj==null)
{
App.Models.ArenaClass __newItem = new App.Models.ArenaClass();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

 {
  // StartSubItem reads the length prefix and limits the reader to it, so the nested Read's header
  // loop stops at the end of the reward bytes. EndSubItem then restores the outer limit and must
  // always follow the nested Read.
  global::ProtoBuf.SubItemToken __sub299 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  // Passing the existing reward lets the nested Read update it in place. A second field 3 later in
  // the stream merges into the same object, filling or overwriting its members.
  App.Models.ArenaClass.Reward __value300 = obj.reward;

App.Models.ArenaClass.Reward _loc301 = Read(__value300, source);
  global::ProtoBuf.ProtoReader.EndSubItem(__sub299, source);
// The Reward reader never returns null, so this assignment always happens. It stores either the
// same object or a newly created one.
if(null != _loc301) obj.reward = _loc301;
}

}break;
default:
if(obj==null)
{
App.Models.ArenaClass __newItem = new App.Models.ArenaClass();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaClass __newItem = new App.Models.ArenaClass();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Writes both currency amounts as fields 1 and 2 every time, zeros included, then any extension
/// data. Subtypes are rejected just as in the ArenaClass writer.
/// </summary>
static void Write(App.Models.ArenaClass.Reward obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaClass.Reward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaClass.Reward), obj.GetType());

System.UInt32 __value302 = obj.virtualCurrencyAmount;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value302, dest);

System.UInt32 __value303 = obj.subCurrencyAmount;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value303, dest);


        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Reads fields 1 and 2 into the two currency amounts. Because it always returns a non-null Reward,
/// the null check in the ArenaClass reader never discards a result.
/// </summary>
static App.Models.ArenaClass.Reward Read(App.Models.ArenaClass.Reward obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaClass.Reward __newItem = new App.Models.ArenaClass.Reward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value304 = source.ReadUInt32();

obj.virtualCurrencyAmount = __value304;
break;
case 2:
if(obj==null)
{
App.Models.ArenaClass.Reward __newItem = new App.Models.ArenaClass.Reward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value305 = source.ReadUInt32();

obj.subCurrencyAmount = __value305;
break;
default:
if(obj==null)
{
App.Models.ArenaClass.Reward __newItem = new App.Models.ArenaClass.Reward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaClass.Reward __newItem = new App.Models.ArenaClass.Reward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Emits gameUser, guild and rank as length-delimited fields 1 to 3, each skipped when null. It
/// then writes isSelf and rankingNumber as varint fields 4 and 5, which are always present,
/// followed by extension data.
/// </summary>
static void Write(App.Models.ArenaListItem obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaListItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaListItem), obj.GetType());

{
App.Models.GameUser __value306 = (App.Models.GameUser)obj.gameUser;
if(null != __value306)
{

global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub307 = global::ProtoBuf.ProtoWriter.StartSubItem(__value306, dest);

// The cast fixes which Write overload runs at compile time, while the field number and sub-item
// framing stay in this method.
Write((App.Models.GameUser)__value306, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub307, dest);
}
}

{
App.Models.Guild __value308 = (App.Models.Guild)obj.guild;
if(null != __value308)
{

global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub309 = global::ProtoBuf.ProtoWriter.StartSubItem(__value308, dest);

// Same framing as gameUser: header first, then one Write between StartSubItem and EndSubItem.
Write((App.Models.Guild)__value308, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub309, dest);
}
}

{
App.Models.ArenaRank __value310 = (App.Models.ArenaRank)obj.rank;
if(null != __value310)
{

global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub311 = global::ProtoBuf.ProtoWriter.StartSubItem(__value310, dest);

Write((App.Models.ArenaRank)__value310, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub311, dest);
}
}

System.Boolean __value312 = obj.isSelf;
// isSelf is written as a varint 0 or 1. For example, true gives 0x20 0x01, where 0x20 is field 4
// with wire type varint.
global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteBoolean(__value312, dest);

System.UInt32 __value313 = obj.rankingNumber;
// rankingNumber uses header byte 0x28 (field 5, varint). For example, 7 gives 0x28 0x07.
global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value313, dest);


        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Merges fields 1 to 3 into the existing gameUser, guild and rank objects through their own Read
/// overloads, and reads isSelf and rankingNumber directly.
/// </summary>
static App.Models.ArenaListItem Read(App.Models.ArenaListItem obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

 {
  global::ProtoBuf.SubItemToken __sub314 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.GameUser __value315 = obj.gameUser;

// The GameUser reader receives the current value, and only a non-null result replaces
// obj.gameUser.
App.Models.GameUser _loc316 = Read(__value315, source);
  global::ProtoBuf.ProtoReader.EndSubItem(__sub314, source);
if(null != _loc316) obj.gameUser = _loc316;
}

}break;
case 2:
if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

 {
  global::ProtoBuf.SubItemToken __sub317 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.Guild __value318 = obj.guild;

// Guild is merged the same way: the current guild goes in, and only a non-null result is stored
// back.
App.Models.Guild _loc319 = Read(__value318, source);
  global::ProtoBuf.ProtoReader.EndSubItem(__sub317, source);
if(null != _loc319) obj.guild = _loc319;
}

}break;
case 3:
if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

 {
  global::ProtoBuf.SubItemToken __sub320 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.ArenaRank __value321 = obj.rank;

// rank is merged through the ArenaRank reader within the sub-item bounds set just above.
App.Models.ArenaRank _loc322 = Read(__value321, source);
  global::ProtoBuf.ProtoReader.EndSubItem(__sub320, source);
if(null != _loc322) obj.rank = _loc322;
}

}break;
case 4:
if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.Boolean __value323 = source.ReadBoolean();

obj.isSelf = __value323;
break;
case 5:
if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value324 = source.ReadUInt32();

obj.rankingNumber = __value324;
break;
default:
if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaListItem __newItem = new App.Models.ArenaListItem();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Writes each list element as its own repeated field entry: every ArenaRankingBonus as field 1,
/// then every ArenaClass as field 2, in list order. A null list writes nothing and so does an empty
/// one, so Read cannot tell the two apart.
/// </summary>
static void Write(App.Models.ArenaMasterReward obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaMasterReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaMasterReward), obj.GetType());

{
System.Collections.Generic.List<App.Models.ArenaRankingBonus> list = obj.rankingBonusTable;
if(list != null)
 {
  // The List enumerator is used directly, so changing the list while it is being written makes
  // MoveNext throw.
  System.Collections.Generic.List<App.Models.ArenaRankingBonus>.Enumerator en = list.GetEnumerator();
  while(en.MoveNext())
{

// Elements must not be null, because the per-element Write calls GetType on each one.
App.Models.ArenaRankingBonus __value325 = en.Current;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub326 = global::ProtoBuf.ProtoWriter.StartSubItem(__value325, dest);

Write((App.Models.ArenaRankingBonus)__value325, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub326, dest);

}}

}
{
System.Collections.Generic.List<App.Models.ArenaClass> list = obj.classTable;
if(list != null)
 {
  System.Collections.Generic.List<App.Models.ArenaClass>.Enumerator en = list.GetEnumerator();
  while(en.MoveNext())
{

// Class entries follow all bonus entries, so on the wire the field 1 run comes before the field 2
// run.
App.Models.ArenaClass __value327 = en.Current;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub328 = global::ProtoBuf.ProtoWriter.StartSubItem(__value327, dest);

Write((App.Models.ArenaClass)__value327, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub328, dest);

}}

}


        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Each case decodes a run of repeated entries for one field number. Any other number is kept as
/// extension data, and the result is never null.
/// </summary>
static App.Models.ArenaMasterReward Read(App.Models.ArenaMasterReward obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaMasterReward __newItem = new App.Models.ArenaMasterReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

  System.Collections.Generic.List<App.Models.ArenaRankingBonus> _val329 = obj.rankingBonusTable;
  if(_val329==null) { _val329 = new System.Collections.Generic.List<App.Models.ArenaRankingBonus>(); }
    // scratch1 remembers the current field number so TryReadFieldHeader can keep consuming
    // consecutive entries with that number. For example, headers 1,1,1,2 add three bonuses in one
    // pass, and the header for 2 is left for the outer loop. A split run such as 1,2,1 enters this
    // case twice.
    int scratch1 = source.FieldNumber;
    do {
System.Collections.Generic.List<App.Models.ArenaRankingBonus> __target = _val329;
 {
  global::ProtoBuf.SubItemToken __sub330 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  // The element starts as null, so Read builds a fresh ArenaRankingBonus for every entry instead
  // of merging into the previous one.
  App.Models.ArenaRankingBonus __value331 = null;
__value331 = Read(__value331, source);
global::ProtoBuf.ProtoReader.EndSubItem(__sub330, source);

// No null check is needed here, because Read never returns null, so every entry yields exactly one
// element.
__target.Add(__value331);
}

    } while(source.TryReadFieldHeader(scratch1));






}break;
case 2:
if(obj==null)
{
App.Models.ArenaMasterReward __newItem = new App.Models.ArenaMasterReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

  System.Collections.Generic.List<App.Models.ArenaClass> _val332 = obj.classTable;
  if(_val332==null) { _val332 = new System.Collections.Generic.List<App.Models.ArenaClass>(); }
    // Same run-reading loop as field 1, but each entry becomes a fresh ArenaClass, including its
    // nested reward.
    int scratch1 = source.FieldNumber;
    do {
System.Collections.Generic.List<App.Models.ArenaClass> __target = _val332;
 {
  global::ProtoBuf.SubItemToken __sub333 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.ArenaClass __value334 = null;
__value334 = Read(__value334, source);
global::ProtoBuf.ProtoReader.EndSubItem(__sub333, source);

__target.Add(__value334);
}

    } while(source.TryReadFieldHeader(scratch1));






}break;
default:
if(obj==null)
{
App.Models.ArenaMasterReward __newItem = new App.Models.ArenaMasterReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaMasterReward __newItem = new App.Models.ArenaMasterReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// rankingPoint and classID are always written as varint fields 1 and 2. className follows as field
/// 3 only when it is not null.
/// </summary>
static void Write(App.Models.ArenaRank obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaRank)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaRank), obj.GetType());

System.UInt32 __value335 = obj.rankingPoint;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value335, dest);

System.UInt32 __value336 = obj.classID;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value336, dest);

{
System.String __value337 = (System.String)obj.className;
if(null != __value337)
{
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.ProtoWriter.WriteString(__value337, dest);
}

}


        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Reads the two uint32 fields directly. className is assigned only when the read yields non-null.
/// </summary>
static App.Models.ArenaRank Read(App.Models.ArenaRank obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaRank __newItem = new App.Models.ArenaRank();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value338 = source.ReadUInt32();

obj.rankingPoint = __value338;
break;
case 2:
if(obj==null)
{
App.Models.ArenaRank __newItem = new App.Models.ArenaRank();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value339 = source.ReadUInt32();

obj.classID = __value339;
break;
case 3:
if(obj==null)
{
App.Models.ArenaRank __newItem = new App.Models.ArenaRank();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{
global::System.String __value340 = source.ReadString();
if(null != __value340) obj.className = __value340;

}break;
default:
if(obj==null)
{
App.Models.ArenaRank __newItem = new App.Models.ArenaRank();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaRank __newItem = new App.Models.ArenaRank();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Writes rankingBonusID as a varint and bonusRate as a 32-bit float, both every time, then
/// extension data.
/// </summary>
static void Write(App.Models.ArenaRankingBonus obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaRankingBonus)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaRankingBonus), obj.GetType());

System.UInt32 __value341 = obj.rankingBonusID;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value341, dest);

System.Single __value342 = obj.bonusRate;
// bonusRate uses Fixed32: tag 0x15, then the float's four IEEE 754 bytes in little-endian order.
// For example, 1.5f is 0x15 0x00 0x00 0xC0 0x3F. Read must use ReadSingle for field 2 to match.
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
 global::ProtoBuf.ProtoWriter.WriteSingle(__value342, dest);


        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
static App.Models.ArenaRankingBonus Read(App.Models.ArenaRankingBonus obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaRankingBonus __newItem = new App.Models.ArenaRankingBonus();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value343 = source.ReadUInt32();

obj.rankingBonusID = __value343;
break;
case 2:
if(obj==null)
{
App.Models.ArenaRankingBonus __newItem = new App.Models.ArenaRankingBonus();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
// ReadSingle consumes exactly the four bytes that WriteSingle produced for field 2.
global::System.Single __value344 = source.ReadSingle();

obj.bonusRate = __value344;
break;
default:
if(obj==null)
{
App.Models.ArenaRankingBonus __newItem = new App.Models.ArenaRankingBonus();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaRankingBonus __newItem = new App.Models.ArenaRankingBonus();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Writes three lists of ArenaListItem as fields 1, 2 and 3. All three share the same element type,
/// so the field number alone tells Read which list an entry belongs to. Null and empty lists both
/// write nothing.
/// </summary>
static void Write(App.Models.ArenaRankingList obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaRankingList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaRankingList), obj.GetType());

{
System.Collections.Generic.List<App.Models.ArenaListItem> list = obj.globalRanking;
if(list != null)
 {
  System.Collections.Generic.List<App.Models.ArenaListItem>.Enumerator en = list.GetEnumerator();
  while(en.MoveNext())
{

App.Models.ArenaListItem __value345 = en.Current;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub346 = global::ProtoBuf.ProtoWriter.StartSubItem(__value345, dest);

Write((App.Models.ArenaListItem)__value345, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub346, dest);

}}

}
{
// The guild list here holds ArenaListItem entries, not Guild objects, and each entry is written
// through the ArenaListItem writer.
System.Collections.Generic.List<App.Models.ArenaListItem> list = obj.guild;
if(list != null)
 {
  System.Collections.Generic.List<App.Models.ArenaListItem>.Enumerator en = list.GetEnumerator();
  while(en.MoveNext())
{

App.Models.ArenaListItem __value347 = en.Current;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub348 = global::ProtoBuf.ProtoWriter.StartSubItem(__value347, dest);

Write((App.Models.ArenaListItem)__value347, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub348, dest);

}}

}
{
System.Collections.Generic.List<App.Models.ArenaListItem> list = obj.friend;
if(list != null)
 {
  System.Collections.Generic.List<App.Models.ArenaListItem>.Enumerator en = list.GetEnumerator();
  while(en.MoveNext())
{

App.Models.ArenaListItem __value349 = en.Current;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub350 = global::ProtoBuf.ProtoWriter.StartSubItem(__value349, dest);

Write((App.Models.ArenaListItem)__value349, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub350, dest);

}}

}


        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Decodes runs of ArenaListItem entries for fields 1, 2 and 3 with the same TryReadFieldHeader
/// loop as the ArenaMasterReward reader.
/// </summary>
static App.Models.ArenaRankingList Read(App.Models.ArenaRankingList obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaRankingList __newItem = new App.Models.ArenaRankingList();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

  System.Collections.Generic.List<App.Models.ArenaListItem> _val352 = obj.globalRanking;
  if(_val352==null) { _val352 = new System.Collections.Generic.List<App.Models.ArenaListItem>(); }
    // For example, headers 1,1,3,1 give a run of two field 1 entries and then one field 3 entry,
    // and the field 1 case runs again for the last one.
    int scratch1 = source.FieldNumber;
    do {
System.Collections.Generic.List<App.Models.ArenaListItem> __target = _val352;
 {
  global::ProtoBuf.SubItemToken __sub353 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  // Starting from null makes every entry a separate ArenaListItem with its own nested gameUser,
  // guild and rank.
  App.Models.ArenaListItem __value354 = null;
__value354 = Read(__value354, source);
global::ProtoBuf.ProtoReader.EndSubItem(__sub353, source);

__target.Add(__value354);
}

    } while(source.TryReadFieldHeader(scratch1));






}break;
case 2:
if(obj==null)
{
App.Models.ArenaRankingList __newItem = new App.Models.ArenaRankingList();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

  System.Collections.Generic.List<App.Models.ArenaListItem> _val355 = obj.guild;
  if(_val355==null) { _val355 = new System.Collections.Generic.List<App.Models.ArenaListItem>(); }
    int scratch1 = source.FieldNumber;
    do {
System.Collections.Generic.List<App.Models.ArenaListItem> __target = _val355;
 {
  global::ProtoBuf.SubItemToken __sub356 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.ArenaListItem __value357 = null;
__value357 = Read(__value357, source);
global::ProtoBuf.ProtoReader.EndSubItem(__sub356, source);

__target.Add(__value357);
}

    } while(source.TryReadFieldHeader(scratch1));






}break;
case 3:
if(obj==null)
{
App.Models.ArenaRankingList __newItem = new App.Models.ArenaRankingList();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

  System.Collections.Generic.List<App.Models.ArenaListItem> _val358 = obj.friend;
  if(_val358==null) { _val358 = new System.Collections.Generic.List<App.Models.ArenaListItem>(); }
    int scratch1 = source.FieldNumber;
    do {
System.Collections.Generic.List<App.Models.ArenaListItem> __target = _val358;
 {
  global::ProtoBuf.SubItemToken __sub359 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.ArenaListItem __value360 = null;
__value360 = Read(__value360, source);
global::ProtoBuf.ProtoReader.EndSubItem(__sub359, source);

__target.Add(__value360);
}

    } while(source.TryReadFieldHeader(scratch1));






}break;
default:
if(obj==null)
{
App.Models.ArenaRankingList __newItem = new App.Models.ArenaRankingList();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaRankingList __newItem = new App.Models.ArenaRankingList();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
/// <summary>
/// Writes rewardID and classID every time, className when it is not null, and the nested content as
/// field 4 when it is not null, then extension data.
/// </summary>
static void Write(App.Models.ArenaReward obj, ProtoWriter dest)
{
    if(obj.GetType() != typeof(App.Models.ArenaReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ArenaReward), obj.GetType());

System.UInt32 __value361 = obj.rewardID;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value361, dest);

System.UInt32 __value362 = obj.classID;
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
global::ProtoBuf.ProtoWriter.WriteUInt32(__value362, dest);

{
System.String __value363 = (System.String)obj.className;
if(null != __value363)
{
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.ProtoWriter.WriteString(__value363, dest);
}

}
{
App.Models.ArenaReward.Content __value364 = (App.Models.ArenaReward.Content)obj.content;
if(null != __value364)
{

global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken __sub365 = global::ProtoBuf.ProtoWriter.StartSubItem(__value364, dest);

// The cast selects the ArenaReward.Content overload of Write, framed as a length-delimited
// sub-item under field 4.
Write((App.Models.ArenaReward.Content)__value364, dest);

global::ProtoBuf.ProtoWriter.EndSubItem(__sub365, dest);
}
}



        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);

}
/// <summary>
/// Fields 1 to 3 are scalars read directly. Field 4 is merged into the existing content through the
/// ArenaReward.Content reader within sub-item bounds.
/// </summary>
static App.Models.ArenaReward Read(App.Models.ArenaReward obj, ProtoReader source)
{
    int num;
    while((num = source.ReadFieldHeader())>0)
    {
switch(num)
{
case 1:
if(obj==null)
{
App.Models.ArenaReward __newItem = new App.Models.ArenaReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value366 = source.ReadUInt32();

obj.rewardID = __value366;
break;
case 2:
if(obj==null)
{
App.Models.ArenaReward __newItem = new App.Models.ArenaReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
global::System.UInt32 __value367 = source.ReadUInt32();

obj.classID = __value367;
break;
case 3:
if(obj==null)
{
App.Models.ArenaReward __newItem = new App.Models.ArenaReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{
global::System.String __value368 = source.ReadString();
if(null != __value368) obj.className = __value368;

}break;
case 4:
if(obj==null)
{
App.Models.ArenaReward __newItem = new App.Models.ArenaReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}

{

 {
  global::ProtoBuf.SubItemToken __sub369 = global::ProtoBuf.ProtoReader.StartSubItem(source);
  App.Models.ArenaReward.Content __value370 = obj.content;

App.Models.ArenaReward.Content _loc371 = Read(__value370, source);
  global::ProtoBuf.ProtoReader.EndSubItem(__sub369, source);
// Only a non-null result from the Content reader replaces obj.content, so an existing content
// object is kept otherwise.
if(null != _loc371) obj.content = _loc371;
}

}break;
default:
if(obj==null)
{
App.Models.ArenaReward __newItem = new App.Models.ArenaReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;


}
source.AppendExtensionData(obj);
break;
}
    }

if(obj==null)
{
App.Models.ArenaReward __newItem = new App.Models.ArenaReward();
global::ProtoBuf.ProtoReader.NoteObject(__newItem, source);
obj = __newItem;




}
return obj;

}
}
