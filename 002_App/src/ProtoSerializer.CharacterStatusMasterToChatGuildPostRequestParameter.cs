sealed public partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Serializes a CharacterStatusMaster by writing each non-null stat as a nested, length-delimited
  /// message under its own tag, 1 through 14, in ascending tag order, then any preserved unknown
  /// fields.
  /// </summary>
  private static void Write(global::App.Models.CharacterStatusMaster obj, global::ProtoBuf.ProtoWriter dest) {
    // Only the exact type is accepted: a derived instance is rejected because this writer emits
    // just the fields declared here, and any extra fields of a subclass would be silently dropped.
    if(obj.GetType() != typeof(global::App.Models.CharacterStatusMaster)) ThrowUnexpectedSubtype(typeof(global::App.Models.CharacterStatusMaster), obj.GetType());
    // The property is read once into a local so the null test and the nested write both see the
    // same reference.
    global::App.Models.StatusRateParameterMaster tmp_additionalAttackRate = obj.additionalAttackRate;
    // A null stat writes nothing at all, not even a header, so on reading the field is simply
    // absent and the target keeps its existing value.
    if(tmp_additionalAttackRate != null) {
      // The header packs tag and wire type as (tag << 3) | type; for tag 1 with the
      // length-delimited String type (2) that is 1*8+2 = 10, one byte 0x0A.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      // StartSubItem opens a length-prefixed region for the nested message; the token it returns
      // records where that region began.
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_additionalAttackRate, dest);
      // Recurses into the writer overload for StatusRateParameterMaster, which writes the nested
      // fields inside the open region.
      Write(tmp_additionalAttackRate, dest);
      // EndSubItem must be called with the same token, after the nested write, to close the region
      // and fix its length; skipping it or closing out of order corrupts everything that follows.
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusIntParameterMaster tmp_agility = obj.agility;
    if(tmp_agility != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_agility, dest);
      Write(tmp_agility, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusIntParameterMaster tmp_attack = obj.attack;
    if(tmp_attack != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_attack, dest);
      Write(tmp_attack, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    // Tag 4 follows the same pattern; the Rate and Int stat types are interleaved by tag, so each
    // block must call the overload that matches its declared type.
    global::App.Models.StatusRateParameterMaster tmp_avoidRate = obj.avoidRate;
    if(tmp_avoidRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_avoidRate, dest);
      Write(tmp_avoidRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusRateParameterMaster tmp_counterAttackRate = obj.counterAttackRate;
    if(tmp_counterAttackRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_counterAttackRate, dest);
      Write(tmp_counterAttackRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusRateParameterMaster tmp_criticalAttackDamageRate = obj.criticalAttackDamageRate;
    if(tmp_criticalAttackDamageRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_criticalAttackDamageRate, dest);
      Write(tmp_criticalAttackDamageRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusRateParameterMaster tmp_criticalRate = obj.criticalRate;
    if(tmp_criticalRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_criticalRate, dest);
      Write(tmp_criticalRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusRateParameterMaster tmp_debuffEffectiveRate = obj.debuffEffectiveRate;
    if(tmp_debuffEffectiveRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_debuffEffectiveRate, dest);
      Write(tmp_debuffEffectiveRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusRateParameterMaster tmp_debuffTolerant = obj.debuffTolerant;
    if(tmp_debuffTolerant != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_debuffTolerant, dest);
      Write(tmp_debuffTolerant, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusIntParameterMaster tmp_defence = obj.defence;
    if(tmp_defence != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_defence, dest);
      Write(tmp_defence, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusRateParameterMaster tmp_guardRate = obj.guardRate;
    if(tmp_guardRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_guardRate, dest);
      Write(tmp_guardRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::App.Models.StatusIntParameterMaster tmp_hate = obj.hate;
    if(tmp_hate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_hate, dest);
      Write(tmp_hate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    // Tag 13 gives the header 13*8+2 = 106, still a single byte because it is below 128; tags from
    // 16 upward need a two-byte header.
    global::App.Models.StatusIntParameterMaster tmp_hp = obj.hp;
    if(tmp_hp != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_hp, dest);
      Write(tmp_hp, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    // Tag 14 is the last one this writer knows, with header 14*8+2 = 114.
    global::App.Models.StatusRateParameterMaster tmp_unexpectedAttackRate = obj.unexpectedAttackRate;
    if(tmp_unexpectedAttackRate != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_unexpectedAttackRate, dest);
      Write(tmp_unexpectedAttackRate, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    // Writes back any fields captured as extension data when this object was read, so tags unknown
    // to this model survive a read-then-write round trip.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Deserializes a CharacterStatusMaster, merging into obj when one is passed in and creating a
  /// fresh instance otherwise; the result is never null.
  /// </summary>
  private static global::App.Models.CharacterStatusMaster Read(global::App.Models.CharacterStatusMaster obj, global::ProtoBuf.ProtoReader source) {
    int field;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item region, which ends
    // the loop; fields may arrive in any order and any number of times.
    while((field = source.ReadFieldHeader()) > 0) {
      switch(field) {
        case 1: {
          // The instance is created lazily on the first field and registered with the reader
          // through NoteObject before any property is assigned.
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          // The current value is fetched so the nested read can merge into it rather than
          // replacing it.
          global::App.Models.StatusRateParameterMaster tmp_additionalAttackRate = obj.additionalAttackRate;
          // Enters the length-prefixed region of the nested message; the reader will report
          // end-of-message at its boundary, not at the end of the whole stream.
          global::ProtoBuf.SubItemToken token_additionalAttackRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          // Recursive read for the nested type; a second occurrence of tag 1 in the stream merges
          // into the instance produced by the first one.
          global::App.Models.StatusRateParameterMaster val_additionalAttackRate = Read(tmp_additionalAttackRate, source);
          // The region must be closed before the next header is read; otherwise the outer loop
          // would keep reading inside the nested message's bytes.
          ProtoBuf.ProtoReader.EndSubItem(token_additionalAttackRate, source);
          // A null result leaves the existing value in place instead of clearing it.
          if(val_additionalAttackRate != null) obj.additionalAttackRate = val_additionalAttackRate;
          break;
        }
        case 2: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusIntParameterMaster tmp_agility = obj.agility;
          global::ProtoBuf.SubItemToken token_agility = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusIntParameterMaster val_agility = Read(tmp_agility, source);
          ProtoBuf.ProtoReader.EndSubItem(token_agility, source);
          // Same merge rule as tag 1: if agility already held an instance, its unspecified nested
          // fields keep their values.
          if(val_agility != null) obj.agility = val_agility;
          break;
        }
        case 3: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusIntParameterMaster tmp_attack = obj.attack;
          global::ProtoBuf.SubItemToken token_attack = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusIntParameterMaster val_attack = Read(tmp_attack, source);
          ProtoBuf.ProtoReader.EndSubItem(token_attack, source);
          if(val_attack != null) obj.attack = val_attack;
          break;
        }
        case 4: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_avoidRate = obj.avoidRate;
          global::ProtoBuf.SubItemToken token_avoidRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_avoidRate = Read(tmp_avoidRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_avoidRate, source);
          if(val_avoidRate != null) obj.avoidRate = val_avoidRate;
          break;
        }
        case 5: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_counterAttackRate = obj.counterAttackRate;
          global::ProtoBuf.SubItemToken token_counterAttackRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_counterAttackRate = Read(tmp_counterAttackRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_counterAttackRate, source);
          if(val_counterAttackRate != null) obj.counterAttackRate = val_counterAttackRate;
          break;
        }
        case 6: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_criticalAttackDamageRate = obj.criticalAttackDamageRate;
          global::ProtoBuf.SubItemToken token_criticalAttackDamageRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_criticalAttackDamageRate = Read(tmp_criticalAttackDamageRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_criticalAttackDamageRate, source);
          if(val_criticalAttackDamageRate != null) obj.criticalAttackDamageRate = val_criticalAttackDamageRate;
          break;
        }
        case 7: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_criticalRate = obj.criticalRate;
          global::ProtoBuf.SubItemToken token_criticalRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_criticalRate = Read(tmp_criticalRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_criticalRate, source);
          if(val_criticalRate != null) obj.criticalRate = val_criticalRate;
          break;
        }
        case 8: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_debuffEffectiveRate = obj.debuffEffectiveRate;
          global::ProtoBuf.SubItemToken token_debuffEffectiveRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_debuffEffectiveRate = Read(tmp_debuffEffectiveRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_debuffEffectiveRate, source);
          if(val_debuffEffectiveRate != null) obj.debuffEffectiveRate = val_debuffEffectiveRate;
          break;
        }
        case 9: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_debuffTolerant = obj.debuffTolerant;
          global::ProtoBuf.SubItemToken token_debuffTolerant = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_debuffTolerant = Read(tmp_debuffTolerant, source);
          ProtoBuf.ProtoReader.EndSubItem(token_debuffTolerant, source);
          // debuffTolerant is tag 9 and, like every Rate stat here, is read with the
          // StatusRateParameterMaster overload.
          if(val_debuffTolerant != null) obj.debuffTolerant = val_debuffTolerant;
          break;
        }
        case 10: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusIntParameterMaster tmp_defence = obj.defence;
          global::ProtoBuf.SubItemToken token_defence = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusIntParameterMaster val_defence = Read(tmp_defence, source);
          ProtoBuf.ProtoReader.EndSubItem(token_defence, source);
          if(val_defence != null) obj.defence = val_defence;
          break;
        }
        case 11: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_guardRate = obj.guardRate;
          global::ProtoBuf.SubItemToken token_guardRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_guardRate = Read(tmp_guardRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_guardRate, source);
          if(val_guardRate != null) obj.guardRate = val_guardRate;
          break;
        }
        case 12: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusIntParameterMaster tmp_hate = obj.hate;
          global::ProtoBuf.SubItemToken token_hate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusIntParameterMaster val_hate = Read(tmp_hate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_hate, source);
          if(val_hate != null) obj.hate = val_hate;
          break;
        }
        case 13: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusIntParameterMaster tmp_hp = obj.hp;
          global::ProtoBuf.SubItemToken token_hp = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusIntParameterMaster val_hp = Read(tmp_hp, source);
          ProtoBuf.ProtoReader.EndSubItem(token_hp, source);
          // hp, tag 13, uses the StatusIntParameterMaster overload, matching the type used for it
          // in the writer.
          if(val_hp != null) obj.hp = val_hp;
          break;
        }
        case 14: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          global::App.Models.StatusRateParameterMaster tmp_unexpectedAttackRate = obj.unexpectedAttackRate;
          global::ProtoBuf.SubItemToken token_unexpectedAttackRate = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.StatusRateParameterMaster val_unexpectedAttackRate = Read(tmp_unexpectedAttackRate, source);
          ProtoBuf.ProtoReader.EndSubItem(token_unexpectedAttackRate, source);
          if(val_unexpectedAttackRate != null) obj.unexpectedAttackRate = val_unexpectedAttackRate;
          break;
        }
        // Any tag other than 1 to 14 lands here, including tags from a newer schema.
        default: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
          // The unrecognised field is stored on obj as extension data instead of being skipped,
          // which is what lets the writer's AppendExtensionData reproduce it later.
          source.AppendExtensionData(obj);
          break;
        }
      }
    }
    // An empty message never enters the loop body, so this still yields an instance holding only
    // its default values instead of returning null.
    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterStatusMaster(), source);
    return obj;
  }
  /// <summary>
  /// Writes a CharacterVoicePattern: ID and priority are always emitted, strings only when
  /// non-null, and the two date fields only when non-zero.
  /// </summary>
  private static void Write(global::App.Models.CharacterVoicePattern obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::App.Models.CharacterVoicePattern)) ThrowUnexpectedSubtype(typeof(global::App.Models.CharacterVoicePattern), obj.GetType());
    uint tmp_ID = obj.ID;
    // ID is written even when it is 0, so the field is always present; header for tag 1 with
    // Variant (0) is 1*8+0 = 8.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    // A uint is written as a base-128 varint: 300 becomes 0xAC 0x02, the low seven bits 0x2C with
    // the continuation bit set, then 300 >> 7 = 2.
    ProtoBuf.ProtoWriter.WriteUInt32(tmp_ID, dest);
    string tmp_buttonText = obj.buttonText;
    // Only null is skipped here; an empty buttonText is still written as tag 2 with length 0.
    if(tmp_buttonText != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_buttonText, dest);
    }
    uint tmp_priority = obj.priority;
    // priority, like ID, is emitted unconditionally, including a value of 0.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteUInt32(tmp_priority, dest);
    string tmp_resourceSuffix = obj.resourceSuffix;
    if(tmp_resourceSuffix != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_resourceSuffix, dest);
    }
    string tmp_assetBundlePrefix = obj.assetBundlePrefix;
    if(tmp_assetBundlePrefix != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_assetBundlePrefix, dest);
    }
    uint tmp_startDate = obj.startDate;
    // A zero startDate is omitted, so a reader cannot tell 0 from absent and keeps whatever the
    // target already held.
    if(tmp_startDate != (uint)0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(tmp_startDate, dest);
    }
    uint tmp_endDate = obj.endDate;
    // endDate follows the same zero-skipping rule as startDate, under tag 7 (header 56).
    if(tmp_endDate != (uint)0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(tmp_endDate, dest);
    }
    // Re-emits unknown fields preserved from an earlier read of this instance.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Reads a CharacterVoicePattern field by field, creating the instance on the first field; scalar
  /// fields take the last value seen if a tag repeats.
  /// </summary>
  private static global::App.Models.CharacterVoicePattern Read(global::App.Models.CharacterVoicePattern obj, global::ProtoBuf.ProtoReader source) {
    int field;
    while((field = source.ReadFieldHeader()) > 0) {
      switch(field) {
        case 1: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          // Scalars are assigned unconditionally; a repeated tag 1 simply overwrites the earlier
          // ID.
          uint val_ID = source.ReadUInt32();
          obj.ID = val_ID;
          break;
        }
        case 2: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          string val_buttonText = source.ReadString();
          // A null string from the reader leaves the previous buttonText untouched.
          if(val_buttonText != null) obj.buttonText = val_buttonText;
          break;
        }
        case 3: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          uint val_priority = source.ReadUInt32();
          obj.priority = val_priority;
          break;
        }
        case 4: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          string val_resourceSuffix = source.ReadString();
          if(val_resourceSuffix != null) obj.resourceSuffix = val_resourceSuffix;
          break;
        }
        case 5: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          string val_assetBundlePrefix = source.ReadString();
          if(val_assetBundlePrefix != null) obj.assetBundlePrefix = val_assetBundlePrefix;
          break;
        }
        case 6: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          uint val_startDate = source.ReadUInt32();
          // startDate is only present on the wire when it was non-zero at write time, so this case
          // runs only for non-zero values written by the matching writer.
          obj.startDate = val_startDate;
          break;
        }
        case 7: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          uint val_endDate = source.ReadUInt32();
          obj.endDate = val_endDate;
          break;
        }
        default: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
          // Unknown tags are kept as extension data on the object.
          source.AppendExtensionData(obj);
          break;
        }
      }
    }
    // Guarantees a non-null result for an empty message.
    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.CharacterVoicePattern(), source);
    return obj;
  }
  /// <summary>
  /// Writes a ChatGuildGetRequestParameter, whose single field offsetID is emitted only when
  /// non-zero; an instance with offsetID 0 serializes to no fields at all, apart from any extension
  /// data.
  /// </summary>
  private static void Write(global::App.Models.ChatGuildGetRequestParameter obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::App.Models.ChatGuildGetRequestParameter)) ThrowUnexpectedSubtype(typeof(global::App.Models.ChatGuildGetRequestParameter), obj.GetType());
    int tmp_offsetID = obj.offsetID;
    // A zero offset produces no bytes, so the message can be empty on the wire.
    if(tmp_offsetID != (int)0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      // Negative values are legal here; a negative Int32 varint is encoded sign-extended to 64
      // bits, which takes 10 bytes.
      ProtoBuf.ProtoWriter.WriteInt32(tmp_offsetID, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Reads the request parameter; an empty payload produces an instance whose offsetID is left at
  /// the new instance's default.
  /// </summary>
  private static global::App.Models.ChatGuildGetRequestParameter Read(global::App.Models.ChatGuildGetRequestParameter obj, global::ProtoBuf.ProtoReader source) {
    int field;
    while((field = source.ReadFieldHeader()) > 0) {
      switch(field) {
        case 1: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildGetRequestParameter(), source);
          // Last occurrence of tag 1 wins.
          int val_offsetID = source.ReadInt32();
          obj.offsetID = val_offsetID;
          break;
        }
        default: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildGetRequestParameter(), source);
          // Unknown tags are kept so a round trip re-emits them.
          source.AppendExtensionData(obj);
          break;
        }
      }
    }
    // Covers the empty-message case produced when offsetID was 0.
    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildGetRequestParameter(), source);
    return obj;
  }
  /// <summary>
  /// Writes a ChatGuildMessage: id, game_user_id and created_datetime always appear, strings are
  /// skipped when null, message is also skipped when empty, and stamp is skipped when 0.
  /// </summary>
  private static void Write(global::App.Models.ChatGuildMessage obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::App.Models.ChatGuildMessage)) ThrowUnexpectedSubtype(typeof(global::App.Models.ChatGuildMessage), obj.GetType());
    int tmp_id = obj.id;
    // id is written even when 0, so a reader always sees tag 1.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    // Int32 as a plain varint: 150 encodes as 0x96 0x01, while -1 would take 10 bytes.
    ProtoBuf.ProtoWriter.WriteInt32(tmp_id, dest);
    int tmp_game_user_id = obj.game_user_id;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    // game_user_id, tag 2 (header 16), is also unconditional.
    ProtoBuf.ProtoWriter.WriteInt32(tmp_game_user_id, dest);
    string tmp_name = obj.name;
    if(tmp_name != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_name, dest);
    }
    string tmp_icon_id = obj.icon_id;
    if(tmp_icon_id != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_icon_id, dest);
    }
    string tmp_message = obj.message;
    // Unlike name or icon_id, an empty message is skipped as well as a null one, so the reader
    // never sees tag 5 and leaves message at the value the instance already holds.
    if(tmp_message != null && tmp_message != (string)"") {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_message, dest);
    }
    int tmp_stamp = obj.stamp;
    // A zero stamp is omitted; on reading, stamp then keeps its existing value.
    if(tmp_stamp != (int)0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(tmp_stamp, dest);
    }
    uint tmp_created_datetime = obj.created_datetime;
    // created_datetime is written as an unsigned varint even when 0.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteUInt32(tmp_created_datetime, dest);
    string tmp_user_icon = obj.user_icon;
    if(tmp_user_icon != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
      // user_icon is tag 8, header 66, written only when non-null.
      ProtoBuf.ProtoWriter.WriteString(tmp_user_icon, dest);
    }
    // Appends preserved unknown fields last, after every known tag.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Reads a ChatGuildMessage, creating it lazily on the first field; strings are only assigned
  /// when the reader returns non-null.
  /// </summary>
  private static global::App.Models.ChatGuildMessage Read(global::App.Models.ChatGuildMessage obj, global::ProtoBuf.ProtoReader source) {
    int field;
    while((field = source.ReadFieldHeader()) > 0) {
      switch(field) {
        case 1: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          int val_id = source.ReadInt32();
          obj.id = val_id;
          break;
        }
        case 2: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          int val_game_user_id = source.ReadInt32();
          obj.game_user_id = val_game_user_id;
          break;
        }
        case 3: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          string val_name = source.ReadString();
          if(val_name != null) obj.name = val_name;
          break;
        }
        case 4: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          string val_icon_id = source.ReadString();
          if(val_icon_id != null) obj.icon_id = val_icon_id;
          break;
        }
        case 5: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          string val_message = source.ReadString();
          // A null message from the reader leaves any existing text in place.
          if(val_message != null) obj.message = val_message;
          break;
        }
        case 6: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          int val_stamp = source.ReadInt32();
          obj.stamp = val_stamp;
          break;
        }
        case 7: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          uint val_created_datetime = source.ReadUInt32();
          // Tag 7 is read as UInt32 to match the writer's unsigned encoding; reading it with a
          // signed call would misinterpret values at or above 2^31.
          obj.created_datetime = val_created_datetime;
          break;
        }
        case 8: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          string val_user_icon = source.ReadString();
          if(val_user_icon != null) obj.user_icon = val_user_icon;
          break;
        }
        default: {
          if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
          // Unknown fields are captured instead of dropped.
          source.AppendExtensionData(obj);
          break;
        }
      }
    }
    // An empty message still returns a new ChatGuildMessage with default values.
    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::App.Models.ChatGuildMessage(), source);
    return obj;
  }
  /// <summary>
  /// Writes a ChatGuildPostRequestParameter: message when non-null, stamp and guild_id always, and
  /// textID only when non-null and non-empty.
  /// </summary>
  private static void Write(global::App.Models.ChatGuildPostRequestParameter obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::App.Models.ChatGuildPostRequestParameter)) ThrowUnexpectedSubtype(typeof(global::App.Models.ChatGuildPostRequestParameter), obj.GetType());
    string tmp_message = obj.message;
    // Only null is skipped here, so an empty message is still sent as tag 1 with length 0; this
    // differs from ChatGuildMessage, which drops empty text.
    if(tmp_message != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_message, dest);
    }
    int tmp_stamp = obj.stamp;
    // stamp is emitted unconditionally, including 0, under tag 2 (header 16).
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(tmp_stamp, dest);
    int tmp_guild_id = obj.guild_id;
    // guild_id is always emitted under tag 3 (header 24).
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(tmp_guild_id, dest);
    string tmp_textID = obj.textID;
    // An empty textID is treated like null and omitted, so a receiver reading this stream cannot
    // distinguish the two.
    if(tmp_textID != null && tmp_textID != (string)"") {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp_textID, dest);
    }
    // Any extension data held by the object is written after tag 4.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
}
