/*
 * Converts several App.Models message types to and from the protobuf wire format with
 * protobuf-net's low-level ProtoReader and ProtoWriter, one static Read or Write overload per
 * type, chosen by the static parameter type. Each reader loops over field headers until 0 and
 * dispatches on the field number. It creates its target on first use, registers it with
 * NoteObject, and brackets every nested message between StartSubItem and EndSubItem. Each writer
 * first rejects subclasses, then emits known fields by number and wire type, skipping null
 * sub-messages, and finally replays stored unknown fields. Field numbers differ between types, so
 * each type's reader and writer must be edited together.
 */
using App.Models;
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

  public sealed partial class ProtoSerializer : TypeModel {
    /// <summary>
    /// Reads a BeginBattleResult field by field until the header returns 0 at end of message. A
    /// non-null instance is merged into rather than replaced, so fields absent from the stream keep
    /// their current values.
    /// </summary>
    private static global::App.Models.BeginBattleResult Read(global::App.Models.BeginBattleResult instance, global::ProtoBuf.ProtoReader source) {
      // Declared outside the loop but only used by case 6, which assigns it on every path before
      // reading it, so no value leaks from one field occurrence to the next.
      global::App.Models.BeginBattleResult.Difficulty typed;
      int field;
      // Fields are handled in stream order, not in number order. A scalar that appears twice ends
      // with the later value, and a nested message that appears twice is read into the object left
      // by the first occurrence.
      while ((field = source.ReadFieldHeader()) > 0) switch (field) {
        /* Auto-generated readers. */
        case 1: {
          // Every case creates the instance lazily and registers it with NoteObject before filling
          // it, so reference tracking sees the same object that is finally returned.
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // A plain unsigned varint; for example 300 arrives as the two bytes 0xAC 0x02 and is
            // stored unchanged in progressId.
            global::System.UInt32 number = source.ReadUInt32();
            instance.progressId = number;
          }
          break;
        }
        case 2: {
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.BattleParty oldvalue = instance.party;
            // StartSubItem bounds the nested reader to the length prefix; EndSubItem must follow
            // even if the nested message is empty, or the outer stream position is left inside the
            // child.
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // The overload chosen by the BattleParty parameter type receives the current party, so
            // it can fill that object in place rather than starting over when field 2 repeats or
            // the instance was already populated.
            global::App.Models.BattleParty newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            // normalized is the same reference as newvalue; only the null check that follows
            // decides whether party is assigned.
            global::App.Models.BattleParty normalized = newvalue;
            // A null result from the nested read leaves the existing party untouched rather than
            // clearing it, so a merge into a populated instance keeps prior data.
            if(normalized != null) instance.party = normalized;
          }
          break;
        }
        case 3: {
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // Same merge pattern as field 2: the current battle is handed to the Battle overload
            // and only a non-null result replaces it.
            global::App.Models.Battle oldvalue = instance.battle;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            global::App.Models.Battle newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.Battle normalized = newvalue;
            if(normalized != null) instance.battle = normalized;
          }
          break;
        }
        case 4: {
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // Read without a hint, so this is an ordinary unsigned varint covering the full 64-bit
            // range; it must stay in step with a writer that emits battleSeed as WireType.Variant.
            global::System.UInt64 number = source.ReadUInt64();
            instance.battleSeed = number;
          }
          break;
        }
        case 5: {
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          // The hint switches this field to zigzag decoding, so a continueCount of -1 arrives as
          // varint 1 and 1 as varint 2. A writer that emits plain varint for this field would be
          // misread, so both sides must agree on signed encoding.
          source.Hint(global::ProtoBuf.WireType.SignedVariant);
          global::System.Int32 number = source.ReadInt32();
          // The decoded value overwrites continueCount outright; nothing is added to a previous
          // count when merging.
          instance.continueCount = number;
          break;
        }
        case 6: {
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
          // Read as a plain varint with no zigzag hint, unlike continueCount, so the wire number
          // is compared directly with the enum members' integer values below.
          int value = source.ReadInt32();
          switch (value) {
            // Each case compares against the enum member's own integer value, so the cases follow
            // the enum declaration rather than fixed literals.
            case (int)global::App.Models.BeginBattleResult.Difficulty.Easy: typed = global::App.Models.BeginBattleResult.Difficulty.Easy; break;
            case (int)global::App.Models.BeginBattleResult.Difficulty.Normal: typed = global::App.Models.BeginBattleResult.Difficulty.Normal; break;
            case (int)global::App.Models.BeginBattleResult.Difficulty.Hard: typed = global::App.Models.BeginBattleResult.Difficulty.Hard; break;
            // An integer outside 0..2 on the wire does not fall back to a default difficulty;
            // ThrowEnumException aborts the whole read, so adding a server-side difficulty
            // requires adding a case here first.
            default: source.ThrowEnumException(typeof(global::App.Models.BeginBattleResult.Difficulty), value); typed = default(global::App.Models.BeginBattleResult.Difficulty); break;
          }
          }
          // The switch above assigns typed on every path, including default after
          // ThrowEnumException, so the compiler sees it as definitely assigned here; the
          // self-assignment changes nothing.
          typed = typed;
          // Reached only after the switch maps the wire number to a declared member; a number that
          // matches none of the three never gets here because ThrowEnumException aborts the read
          // first.
          instance.difficulty = typed;
          break;
        }
        default: {
          // Even an unknown field forces the instance to exist, so a message made up only of
          // unrecognised fields still yields an object that carries them as extension data.
          if(instance == null) {
            global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          // Unrecognised field numbers are stored on the instance instead of being skipped, so a
          // later Write emits them again and newer fields survive a round trip through this build.
          source.AppendExtensionData(instance);
          break;
        }
      }
      // An empty message never enters the loop; this still returns a fresh object, so callers
      // never get null back even for zero bytes of input.
      if(instance == null) {
        {
          global::App.Models.BeginBattleResult nextcontent = new global::App.Models.BeginBattleResult();
          global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
          instance = nextcontent;
        }
      }
      // When the caller passed a non-null instance, the same reference comes back with its fields
      // updated; callers that ignore the return value still see the merged data.
      return instance;
    }

    /// <summary>
    /// Writes the difficulty as field 1 with explicit numbers 0, 1 and 2, independent of how the
    /// enum is declared; any other value throws rather than writing an unknown number.
    /// </summary>
    private static void Write(global::App.Models.BeginBattleResult.Difficulty value, global::ProtoBuf.ProtoWriter dest) {
      // This overload writes its own field header, fixed at field 1 with varint wire type. A
      // caller must not write another header first, or the output would hold two headers for one
      // value. The header byte is (1 << 3) | 0 = 0x08.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      // The enum is cast to int before matching, so a value cast into the enum type from an
      // integer it does not declare falls through to the default branch instead of being written.
      switch ((int)value) {
        case (int)global::App.Models.BeginBattleResult.Difficulty.Easy: global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest); break;
        case (int)global::App.Models.BeginBattleResult.Difficulty.Normal: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
        case (int)global::App.Models.BeginBattleResult.Difficulty.Hard: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
        // Unlike the readers in this class, the writer passes the offending enum value itself to
        // ThrowEnumException rather than a type and a raw number.
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value); break;
      }
    }

    /// <summary>
    /// Reads a bare difficulty value; the incoming value argument is ignored, and an unknown number
    /// throws, so result only stays Easy-by-default if ThrowEnumException returns.
    /// </summary>
    private static global::App.Models.BeginBattleResult.Difficulty Read(global::App.Models.BeginBattleResult.Difficulty value, global::ProtoBuf.ProtoReader source) {
      global::App.Models.BeginBattleResult.Difficulty result = default(global::App.Models.BeginBattleResult.Difficulty);
      // Reads a bare varint with no field header, so the caller must already have consumed the
      // header for the field that holds the difficulty.
      int num = source.ReadInt32();
      switch (num) {
        case (int)global::App.Models.BeginBattleResult.Difficulty.Easy: result = global::App.Models.BeginBattleResult.Difficulty.Easy; break;
        case (int)global::App.Models.BeginBattleResult.Difficulty.Normal: result = global::App.Models.BeginBattleResult.Difficulty.Normal; break;
        case (int)global::App.Models.BeginBattleResult.Difficulty.Hard: result = global::App.Models.BeginBattleResult.Difficulty.Hard; break;
        default: source.ThrowEnumException(typeof(global::App.Models.BeginBattleResult.Difficulty), num); break;
      }
      // On the three known numbers the result is the matching member; the default branch never
      // assigns result.
      return result;
    }

    /// <summary>
    /// Only the exact type is accepted; a subclass throws because its extra members would have no
    /// field numbers and would be silently lost.
    /// </summary>
    private static void Write(global::App.Models.BeginBoutParameter instance, global::ProtoBuf.ProtoWriter dest) {
      if((object)instance.GetType() != (object)typeof(global::App.Models.BeginBoutParameter)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BeginBoutParameter), instance.GetType());
      {
        // Both IDs are written even when zero, so a reader always sees fields 1 and 2 explicitly.
        global::System.Int32 number = instance.playerPartyID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // A plain varint, not zigzag, so a negative party ID such as -1 costs ten bytes on the
        // wire. The matching reader uses ReadInt32 with no hint and decodes it back to -1.
        global::ProtoBuf.ProtoWriter.WriteInt32(number, dest);
      }
      {
        global::System.Int32 number = instance.friendPartyID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // friendPartyID follows the same encoding as playerPartyID under field 2; header byte (2
        // << 3) | 0 = 0x10.
        global::ProtoBuf.ProtoWriter.WriteInt32(number, dest);
      }
      // Extension data is appended last, after known fields, replaying anything kept from an
      // earlier read.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Missing fields leave playerPartyID and friendPartyID at whatever the instance held, or the
    /// type's defaults for a new instance.
    /// </summary>
    private static global::App.Models.BeginBoutParameter Read(global::App.Models.BeginBoutParameter instance, global::ProtoBuf.ProtoReader source) {
      int field;
      // Same dispatch loop as the other readers: any field other than 1 or 2 goes to the default
      // case and is kept as extension data.
      while ((field = source.ReadFieldHeader()) > 0) switch (field) {
        /* Auto-generated readers. */
        case 1: {
          if(instance == null) {
            global::App.Models.BeginBoutParameter nextcontent = new global::App.Models.BeginBoutParameter();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::System.Int32 number = source.ReadInt32();
            // Overwrites playerPartyID; if field 1 appears twice, the second value wins.
            instance.playerPartyID = number;
          }
          break;
        }
        case 2: {
          if(instance == null) {
            global::App.Models.BeginBoutParameter nextcontent = new global::App.Models.BeginBoutParameter();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::System.Int32 number = source.ReadInt32();
            // Overwrites friendPartyID in the same way as field 1 above.
            instance.friendPartyID = number;
          }
          break;
        }
        default: {
          if(instance == null) {
            global::App.Models.BeginBoutParameter nextcontent = new global::App.Models.BeginBoutParameter();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          // Keeps the raw bytes of the unknown field on the instance, so a later Write of this
          // object emits them again after fields 1 and 2.
          source.AppendExtensionData(instance);
          break;
        }
      }
      if(instance == null) {
        {
          global::App.Models.BeginBoutParameter nextcontent = new global::App.Models.BeginBoutParameter();
          global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
          instance = nextcontent;
        }
      }
      // An empty message still returns a new BeginBoutParameter, so callers never get null back.
      return instance;
    }

    /// <summary>
    /// Field layout is myself 1, opponent 2, party 3, waves 4, battleSeed 5 and error 6. Messages
    /// use wire type String, meaning length-delimited, and battleSeed uses Variant.
    /// Read(BeginBoutResult) below uses the same numbers, so a change here must be mirrored there.
    /// </summary>
    private static void Write(global::App.Models.BeginBoutResult instance, global::ProtoBuf.ProtoWriter dest) {
      // The check compares exact runtime types, so only an instance whose type is BeginBoutResult
      // itself is written; any derived type throws before a byte is produced.
      if((object)instance.GetType() != (object)typeof(global::App.Models.BeginBoutResult)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BeginBoutResult), instance.GetType());
      {
        // Null sub-messages are omitted entirely rather than written empty; on reading, an absent
        // field therefore leaves the property as it was.
        global::App.Models.MatchPlayer value = instance.myself;
        if (value != null) {
          // For field 1 with wire type String the header byte is (1 << 3) | 2 = 0x0A, followed by
          // the length prefix that StartSubItem reserves.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          // StartSubItem opens a length-prefixed region and EndSubItem closes it with the token it
          // returned. The nested Write must run between them, and the pairs must nest like
          // brackets or the outer message length would be wrong.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // Overload resolution on the static MatchPlayer type picks the MatchPlayer writer; the
          // subtype check inside that writer governs what it accepts.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.MatchPlayer value = instance.opponent;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // opponent is written under field 2 exactly like myself under field 1, so a reader tells
          // the two players apart only by field number.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.BattleParty value = instance.party;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // The party is nested under field 3 here, while BeginBattleResult reads its party from
          // field 2 and BeginMatchResult uses field 4.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        // Each wave is written as its own repeated field 4 entry, not packed; a null list writes
        // nothing and an empty list also writes nothing, so the two are indistinguishable to a
        // reader.
        global::System.Collections.Generic.List<global::App.Models.Wave> list = instance.waves;
        if (list != null) {
          // Waves are written in list order, one header per element; the reader appends them in
          // the order it meets them, so list order survives a round trip.
          foreach (global::App.Models.Wave value in list) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
            Write(value, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
          }
        }
      }
      {
        // battleSeed is always written as an unsigned varint, even when zero; a full 64-bit seed
        // can take up to ten bytes.
        global::System.UInt64 number = instance.battleSeed;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        // A seed of 300 would be written as header 0x28, which is (5 << 3) | 0, followed by 0xAC
        // 0x02.
        global::ProtoBuf.ProtoWriter.WriteUInt64(number, dest);
      }
      {
        global::App.Models.Error value = instance.error;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // error is written last among the known fields, but readers accept fields in any order,
          // so its position carries no meaning.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      // Replays unknown fields kept from an earlier Read into this instance; an instance that was
      // never read from a stream has none to replay.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Mirrors Write(BeginBoutResult): the same six field numbers, with unknown ones kept as
    /// extension data. Sub-messages merge into existing values, and waves accumulate onto the
    /// current list.
    /// </summary>
    private static global::App.Models.BeginBoutResult Read(global::App.Models.BeginBoutResult instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) switch (field) {
        /* Auto-generated readers. */
        case 1: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.MatchPlayer oldvalue = instance.myself;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // The current myself object is passed down, so a repeated field 1 merges into the
            // player read from the first occurrence instead of discarding it.
            global::App.Models.MatchPlayer newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.MatchPlayer normalized = newvalue;
            if(normalized != null) instance.myself = normalized;
          }
          break;
        }
        case 2: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.MatchPlayer oldvalue = instance.opponent;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // Same merge rule for opponent under field 2.
            global::App.Models.MatchPlayer newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.MatchPlayer normalized = newvalue;
            if(normalized != null) instance.opponent = normalized;
          }
          break;
        }
        case 3: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.BattleParty oldvalue = instance.party;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // Same merge rule for party under field 3.
            global::App.Models.BattleParty newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.BattleParty normalized = newvalue;
            if(normalized != null) instance.party = normalized;
          }
          break;
        }
        case 4: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // Waves are appended to any existing list, so reading into a populated instance
            // accumulates rather than replaces. A list created here is never assigned back to
            // instance.waves in the shown code.
            List<global::App.Models.Wave> list = instance.waves;
            if (list == null) list = new List<global::App.Models.Wave>();
            // The loop consumes consecutive entries with the same field number in one pass;
            // entries of field 4 separated by other fields re-enter this case and append again.
            int __f = source.FieldNumber;
            do {
              global::App.Models.Wave newItem;
              {
                // oldItemValue is the same list object as list, so adding to it grows the list
                // that instance.waves already refers to whenever that field was non-null.
                List<global::App.Models.Wave> oldItemValue = list;
                global::ProtoBuf.SubItemToken __st = ProtoReader.StartSubItem(source);
                // Each item is read fresh from null, so items never merge with earlier list
                // entries.
                global::App.Models.Wave __newItemValue = Read((global::App.Models.Wave)null, source);
                // Must run for every wave even if the nested reader stopped early, so the outer
                // reader resumes right after the length-prefixed item.
                ProtoReader.EndSubItem(__st, source);
                newItem = __newItemValue;
                // Items are added in wire order; a stream with entries A and B under field 4
                // yields A at index 0 and B at index 1.
                oldItemValue.Add(newItem);
              }
            } while (source.TryReadFieldHeader(__f));
          }
          break;
        }
        case 5: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // battleSeed lives under field 5 in this type and field 4 in BeginBattleResult, so the
            // same value cannot be copied across by field number.
            global::System.UInt64 number = source.ReadUInt64();
            instance.battleSeed = number;
          }
          break;
        }
        case 6: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.Error oldvalue = instance.error;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // The existing error object, if any, is handed to the Error overload, and only a
            // non-null result replaces it.
            global::App.Models.Error newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.Error normalized = newvalue;
            if(normalized != null) instance.error = normalized;
          }
          break;
        }
        default: {
          if(instance == null) {
            global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          // Anything beyond fields 1 to 6 is kept for replay by Write(BeginBoutResult).
          source.AppendExtensionData(instance);
          break;
        }
      }
      if(instance == null) {
        {
          global::App.Models.BeginBoutResult nextcontent = new global::App.Models.BeginBoutResult();
          global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
          instance = nextcontent;
        }
      }
      // A zero-length message produces a new, empty BeginBoutResult rather than null.
      return instance;
    }

    /// <summary>
    /// Two fields only: slotNumber under 1 and force under 2, followed by any kept unknown fields.
    /// </summary>
    private static void Write(global::App.Models.BeginMatchParameter instance, global::ProtoBuf.ProtoWriter dest) {
      // Exact-type check, the same as in the other writers, so a derived parameter class cannot be
      // sent through this method.
      if((object)instance.GetType() != (object)typeof(global::App.Models.BeginMatchParameter)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BeginMatchParameter), instance.GetType());
      {
        // slotNumber is always written, but force below is written only when true, so a reader
        // that sees no field 2 must treat it as false.
        global::System.Int32 number = instance.slotNumber;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // A negative slotNumber is written as a ten-byte plain varint, matching the ReadInt32 in
        // the reader, which uses no zigzag hint.
        global::ProtoBuf.ProtoWriter.WriteInt32(number, dest);
      }
      {
        global::System.Boolean condition = instance.force;
        // The comparison with false is the skip-default rule: a false force produces no bytes at
        // all, while a true one produces header 0x10, which is (2 << 3) | 0, followed by the
        // varint 1.
        if (condition != (global::System.Boolean)false) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteBoolean(condition, dest);
        }
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads slotNumber from field 1 and force from field 2; anything else becomes extension data
    /// on the instance.
    /// </summary>
    private static global::App.Models.BeginMatchParameter Read(global::App.Models.BeginMatchParameter instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) switch (field) {
        /* Auto-generated readers. */
        case 1: {
          if(instance == null) {
            global::App.Models.BeginMatchParameter nextcontent = new global::App.Models.BeginMatchParameter();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::System.Int32 number = source.ReadInt32();
            // Overwrites slotNumber; a missing field 1 leaves it as the instance already held it.
            instance.slotNumber = number;
          }
          break;
        }
        case 2: {
          if(instance == null) {
            global::App.Models.BeginMatchParameter nextcontent = new global::App.Models.BeginMatchParameter();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // Reading field 2 overwrites force directly; an absent field leaves an existing true
            // value in place when merging.
            global::System.Boolean boolean = source.ReadBoolean();
            instance.force = boolean;
          }
          break;
        }
        default: {
          if(instance == null) {
            global::App.Models.BeginMatchParameter nextcontent = new global::App.Models.BeginMatchParameter();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          // Unknown fields are stored so that Write(BeginMatchParameter) can emit them again after
          // force.
          source.AppendExtensionData(instance);
          break;
        }
      }
      if(instance == null) {
        {
          global::App.Models.BeginMatchParameter nextcontent = new global::App.Models.BeginMatchParameter();
          global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
          instance = nextcontent;
        }
      }
      // An empty message yields a fresh BeginMatchParameter, so force and slotNumber keep the
      // type's default values.
      return instance;
    }

    /// <summary>
    /// Field layout is matchID 1, myself 2, opponent 3, party 4, waves 5, battleSeed 6, isSuccess 7
    /// and error 8. It overlaps BeginBoutResult but is shifted by one because matchID comes first,
    /// so the two types' bytes are not interchangeable.
    /// </summary>
    private static void Write(global::App.Models.BeginMatchResult instance, global::ProtoBuf.ProtoWriter dest) {
      if((object)instance.GetType() != (object)typeof(global::App.Models.BeginMatchResult)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BeginMatchResult), instance.GetType());
      {
        global::System.UInt32 number = instance.matchID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // matchID is written even when zero, as an unsigned varint; header byte (1 << 3) | 0 =
        // 0x08.
        global::ProtoBuf.ProtoWriter.WriteUInt32(number, dest);
      }
      {
        global::App.Models.MatchPlayer value = instance.myself;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // Resolves to the MatchPlayer writer, the same one BeginBoutResult uses for its players.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.MatchPlayer value = instance.opponent;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.BattleParty value = instance.party;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // party is nested under field 4 here; Read(BeginMatchResult) reads it from the same
          // number.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::System.Collections.Generic.List<global::App.Models.Wave> list = instance.waves;
        if (list != null) {
          foreach (global::App.Models.Wave value in list) {
            // Each wave gets its own header for field 5, header byte (5 << 3) | 2 = 0x2A, with no
            // packing, so the reader's loop on TryReadFieldHeader can consume them back to back.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
            Write(value, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
          }
        }
      }
      {
        global::System.UInt64 number = instance.battleSeed;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        // Always written, so a zero seed appears on the wire as header 0x30 followed by a single
        // 0x00 byte.
        global::ProtoBuf.ProtoWriter.WriteUInt64(number, dest);
      }
      {
        // isSuccess is written unconditionally, so false is explicit on the wire unlike force in
        // BeginMatchParameter.
        global::System.Boolean boolean = instance.isSuccess;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        // WriteBoolean emits the varint 1 or 0, so false costs two bytes here, header 0x38 and
        // 0x00.
        global::ProtoBuf.ProtoWriter.WriteBoolean(boolean, dest);
      }
      {
        global::App.Models.Error value = instance.error;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // error is nested under field 8 and omitted when null, like the other sub-messages.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      // Unknown fields kept from an earlier Read(BeginMatchResult) are replayed after field 8.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Mirrors Write(BeginMatchResult) field for field. Sub-messages merge into existing values,
    /// waves accumulate, and unknown fields are kept for replay.
    /// </summary>
    private static global::App.Models.BeginMatchResult Read(global::App.Models.BeginMatchResult instance, global::ProtoBuf.ProtoReader source) {
      int field;
      while ((field = source.ReadFieldHeader()) > 0) switch (field) {
        /* Auto-generated readers. */
        case 1: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::System.UInt32 number = source.ReadUInt32();
            // Overwrites matchID; the last occurrence in the stream wins.
            instance.matchID = number;
          }
          break;
        }
        case 2: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.MatchPlayer oldvalue = instance.myself;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // The existing myself object is handed down, so repeated field 2 entries merge into
            // one player.
            global::App.Models.MatchPlayer newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.MatchPlayer normalized = newvalue;
            if(normalized != null) instance.myself = normalized;
          }
          break;
        }
        case 3: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.MatchPlayer oldvalue = instance.opponent;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // Same merge rule for opponent under field 3.
            global::App.Models.MatchPlayer newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.MatchPlayer normalized = newvalue;
            if(normalized != null) instance.opponent = normalized;
          }
          break;
        }
        case 4: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.BattleParty oldvalue = instance.party;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // Same merge rule for party under field 4.
            global::App.Models.BattleParty newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.BattleParty normalized = newvalue;
            if(normalized != null) instance.party = normalized;
          }
          break;
        }
        case 5: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            // Same accumulation rule as in BeginBoutResult, but under field 5 here because matchID
            // takes field 1 and shifts the numbering.
            List<global::App.Models.Wave> list = instance.waves;
            if (list == null) list = new List<global::App.Models.Wave>();
            int __f = source.FieldNumber;
            do {
              global::App.Models.Wave newItem;
              {
                List<global::App.Models.Wave> oldItemValue = list;
                global::ProtoBuf.SubItemToken __st = ProtoReader.StartSubItem(source);
                // Each wave starts from null, so values from one wave never carry into the next.
                global::App.Models.Wave __newItemValue = Read((global::App.Models.Wave)null, source);
                ProtoReader.EndSubItem(__st, source);
                newItem = __newItemValue;
                // Appends to whatever list instance.waves held, so reading twice into the same
                // instance doubles the waves unless the list is cleared first.
                oldItemValue.Add(newItem);
              }
            } while (source.TryReadFieldHeader(__f));
          }
          break;
        }
        case 6: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::System.UInt64 number = source.ReadUInt64();
            // battleSeed under field 6 here; an unsigned varint read with no hint, matching
            // WriteUInt64 in the writer.
            instance.battleSeed = number;
          }
          break;
        }
        case 7: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::System.Boolean boolean = source.ReadBoolean();
            // The writer always emits field 7, so a stream from Write(BeginMatchResult) always
            // sets isSuccess, false included; a merge from a stream lacking field 7 keeps the old
            // value.
            instance.isSuccess = boolean;
          }
          break;
        }
        case 8: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          {
            global::App.Models.Error oldvalue = instance.error;
            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
            // The existing error object is passed down for merging; a null result leaves it
            // unchanged.
            global::App.Models.Error newvalue = Read(oldvalue, source);
            ProtoReader.EndSubItem(token, source);
            global::App.Models.Error normalized = newvalue;
            if(normalized != null) instance.error = normalized;
          }
          break;
        }
        default: {
          if(instance == null) {
            global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
            instance = nextcontent;
          }
          // Any field number outside 1 to 8 is kept on the instance for the writer to replay.
          source.AppendExtensionData(instance);
          break;
        }
      }
      if(instance == null) {
        {
          global::App.Models.BeginMatchResult nextcontent = new global::App.Models.BeginMatchResult();
          global::ProtoBuf.ProtoReader.NoteObject(nextcontent, source);
          instance = nextcontent;
        }
      }
      // Never null: an empty stream yields a new BeginMatchResult with default field values.
      return instance;
    }

    /// <summary>
    /// Each content kind has its own field, 2 through 7; only the non-null ones are written, so
    /// several can appear together and this writer does not enforce that exactly one is set.
    /// </summary>
    private static void Write(global::App.Models.BoughtContent instance, global::ProtoBuf.ProtoWriter dest) {
      // Exact-type check as in the other writers; a derived content class is rejected before any
      // field is written.
      if((object)instance.GetType() != (object)typeof(global::App.Models.BoughtContent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.BoughtContent), instance.GetType());
      {
        // isNewlyAcquired is always written as field 1, even when false.
        global::System.Boolean boolean = instance.isNewlyAcquired;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Written every time, so even false costs two bytes: header 0x08 and the varint 0.
        global::ProtoBuf.ProtoWriter.WriteBoolean(boolean, dest);
      }
      {
        global::App.Models.CurrencyMaster value = instance.currency;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // Resolves to the CurrencyMaster overload by static type; the nested bytes go inside the
          // length prefix of field 2.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.Equipment value = instance.havingEquipment;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // havingEquipment is nested under field 3 with the Equipment writer and is skipped
          // entirely when null.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.ListableHavingItem value = instance.havingItem;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // havingItem under field 4 is handled by the ListableHavingItem overload, with the same
          // null skip as the other contents.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.ListableUnit value = instance.havingUnit;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // havingUnit under field 5 goes through the ListableUnit overload.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.NewCharacter value = instance.newCharacter;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // newCharacter under field 6 goes through the NewCharacter overload; when it is null,
          // nothing for field 6 is written.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      {
        global::App.Models.NewEpisode value = instance.newEpisode;
        if (value != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
          // newEpisode under field 7 is the last content kind; a content with every kind null
          // produces only field 1 and any kept unknown fields.
          Write(value, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
      }
      // Kept unknown fields follow the known ones; field order does not matter to a protobuf
      // reader, so this placement is only a convention.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
  }
