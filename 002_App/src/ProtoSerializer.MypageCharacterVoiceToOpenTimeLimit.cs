/*
 * Converts several App.Models message types to and from the protocol buffer wire format, using
 * protobuf-net's ProtoWriter and ProtoReader inside the ProtoSerializer type model. Each Write
 * overload writes its fields in ascending field-number order. It leaves out null strings and
 * sub-messages, and for some types leaves out zero values. A nested message is written by calling
 * the matching overload between StartSubItem and EndSubItem. Each Read overload loops over field
 * headers, creates its target on the first field and registers it with NoteObject, sends each
 * value to the matching member by field number, and keeps unmatched fields as extension data.
 * MypageCharacterVoice has only a Read overload here, and OpenTimeLimit has only a Write overload.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
   /// <summary>
   /// Fills obj from the fields up to the end of the current message, or fills a new
   /// MypageCharacterVoice if obj is null. When the caller passes an existing instance, the fields
   /// are merged onto it: only the fields present in the stream overwrite its members, and all
   /// others keep their values.
   /// </summary>
   private static App.Models.MypageCharacterVoice Read(App.Models.MypageCharacterVoice obj, ProtoReader reader)
   {
     int num;
     // ReadFieldHeader returns 0 once the message or the enclosing sub-item ends, and that stops
     // the loop. Each pass consumes one field header, and the case below consumes that field's
     // value.
     while((num = reader.ReadFieldHeader()) > 0)
     {
       switch (num)
       {
         case 1:
           // The instance is created on the first field, not up front, so that an obj passed in is
           // reused. NoteObject registers the new instance with the reader before any member is
           // assigned.
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           uint num2 = reader.ReadUInt32();
           obj.id = num2;
           break;
         case 3:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           uint num3 = reader.ReadUInt32();
           obj.faceID = num3;
           break;
         case 4:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           string str1 = reader.ReadString();
           // A null string leaves the value already on obj in place instead of clearing it. Cases
           // 5 and the other string cases follow the same rule.
           if (str1 != null)
           {
             obj.voiceFileName = str1;
             break;
           }
           break;
         case 5:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           string str2 = reader.ReadString();
           if (str2 != null)
           {
             obj.timing = str2;
             break;
           }
           break;
         case 6:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           uint num4 = reader.ReadUInt32();
           obj.startAt = num4;
           break;
         case 7:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           uint num5 = reader.ReadUInt32();
           obj.endAt = num5;
           break;
         case 8:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           uint num6 = reader.ReadUInt32();
           obj.remainingStart = num6;
           break;
         case 9:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           uint num7 = reader.ReadUInt32();
           obj.remainingEnd = num7;
           break;
         // Any field number not matched above, such as 2, is stored as raw extension data on obj
         // rather than dropped. The instance is created first, because AppendExtensionData needs
         // an object to hold it.
         default:
           if (obj == null)
           {
             App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
             ProtoReader.NoteObject(mypageCharacterVoice, reader);
             obj = mypageCharacterVoice;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     // This is reached when the message was empty and no case ran, so the method never returns
     // null. For example, zero bytes of input yield a MypageCharacterVoice with every member at
     // its default value.
     if(obj == null)
     {
       App.Models.MypageCharacterVoice mypageCharacterVoice = new App.Models.MypageCharacterVoice();
       ProtoReader.NoteObject(mypageCharacterVoice, reader);
       obj = mypageCharacterVoice;
     }
     return obj;
   }

   /// <summary>
   /// Writes id, from and to as varints even when they are 0, then writes the nested messages only
   /// when it is non-null. obj must be non-null, because GetType is called on it first.
   /// </summary>
   private static void Write(App.Models.MyPageMessages obj, ProtoWriter writer)
   {
     // Rejects derived types. A subclass instance throws here instead of being written as its base
     // type, since only this exact type's members are emitted below.
     if(obj.GetType() != typeof (App.Models.MyPageMessages))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.MyPageMessages), obj.GetType());
     uint id = obj.id;
     ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
     ProtoWriter.WriteUInt32(id, writer);
     uint from = obj.from;
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteUInt32(from, writer);
     uint to = obj.to;
     ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
     ProtoWriter.WriteUInt32(to, writer);
     App.Models.Messages messages = obj.messages;
     if(messages != null)
     {
       // WireType.String marks a length-delimited field. StartSubItem begins the length-prefixed
       // block, the nested Write fills it, and EndSubItem completes the prefix, so these three
       // calls must stay together and in this order.
       ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
       SubItemToken token = ProtoWriter.StartSubItem(messages, writer);
       ProtoSerializer.Write(messages, writer);
       ProtoWriter.EndSubItem(token, writer);
     }
     // Writes back any unknown fields that an earlier Read stored on obj, after the known fields,
     // so that unrecognised data survives a read-then-write round trip.
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }

   /// <summary>
   /// Uses the same read loop as the other Read overloads: lazy creation, dispatch by field number
   /// 1 to 4, and extension data for anything else. The nested messages is read as a bounded
   /// sub-item.
   /// </summary>
   private static App.Models.MyPageMessages Read(App.Models.MyPageMessages obj, ProtoReader reader)
   {
     int num;
     while((num = reader.ReadFieldHeader()) > 0)
     {
       switch (num)
       {
         case 1:
           if (obj == null)
           {
             App.Models.MyPageMessages mypageMessages = new App.Models.MyPageMessages();
             ProtoReader.NoteObject(mypageMessages, reader);
             obj = mypageMessages;
           }
           uint num2 = reader.ReadUInt32();
           obj.id = num2;
           break;
         case 2:
           if (obj == null)
           {
             App.Models.MyPageMessages mypageMessages = new App.Models.MyPageMessages();
             ProtoReader.NoteObject(mypageMessages, reader);
             obj = mypageMessages;
           }
           uint num3 = reader.ReadUInt32();
           obj.from = num3;
           break;
         case 3:
           if (obj == null)
           {
             App.Models.MyPageMessages mypageMessages = new App.Models.MyPageMessages();
             ProtoReader.NoteObject(mypageMessages, reader);
             obj = mypageMessages;
           }
           uint num4 = reader.ReadUInt32();
           obj.to = num4;
           break;
         case 4:
           if (obj == null)
           {
             App.Models.MyPageMessages mypageMessages = new App.Models.MyPageMessages();
             ProtoReader.NoteObject(mypageMessages, reader);
             obj = mypageMessages;
           }
           // The current messages value is handed to the nested Read as its starting object. This
           // means a second field 4 in the same stream passes the result of the first one back in,
           // instead of starting from null.
           App.Models.Messages messages1 = obj.messages;
           // StartSubItem confines the reader to the sub-item's length, so the nested loop sees
           // its end as header 0. EndSubItem then returns to the outer message's bounds, and the
           // outer loop cannot continue correctly without it.
           SubItemToken token = ProtoReader.StartSubItem(reader);
           App.Models.Messages messages2 = ProtoSerializer.Read(messages1, reader);
           ProtoReader.EndSubItem(token, reader);
           App.Models.Messages messages3 = messages2;
           // A null result keeps the existing messages reference rather than overwriting it.
           if(messages3 != null)
             obj.messages = messages3;
           break;
         default:
           if (obj == null)
           {
             App.Models.MyPageMessages mypageMessages = new App.Models.MyPageMessages();
             ProtoReader.NoteObject(mypageMessages, reader);
             obj = mypageMessages;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     if(obj == null)
     {
       App.Models.MyPageMessages mypageMessages = new App.Models.MyPageMessages();
       ProtoReader.NoteObject(mypageMessages, reader);
       obj = mypageMessages;
     }
     return obj;
   }

   /// <summary>
   /// resourceId is skipped when it is null. chapterId is always written, even at 0; a negative
   /// chapterId goes through WriteInt32 as a varint and takes ten bytes on the wire.
   /// </summary>
   private static void Write(App.Models.MypageScenario obj, ProtoWriter writer)
   {
     if(obj.GetType() != typeof (App.Models.MypageScenario))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.MypageScenario), obj.GetType());
     string resourceId = obj.resourceId;
     if(resourceId != null)
     {
       ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
       ProtoWriter.WriteString(resourceId, writer);
     }
     int chapterId = obj.chapterId;
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteInt32(chapterId, writer);
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }

   /// <summary>
   /// Reads resourceId from field 1 and chapterId from field 2 into obj, which is created lazily.
   /// Every other number is kept as extension data, and an empty message still yields a new
   /// instance.
   /// </summary>
   private static App.Models.MypageScenario Read(App.Models.MypageScenario obj, ProtoReader reader)
   {
     int num;
     while((num = reader.ReadFieldHeader()) > 0)
     {
       switch (num)
       {
         case 1:
           if (obj == null)
           {
             App.Models.MypageScenario mypageScenario = new App.Models.MypageScenario();
             ProtoReader.NoteObject(mypageScenario, reader);
             obj = mypageScenario;
           }
           string str = reader.ReadString();
           if(str != null)
             obj.resourceId = str;
           break;
         case 2:
           if (obj == null)
           {
             App.Models.MypageScenario mypageScenario = new App.Models.MypageScenario();
             ProtoReader.NoteObject(mypageScenario, reader);
             obj = mypageScenario;
           }
           // ReadInt32 mirrors the WriteInt32 used by the matching Write, so negative chapter ids
           // survive a round trip.
           int num2 = reader.ReadInt32();
           obj.chapterId = num2;
           break;
         default:
           if (obj == null)
           {
             App.Models.MypageScenario mypageScenario = new App.Models.MypageScenario();
             ProtoReader.NoteObject(mypageScenario, reader);
             obj = mypageScenario;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     if(obj == null)
     {
       App.Models.MypageScenario mypageScenario = new App.Models.MypageScenario();
       ProtoReader.NoteObject(mypageScenario, reader);
       obj = mypageScenario;
     }
     return obj;
   }

   /// <summary>
   /// Writes fields 1 to 9, then 11 and 12, in that order. id, grade, worldID and groupID always
   /// appear, even when they are 0. The strings appear only when non-null, and each list element
   /// becomes its own field entry.
   /// </summary>
   private static void Write(App.Models.NewCharacter obj, ProtoWriter writer)
   {
     if(obj.GetType() != typeof (App.Models.NewCharacter))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.NewCharacter), obj.GetType());
     int id = obj.id;
     ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
     ProtoWriter.WriteInt32(id, writer);
     uint grade = obj.grade;
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteUInt32(grade, writer);
     string name = obj.name;
     if(name != null)
     {
       ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
       ProtoWriter.WriteString(name, writer);
     }
     string unitType = obj.unitType;
     if(unitType != null)
     {
       ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
       ProtoWriter.WriteString(unitType, writer);
     }
     string crownName = obj.crownName;
     if(crownName != null)
     {
       ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
       ProtoWriter.WriteString(crownName, writer);
     }
     string affiliation = obj.affiliation;
     if(affiliation != null)
     {
       ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
       ProtoWriter.WriteString(affiliation, writer);
     }
     List<string> messages1 = obj.messages;
     if(messages1 != null)
     {
       // Each element is written as a separate field 7 entry. A list of three strings gives three
       // header-and-string pairs. An empty list writes nothing, which is the same output as a null
       // list.
       List<string>.Enumerator enumerator = messages1.GetEnumerator();
       try
       {
         while(enumerator.MoveNext())
         {
           string current = enumerator.Current;
           ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
           ProtoWriter.WriteString(current, writer);
         }
       }
       finally
       {
         enumerator.Dispose();
       }
     }
     string resourceId = obj.resourceID;
     if(resourceId != null)
     {
       ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
       ProtoWriter.WriteString(resourceId, writer);
     }
     List<string> voiceResourceIds = obj.voiceResourceIDs;
     if(voiceResourceIds != null)
     {
       // voiceResourceIDs goes out the same way as messages: one field 9 entry per element, and
       // nothing at all for a null or empty list.
       List<string>.Enumerator enumerator = voiceResourceIds.GetEnumerator();
       try
       {
         while(enumerator.MoveNext())
         {
           string current = enumerator.Current;
           ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
           ProtoWriter.WriteString(current, writer);
         }
       }
       finally
       {
         enumerator.Dispose();
       }
     }
     // No field 10 is written here. worldID and groupID follow as 11 and 12 and are written
     // unconditionally.
     uint worldId = obj.worldID;
     ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
     ProtoWriter.WriteUInt32(worldId, writer);
     uint groupId = obj.groupID;
     ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
     ProtoWriter.WriteUInt32(groupId, writer);
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }

   /// <summary>
   /// Reads NewCharacter fields by number into a lazily created obj. Strings replace members only
   /// when non-null. Repeated fields 7 and 9 are read in runs of consecutive entries. Numbers with
   /// no case, such as 10, are kept as extension data.
   /// </summary>
   private static App.Models.NewCharacter Read(App.Models.NewCharacter obj, ProtoReader reader)
   {
     int num;
     while((num = reader.ReadFieldHeader()) > 0)
     {
       switch (num)
       {
         case 1:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           int num2 = reader.ReadInt32();
           obj.id = num2;
           break;
         case 2:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           uint num3 = reader.ReadUInt32();
           obj.grade = num3;
           break;
         case 3:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           string str1 = reader.ReadString();
           if(str1 != null)
           {
             obj.name = str1;
             break;
           }
           break;
         case 4:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           string str2 = reader.ReadString();
           if(str2 != null)
           {
             obj.unitType = str2;
             break;
           }
           break;
         case 5:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           string str3 = reader.ReadString();
           if(str3 != null)
           {
             obj.crownName = str3;
             break;
           }
           break;
         case 6:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           string str4 = reader.ReadString();
           if(str4 != null)
           {
             obj.affiliation = str4;
             break;
           }
           break;
         case 7:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           // Repeated strings arrive as separate entries. ReadFieldHeader has already consumed the
           // first entry's header, so the do/while reads that value before it checks for more.
           List<string> stringList1 = obj.messages;
           if (stringList1 == null)
             stringList1 = new List<string>();
           // FieldNumber is captured so that TryReadFieldHeader consumes a following header only
           // if it has the same number. For example, entries 7, 7, 8 give two reads in this pass
           // and leave field 8 to the outer loop, while a later 7 starts a new pass.
           int fieldNumber1 = reader.FieldNumber;
           do
           {
             stringList1.Add(reader.ReadString());
           }
           while(reader.TryReadFieldHeader(fieldNumber1));
           break;
         case 8:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           string str5 = reader.ReadString();
           if(str5 != null)
           {
             obj.resourceID = str5;
             break;
           }
           break;
         case 9:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           List<string> stringList2 = obj.voiceResourceIDs;
           if (stringList2 == null)
             stringList2 = new List<string>();
           // Captures field 9 the same way, so a run of consecutive field 9 entries is read in one
           // pass, and any other number returns control to the outer switch.
           int fieldNumber2 = reader.FieldNumber;
           do
           {
             stringList2.Add(reader.ReadString());
           }
           while(reader.TryReadFieldHeader(fieldNumber2));
           break;
         case 11:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           uint num4 = reader.ReadUInt32();
           obj.worldID = num4;
           break;
         case 12:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           uint num5 = reader.ReadUInt32();
           obj.groupID = num5;
           break;
         default:
           if (obj == null)
           {
             App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
             ProtoReader.NoteObject(newCharacter, reader);
             obj = newCharacter;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     if(obj == null)
     {
       App.Models.NewCharacter newCharacter = new App.Models.NewCharacter();
       ProtoReader.NoteObject(newCharacter, reader);
       obj = newCharacter;
     }
     return obj;
   }

   /// <summary>
   /// Writes only id, always as field 1 even when it is 0, followed by any extension data stored on
   /// obj.
   /// </summary>
   private static void Write(App.Models.NewEpisode obj, ProtoWriter writer)
   {
     if(obj.GetType() != typeof (App.Models.NewEpisode))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.NewEpisode), obj.GetType());
     int id = obj.id;
     ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
     ProtoWriter.WriteInt32(id, writer);
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }

   /// <summary>
   /// Uses the same lazy-create read loop with a single known field. Every other number is kept as
   /// extension data on the instance.
   /// </summary>
   private static App.Models.NewEpisode Read(App.Models.NewEpisode obj, ProtoReader reader)
   {
     int num;
     while((num = reader.ReadFieldHeader()) > 0)
     {
       switch (num)
       {
         case 1:
           if (obj == null)
           {
             App.Models.NewEpisode newEpisode = new App.Models.NewEpisode();
             ProtoReader.NoteObject(newEpisode, reader);
             obj = newEpisode;
           }
           int num1 = reader.ReadInt32();
           obj.id = num1;
           break;
         default:
           if (obj == null)
           {
             App.Models.NewEpisode newEpisode = new App.Models.NewEpisode();
             ProtoReader.NoteObject(newEpisode, reader);
             obj = newEpisode;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     if(obj == null)
     {
       App.Models.NewEpisode newEpisode = new App.Models.NewEpisode();
       ProtoReader.NoteObject(newEpisode, reader);
       obj = newEpisode;
     }
     return obj;
   }

   /// <summary>
   /// Writes the nested newOpenEpisode only when non-null. Unlike NewCharacter, groupID is left out
   /// when it is 0, so a reader sees no field 2 and keeps the instance's existing groupID.
   /// </summary>
   private static void Write(App.Models.NewOpenCharacterEpisode obj, ProtoWriter writer)
   {
     if(obj.GetType() != typeof (App.Models.NewOpenCharacterEpisode))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.NewOpenCharacterEpisode), obj.GetType());
     App.Models.CharacterEpisode newOpenEpisode = obj.newOpenEpisode;
     if(newOpenEpisode != null)
     {
       // The nested CharacterEpisode is framed as a length-delimited sub-item. The matching Write
       // overload emits its fields between StartSubItem and EndSubItem.
       ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
       SubItemToken token = ProtoWriter.StartSubItem(newOpenEpisode, writer);
       ProtoSerializer.Write(newOpenEpisode, writer);
       ProtoWriter.EndSubItem(token, writer);
     }
     uint groupId = obj.groupID;
     if(groupId != 0U)
     {
       ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
       ProtoWriter.WriteUInt32(groupId, writer);
     }
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }

   private static App.Models.NewOpenCharacterEpisode Read(App.Models.NewOpenCharacterEpisode obj, ProtoReader reader)
   {
     int num;
     while((num = reader.ReadFieldHeader()) > 0)
     {
       switch (num)
       {
         case 1:
           if (obj == null)
           {
             App.Models.NewOpenCharacterEpisode characterEpisode = new App.Models.NewOpenCharacterEpisode();
             ProtoReader.NoteObject(characterEpisode, reader);
             obj = characterEpisode;
           }
           // The existing newOpenEpisode is passed in as the nested reader's starting object. The
           // StartSubItem and EndSubItem pair limits the nested read to the sub-item's bytes.
           App.Models.CharacterEpisode newOpenEpisode1 = obj.newOpenEpisode;
           SubItemToken token = ProtoReader.StartSubItem(reader);
           App.Models.CharacterEpisode newOpenEpisode2 = ProtoSerializer.Read(newOpenEpisode1, reader);
           ProtoReader.EndSubItem(token, reader);
           App.Models.CharacterEpisode characterEpisode1 = newOpenEpisode2;
           // A null result from the nested read leaves newOpenEpisode unchanged.
           if(characterEpisode1 != null)
           {
             obj.newOpenEpisode = characterEpisode1;
             break;
           }
           break;
         case 2:
           if (obj == null)
           {
             App.Models.NewOpenCharacterEpisode characterEpisode = new App.Models.NewOpenCharacterEpisode();
             ProtoReader.NoteObject(characterEpisode, reader);
             obj = characterEpisode;
           }
           uint num1 = reader.ReadUInt32();
           obj.groupID = num1;
           break;
         default:
           if (obj == null)
           {
             App.Models.NewOpenCharacterEpisode characterEpisode = new App.Models.NewOpenCharacterEpisode();
             ProtoReader.NoteObject(characterEpisode, reader);
             obj = characterEpisode;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     if(obj == null)
     {
       App.Models.NewOpenCharacterEpisode characterEpisode = new App.Models.NewOpenCharacterEpisode();
       ProtoReader.NoteObject(characterEpisode, reader);
       obj = characterEpisode;
     }
     return obj;
   }

   /// <summary>
   /// All ten flags are written even when false, at numbers 1, 2, 6 to 9, 12 and 15 to 17. A flag
   /// costs two bytes (header plus a 0 or 1 varint) up to field 15, and three bytes for fields 16
   /// and 17, whose headers need two bytes.
   /// </summary>
   private static void Write(App.Models.NotificationSummary obj, ProtoWriter writer)
   {
     if(obj.GetType() != typeof (App.Models.NotificationSummary))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.NotificationSummary), obj.GetType());
     bool receivablePresent = obj.receivablePresent;
     ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(receivablePresent, writer);
     bool unReadChat = obj.unReadChat;
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(unReadChat, writer);
     // Some local names differ from the members they hold. queWeeklyReward holds
     // receivableGuildQuestWeeklyReward (field 6), likeNotBeginner holds
     // achievedButNoRewardReceiveNotBeginner (7), receivableRewardById holds
     // receivableActivationSphereReward (12), and sessionNotBeginner holds
     // achievedButNoRewardReceiveBeginner (16).
     bool queWeeklyReward = obj.receivableGuildQuestWeeklyReward;
     ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(queWeeklyReward, writer);
     bool likeNotBeginner = obj.achievedButNoRewardReceiveNotBeginner;
     ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(likeNotBeginner, writer);
     bool friendRequestIsComming = obj.friendRequestIsComming;
     ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(friendRequestIsComming, writer);
     bool receivableCheer = obj.receivableCheer;
     ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(receivableCheer, writer);
     bool receivableRewardById = obj.receivableActivationSphereReward;
     ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(receivableRewardById, writer);
     bool eventInSession = obj.eventInSession;
     ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(eventInSession, writer);
     bool sessionNotBeginner = obj.achievedButNoRewardReceiveBeginner;
     ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(sessionNotBeginner, writer);
     bool hasNewEpisode = obj.hasNewEpisode;
     ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(hasNewEpisode, writer);
     // Numbers not written above, such as 3 to 5, 10, 11, 13 and 14, are re-emitted here after the
     // known flags if an earlier Read kept them as extension data.
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }

   /// <summary>
   /// Reads the ten known flags by field number into a lazily created obj. A flag missing from the
   /// stream keeps its current value, and other numbers go to extension data.
   /// </summary>
   private static App.Models.NotificationSummary Read(App.Models.NotificationSummary obj, ProtoReader reader)
   {
     int num;
     while((num = reader.ReadFieldHeader()) > 0)
     {
       // flag is scratch storage shared across the cases. Each case assigns it from ReadBoolean
       // before copying it to obj, so no value carries over from one field to the next.
       bool flag;
       switch (num)
       {
         case 1:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.receivablePresent = flag;
           break;
         case 2:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.unReadChat = flag;
           break;
         case 6:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.receivableGuildQuestWeeklyReward = flag;
           break;
         case 7:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.achievedButNoRewardReceiveNotBeginner = flag;
           break;
         case 8:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.friendRequestIsComming = flag;
           break;
         case 9:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.receivableCheer = flag;
           break;
         case 12:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.receivableActivationSphereReward = flag;
           break;
         case 15:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.eventInSession = flag;
           break;
         case 16:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.achievedButNoRewardReceiveBeginner = flag;
           break;
         case 17:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           flag = reader.ReadBoolean();
           obj.hasNewEpisode = flag;
           break;
         default:
           if (obj == null)
           {
             App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
             ProtoReader.NoteObject(notificationSummary, reader);
             obj = notificationSummary;
           }
           reader.AppendExtensionData((IExtensible) obj);
           break;
       }
     }
     if(obj == null)
     {
       App.Models.NotificationSummary notificationSummary = new App.Models.NotificationSummary();
       ProtoReader.NoteObject(notificationSummary, reader);
       obj = notificationSummary;
     }
     return obj;
   }

   /// <summary>
   /// isOpen and openKey are always written. endRemainSeconds, nextStartRemainSeconds and eventID
   /// are left out when 0. For example, isOpen true, openKey Normal and every other member 0 emits
   /// only fields 1 and 4, in that order.
   /// </summary>
   private static void Write(App.Models.OpenTimeLimit obj, ProtoWriter writer)
   {
     if(obj.GetType() != typeof (App.Models.OpenTimeLimit))
       TypeModel.ThrowUnexpectedSubtype(typeof (App.Models.OpenTimeLimit), obj.GetType());
     bool isOpen = obj.isOpen;
     ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
     ProtoWriter.WriteBoolean(isOpen, writer);
     uint endRemainSeconds = obj.endRemainSeconds;
     // A zero endRemainSeconds writes no field 2 at all, so the receiving side keeps its own
     // default for that member.
     if(endRemainSeconds != 0U)
     {
       ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
       ProtoWriter.WriteUInt32(endRemainSeconds, writer);
     }
     // The local startRemainSeconds holds nextStartRemainSeconds, which goes out as field 3 and is
     // likewise left out when 0.
     uint startRemainSeconds = obj.nextStartRemainSeconds;
     if(startRemainSeconds != 0U)
     {
       ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
       ProtoWriter.WriteUInt32(startRemainSeconds, writer);
     }
     App.Models.OpenTimeLimit.KeyType openKey = obj.openKey;
     ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
     // Each KeyType is mapped explicitly to its wire number: None 0, Normal 1, Extra 2, EventLimitedQuest 3.
     // The field header has already been written, so renumbering a member here changes the data
     // produced.
     switch(openKey)
     {
       case App.Models.OpenTimeLimit.KeyType.None:
         ProtoWriter.WriteInt32(0, writer);
         break;
       case App.Models.OpenTimeLimit.KeyType.Normal:
         ProtoWriter.WriteInt32(1, writer);
         break;
       case App.Models.OpenTimeLimit.KeyType.Extra:
         ProtoWriter.WriteInt32(2, writer);
         break;
       case App.Models.OpenTimeLimit.KeyType.EventLimitedQuest:
         ProtoWriter.WriteInt32(3, writer);
         break;
       // A KeyType value outside the four named members, such as an integer cast to the enum,
       // throws through ThrowEnumException instead of being written as a raw number.
       default:
         ProtoWriter.ThrowEnumException(writer, (object) openKey);
         break;
     }
     int eventId = obj.eventID;
     // Only an eventID of exactly 0 is skipped. Negative ids are nonzero, so they are written, and
     // WriteInt32 encodes them as ten-byte varints.
     if(eventId != 0)
     {
       ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
       ProtoWriter.WriteInt32(eventId, writer);
     }
     ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
   }
}
