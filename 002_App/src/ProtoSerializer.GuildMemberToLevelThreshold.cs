public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Fills a GuildMember from the current message and returns it. Callers pass an existing object
  /// to merge into, or null to have one built. ReadFieldHeader yields the next field number and
  /// returns 0 once the message or the enclosing sub-item ends, which stops the loop. Every branch
  /// creates the object when it first needs it, so the method never returns null, even for an empty
  /// message.
  /// </summary>
  private static global::App.Models.GuildMember Read(global::App.Models.GuildMember instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          // Lazy creation is repeated in every case because whichever field arrives first must
          // create the object. NoteObject registers the new object with the reader before any of
          // its fields are filled.
          if (instance == null) {
            global::App.Models.GuildMember val = new global::App.Models.GuildMember();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          // Field 1 is a varint decoded as an unsigned 32-bit value. If field 1 appears more than
          // once, each read simply overwrites ID, so the last value in the stream wins.
          uint iD = source.ReadUInt32();
          instance.ID = iD;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.GuildMember val2 = new global::App.Models.GuildMember();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          // Passing the current gameUser lets the GameUser overload of Read merge into an existing
          // object instead of replacing it. StartSubItem and EndSubItem bound the length-prefixed
          // nested message, so the inner loop stops at its end and this loop resumes right after
          // it.
          global::App.Models.GameUser gameUser = instance.gameUser;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.GameUser val3 = Read(gameUser, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.GameUser val4 = val3;
          // Assigning only a non-null result means an existing gameUser is never cleared by this
          // branch.
          if (val4 != null) {
            instance.gameUser = val4;
          }
          continue;
        case 3:
          if (instance == null) {
            global::App.Models.GuildMember val5 = new global::App.Models.GuildMember();
            global::ProtoBuf.ProtoReader.NoteObject(val5, source);
            instance = val5;
          }
          // Field 3 follows the same merge pattern as field 2, using the Post overload of Read
          // inside its own sub-item bounds.
          global::App.Models.Post post = instance.post;
          token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.Post val6 = Read(post, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.Post val7 = val6;
          if (val7 != null) {
            instance.post = val7;
          }
          continue;
      }
      // Reached only for field numbers that have no case. AppendExtensionData keeps the unread
      // field in the instance's extension data, and the matching writer call can emit it again
      // later. The cast means the model type must implement IExtensible.
      if (instance == null) {
        global::App.Models.GuildMember val8 = new global::App.Models.GuildMember();
        global::ProtoBuf.ProtoReader.NoteObject(val8, source);
        instance = val8;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    // Covers a message with no fields at all, such as a zero-length sub-item. The loop body never
    // runs, and an empty GuildMember is still created and returned.
    if (instance == null) {
      global::App.Models.GuildMember val9 = new global::App.Models.GuildMember();
      global::ProtoBuf.ProtoReader.NoteObject(val9, source);
      instance = val9;
    }
    return instance;
  }
  /// <summary>
  /// Writes a HavingLoginBonus as fields 1 to 6 in ascending order, then any stored extension data.
  /// Scalar fields are always emitted, even at default values such as 0 or false. Null references
  /// are skipped entirely, so the reader sees no header for them.
  /// </summary>
  private static void Write(global::App.Models.HavingLoginBonus instance, global::ProtoBuf.ProtoWriter dest) {
    // Requires an exact type match. ThrowUnexpectedSubtype rejects any derived type, because only
    // the fields listed in this method would be written for it.
    if (instance.GetType() != typeof(global::App.Models.HavingLoginBonus)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.HavingLoginBonus), ((object)instance).GetType());
    }
    uint dayCount = instance.dayCount;
    // The header for field 1 with the Variant wire type is (1 << 3) | 0 = 0x08. A dayCount of 7
    // then follows as the single byte 0x07, while values of 128 or more take two or more bytes.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(dayCount, dest);
    bool isMaxDay = instance.isMaxDay;
    // Booleans go out as a varint 0 or 1 under header (2 << 3) | 0 = 0x10, so an isMaxDay of true
    // produces the bytes 0x10 0x01.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isMaxDay, dest);
    bool existsNextLoginBonus = instance.existsNextLoginBonus;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(existsNextLoginBonus, dest);
    global::App.Models.LoginBonus loginBonus = instance.loginBonus;
    global::ProtoBuf.SubItemToken token;
    if (loginBonus != null) {
      // Nested messages use the length-delimited String wire type, giving header (4 << 3) | 2 =
      // 0x22. StartSubItem and EndSubItem wrap the inner Write so the nested bytes receive their
      // length prefix. Each token must be ended in the reverse order it was started.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
      token = global::ProtoBuf.ProtoWriter.StartSubItem(loginBonus, dest);
      Write(loginBonus, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    System.Collections.Generic.List<global::App.Models.HavingLoginBonusReward> havingLoginBonusRewards = instance.havingLoginBonusRewards;
    if (havingLoginBonusRewards != null) {
      System.Collections.Generic.List<global::App.Models.HavingLoginBonusReward> obj = havingLoginBonusRewards;
      // Each list element is written as its own field-5 entry with header 0x2A, not as one packed
      // block. A list of three rewards therefore yields three headers, each followed by a length
      // and a body. An empty or null list writes nothing, so the reader never enters its field-5
      // case.
      foreach (global::App.Models.HavingLoginBonusReward item in obj) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
        token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
        Write(item, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    global::App.Models.HavingLoginBonusReward thisHavingLoginBonusReward = instance.thisHavingLoginBonusReward;
    if (thisHavingLoginBonusReward != null) {
      // Field 6 carries a single reward with header (6 << 3) | 2 = 0x32. It uses the same reward
      // writer as the list elements.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
      token = global::ProtoBuf.ProtoWriter.StartSubItem(thisHavingLoginBonusReward, dest);
      Write(thisHavingLoginBonusReward, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    // Re-emits any unknown fields that Read stored, so data for fields this code does not model
    // survives a read-then-write round trip.
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads fields 1 to 6 of a HavingLoginBonus with the same loop shape as the other Read
  /// overloads. Scalar fields overwrite, the nested messages at fields 4 and 6 merge into existing
  /// children, and field 5 collects repeated rewards. Fields may arrive in any order.
  /// </summary>
  private static global::App.Models.HavingLoginBonus Read(global::App.Models.HavingLoginBonus instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.HavingLoginBonus val = new global::App.Models.HavingLoginBonus();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          // Field 1 mirrors the writer's WriteUInt32, so a dayCount written as 300 (bytes 0xAC
          // 0x02) decodes back to 300.
          uint dayCount = source.ReadUInt32();
          instance.dayCount = dayCount;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.HavingLoginBonus val2 = new global::App.Models.HavingLoginBonus();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          bool isMaxDay = source.ReadBoolean();
          instance.isMaxDay = isMaxDay;
          continue;
        case 3:
          if (instance == null) {
            global::App.Models.HavingLoginBonus val3 = new global::App.Models.HavingLoginBonus();
            global::ProtoBuf.ProtoReader.NoteObject(val3, source);
            instance = val3;
          }
          bool existsNextLoginBonus = source.ReadBoolean();
          instance.existsNextLoginBonus = existsNextLoginBonus;
          continue;
        case 4:
          if (instance == null) {
            global::App.Models.HavingLoginBonus val4 = new global::App.Models.HavingLoginBonus();
            global::ProtoBuf.ProtoReader.NoteObject(val4, source);
            instance = val4;
          }
          // The current loginBonus is handed to the LoginBonus overload of Read so that fields
          // from repeated field-4 entries accumulate in one object.
          global::App.Models.LoginBonus loginBonus = instance.loginBonus;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.LoginBonus val5 = Read(loginBonus, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.LoginBonus val6 = val5;
          if (val6 != null) {
            instance.loginBonus = val6;
          }
          continue;
        case 5: {
          if (instance == null) {
            global::App.Models.HavingLoginBonus val7 = new global::App.Models.HavingLoginBonus();
            global::ProtoBuf.ProtoReader.NoteObject(val7, source);
            instance = val7;
          }
          // The list is taken from the instance. When it is null, a new list is created here to
          // receive this run of elements.
          System.Collections.Generic.List<global::App.Models.HavingLoginBonusReward> havingLoginBonusRewards2 = instance.havingLoginBonusRewards;
          if (havingLoginBonusRewards2 == null) {
            havingLoginBonusRewards2 = new System.Collections.Generic.List<global::App.Models.HavingLoginBonusReward>();
          }
          // Remembers the field number so the do/while keeps reading while the next header repeats
          // it. For entries 5, 5, 5, 6 the loop adds three rewards. TryReadFieldHeader then
          // declines field 6 without consuming it, and the outer loop handles that field.
          int fieldNumber = source.FieldNumber;
          do {
            System.Collections.Generic.List<global::App.Models.HavingLoginBonusReward> list = havingLoginBonusRewards2;
            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
            // Each element starts from null, so every entry becomes a new HavingLoginBonusReward
            // rather than merging into a previous one.
            global::App.Models.HavingLoginBonusReward item = Read((global::App.Models.HavingLoginBonusReward)null, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(fieldNumber));
          continue;
        }
        case 6:
          if (instance == null) {
            global::App.Models.HavingLoginBonus val8 = new global::App.Models.HavingLoginBonus();
            global::ProtoBuf.ProtoReader.NoteObject(val8, source);
            instance = val8;
          }
          // Field 6 holds a single reward, unlike field 5. A repeated field 6 merges into the
          // existing thisHavingLoginBonusReward instead of adding another.
          global::App.Models.HavingLoginBonusReward thisHavingLoginBonusReward = instance.thisHavingLoginBonusReward;
          token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.HavingLoginBonusReward val9 = Read(thisHavingLoginBonusReward, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.HavingLoginBonusReward val10 = val9;
          if (val10 != null) {
            instance.thisHavingLoginBonusReward = val10;
          }
          continue;
      }
      // Unknown fields are kept as extension data, as in the other Read overloads, so the writer
      // can reproduce them.
      if (instance == null) {
        global::App.Models.HavingLoginBonus val11 = new global::App.Models.HavingLoginBonus();
        global::ProtoBuf.ProtoReader.NoteObject(val11, source);
        instance = val11;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    // Returns an empty HavingLoginBonus when the message carried no fields, so callers never get
    // null from this overload.
    if (instance == null) {
      global::App.Models.HavingLoginBonus val12 = new global::App.Models.HavingLoginBonus();
      global::ProtoBuf.ProtoReader.NoteObject(val12, source);
      instance = val12;
    }
    return instance;
  }
  /// <summary>
  /// Writes isExist as field 1 and, only when it is present, the nested HavingLoginBonus as field
  /// 2. Field 2 reuses the HavingLoginBonus writer, so the whole bonus tree, including its rewards,
  /// is written depth first inside one length-prefixed block.
  /// </summary>
  private static void Write(global::App.Models.HavingLoginBonusResult instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.HavingLoginBonusResult)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.HavingLoginBonusResult), ((object)instance).GetType());
    }
    bool isExist = instance.isExist;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isExist, dest);
    global::App.Models.HavingLoginBonus havingLoginBonus = instance.havingLoginBonus;
    if (havingLoginBonus != null) {
      // The header for field 2 as a sub-message is (2 << 3) | 2 = 0x12. Its length is known only
      // after the nested writer finishes, which is why the nested Write runs between StartSubItem
      // and EndSubItem.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(havingLoginBonus, dest);
      Write(havingLoginBonus, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Mirrors the writer: field 1 sets isExist, and field 2 is read through the HavingLoginBonus
  /// overload, which itself reads into loginBonus and the rewards.
  /// </summary>
  private static global::App.Models.HavingLoginBonusResult Read(global::App.Models.HavingLoginBonusResult instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.HavingLoginBonusResult val = new global::App.Models.HavingLoginBonusResult();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          bool isExist = source.ReadBoolean();
          instance.isExist = isExist;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.HavingLoginBonusResult val2 = new global::App.Models.HavingLoginBonusResult();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          // The HavingLoginBonus overload of Read always returns an object, so after any field-2
          // entry havingLoginBonus is non-null.
          global::App.Models.HavingLoginBonus havingLoginBonus = instance.havingLoginBonus;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.HavingLoginBonus val3 = Read(havingLoginBonus, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.HavingLoginBonus val4 = val3;
          if (val4 != null) {
            instance.havingLoginBonus = val4;
          }
          continue;
      }
      if (instance == null) {
        global::App.Models.HavingLoginBonusResult val5 = new global::App.Models.HavingLoginBonusResult();
        global::ProtoBuf.ProtoReader.NoteObject(val5, source);
        instance = val5;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.HavingLoginBonusResult val6 = new global::App.Models.HavingLoginBonusResult();
      global::ProtoBuf.ProtoReader.NoteObject(val6, source);
      instance = val6;
    }
    return instance;
  }
  /// <summary>
  /// Writes the two varint fields of a reward, followed by any extension data. With a loginBonusID
  /// of 3 and a dayCount of 2, the body is 08 03 10 02, four bytes. The parent frames this body
  /// with its own header and a length of 4.
  /// </summary>
  private static void Write(global::App.Models.HavingLoginBonusReward instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.HavingLoginBonusReward)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.HavingLoginBonusReward), ((object)instance).GetType());
    }
    uint loginBonusID = instance.loginBonusID;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(loginBonusID, dest);
    uint dayCount = instance.dayCount;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(dayCount, dest);
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads loginBonusID and dayCount. A zero-length field-5 entry still produces a reward, with
  /// both values left as the constructor sets them.
  /// </summary>
  private static global::App.Models.HavingLoginBonusReward Read(global::App.Models.HavingLoginBonusReward instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.HavingLoginBonusReward val = new global::App.Models.HavingLoginBonusReward();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          uint loginBonusID = source.ReadUInt32();
          instance.loginBonusID = loginBonusID;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.HavingLoginBonusReward val2 = new global::App.Models.HavingLoginBonusReward();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          uint dayCount = source.ReadUInt32();
          instance.dayCount = dayCount;
          continue;
      }
      if (instance == null) {
        global::App.Models.HavingLoginBonusReward val3 = new global::App.Models.HavingLoginBonusReward();
        global::ProtoBuf.ProtoReader.NoteObject(val3, source);
        instance = val3;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.HavingLoginBonusReward val4 = new global::App.Models.HavingLoginBonusReward();
      global::ProtoBuf.ProtoReader.NoteObject(val4, source);
      instance = val4;
    }
    return instance;
  }
  /// <summary>
  /// Has the same shape as the login bonus result. isExist is always written, the MypageScenario
  /// sub-message is written only when non-null, and extension data follows.
  /// </summary>
  private static void Write(global::App.Models.HavingMypageScenarioResult instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.HavingMypageScenarioResult)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.HavingMypageScenarioResult), ((object)instance).GetType());
    }
    bool isExist = instance.isExist;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isExist, dest);
    // When mypageScenario is null, only field 1 and the extension data are written, so a reader
    // sees isExist with no scenario.
    global::App.Models.MypageScenario mypageScenario = instance.mypageScenario;
    if (mypageScenario != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mypageScenario, dest);
      Write(mypageScenario, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads isExist and merges field 2 into any existing mypageScenario through the MypageScenario
  /// overload of Read. Unknown fields go to extension data.
  /// </summary>
  private static global::App.Models.HavingMypageScenarioResult Read(global::App.Models.HavingMypageScenarioResult instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.HavingMypageScenarioResult val = new global::App.Models.HavingMypageScenarioResult();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          bool isExist = source.ReadBoolean();
          instance.isExist = isExist;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.HavingMypageScenarioResult val2 = new global::App.Models.HavingMypageScenarioResult();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          global::App.Models.MypageScenario mypageScenario = instance.mypageScenario;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.MypageScenario val3 = Read(mypageScenario, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.MypageScenario val4 = val3;
          // Only a non-null result replaces mypageScenario. Otherwise the value already on the
          // instance stays.
          if (val4 != null) {
            instance.mypageScenario = val4;
          }
          continue;
      }
      if (instance == null) {
        global::App.Models.HavingMypageScenarioResult val5 = new global::App.Models.HavingMypageScenarioResult();
        global::ProtoBuf.ProtoReader.NoteObject(val5, source);
        instance = val5;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.HavingMypageScenarioResult val6 = new global::App.Models.HavingMypageScenarioResult();
      global::ProtoBuf.ProtoReader.NoteObject(val6, source);
      instance = val6;
    }
    return instance;
  }
  /// <summary>
  /// The nested icon comes first here, as field 1 with header 0x0A, followed by the isNew and
  /// isAvatar flags as fields 2 and 3. A null icon omits field 1, but both flags are still written.
  /// </summary>
  private static void Write(global::App.Models.HavingSpecialUserIcon instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.HavingSpecialUserIcon)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.HavingSpecialUserIcon), ((object)instance).GetType());
    }
    global::App.Models.SpecialUserIcon specialUserIcon = instance.specialUserIcon;
    if (specialUserIcon != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(specialUserIcon, dest);
      Write(specialUserIcon, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    bool isNew = instance.isNew;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isNew, dest);
    bool isAvatar = instance.isAvatar;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isAvatar, dest);
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Fields can arrive in any order. Each case creates the instance if it is still null, so a
  /// stream that starts with field 3 produces the same object as one that starts with field 1.
  /// </summary>
  private static global::App.Models.HavingSpecialUserIcon Read(global::App.Models.HavingSpecialUserIcon instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.HavingSpecialUserIcon val = new global::App.Models.HavingSpecialUserIcon();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          // The SpecialUserIcon overload of Read receives the current icon, so a second field-1
          // entry merges into it rather than starting over.
          global::App.Models.SpecialUserIcon specialUserIcon = instance.specialUserIcon;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          global::App.Models.SpecialUserIcon val2 = Read(specialUserIcon, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.SpecialUserIcon val3 = val2;
          if (val3 != null) {
            instance.specialUserIcon = val3;
          }
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.HavingSpecialUserIcon val4 = new global::App.Models.HavingSpecialUserIcon();
            global::ProtoBuf.ProtoReader.NoteObject(val4, source);
            instance = val4;
          }
          bool isNew = source.ReadBoolean();
          instance.isNew = isNew;
          continue;
        case 3:
          if (instance == null) {
            global::App.Models.HavingSpecialUserIcon val5 = new global::App.Models.HavingSpecialUserIcon();
            global::ProtoBuf.ProtoReader.NoteObject(val5, source);
            instance = val5;
          }
          bool isAvatar = source.ReadBoolean();
          instance.isAvatar = isAvatar;
          continue;
      }
      if (instance == null) {
        global::App.Models.HavingSpecialUserIcon val6 = new global::App.Models.HavingSpecialUserIcon();
        global::ProtoBuf.ProtoReader.NoteObject(val6, source);
        instance = val6;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.HavingSpecialUserIcon val7 = new global::App.Models.HavingSpecialUserIcon();
      global::ProtoBuf.ProtoReader.NoteObject(val7, source);
      instance = val7;
    }
    return instance;
  }
  /// <summary>
  /// Uses the same field layout as HavingSpecialUserIcon, but with a UserIcon at field 1. The outer
  /// bytes of the two types differ only in the nested message's contents.
  /// </summary>
  private static void Write(global::App.Models.HavingUserIcon instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.HavingUserIcon)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.HavingUserIcon), ((object)instance).GetType());
    }
    global::App.Models.UserIcon userIcon = instance.userIcon;
    if (userIcon != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(userIcon, dest);
      Write(userIcon, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    bool isNew = instance.isNew;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isNew, dest);
    bool isAvatar = instance.isAvatar;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(isAvatar, dest);
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads userIcon, isNew and isAvatar using the same loop, lazy creation and extension-data
  /// handling as the HavingSpecialUserIcon reader.
  /// </summary>
  private static global::App.Models.HavingUserIcon Read(global::App.Models.HavingUserIcon instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.HavingUserIcon val = new global::App.Models.HavingUserIcon();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          global::App.Models.UserIcon userIcon = instance.userIcon;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
          // A second field-1 entry merges into the userIcon already read, through the UserIcon
          // overload of Read.
          global::App.Models.UserIcon val2 = Read(userIcon, source);
          global::ProtoBuf.ProtoReader.EndSubItem(token, source);
          global::App.Models.UserIcon val3 = val2;
          if (val3 != null) {
            instance.userIcon = val3;
          }
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.HavingUserIcon val4 = new global::App.Models.HavingUserIcon();
            global::ProtoBuf.ProtoReader.NoteObject(val4, source);
            instance = val4;
          }
          bool isNew = source.ReadBoolean();
          instance.isNew = isNew;
          continue;
        case 3:
          if (instance == null) {
            global::App.Models.HavingUserIcon val5 = new global::App.Models.HavingUserIcon();
            global::ProtoBuf.ProtoReader.NoteObject(val5, source);
            instance = val5;
          }
          bool isAvatar = source.ReadBoolean();
          instance.isAvatar = isAvatar;
          continue;
      }
      if (instance == null) {
        global::App.Models.HavingUserIcon val6 = new global::App.Models.HavingUserIcon();
        global::ProtoBuf.ProtoReader.NoteObject(val6, source);
        instance = val6;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.HavingUserIcon val7 = new global::App.Models.HavingUserIcon();
      global::ProtoBuf.ProtoReader.NoteObject(val7, source);
      instance = val7;
    }
    return instance;
  }
  /// <summary>
  /// Writes four signed 32-bit varints. WriteInt32 sign-extends negative values, so -1 takes ten
  /// bytes on the wire, while a currentLevel of 5 takes two bytes in total (header 0x08, value
  /// 0x05). nextLevelExperiencePoint goes out under header 0x20.
  /// </summary>
  private static void Write(global::App.Models.Level instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.Level)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.Level), ((object)instance).GetType());
    }
    int currentLevel = instance.currentLevel;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(currentLevel, dest);
    int currentLevelExperiencePoint = instance.currentLevelExperiencePoint;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(currentLevelExperiencePoint, dest);
    int maxLevel = instance.maxLevel;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(maxLevel, dest);
    int nextLevelExperiencePoint = instance.nextLevelExperiencePoint;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(nextLevelExperiencePoint, dest);
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads the four int fields with ReadInt32, the counterpart of WriteInt32, so a ten-byte
  /// negative value written above comes back as the same negative int.
  /// </summary>
  private static global::App.Models.Level Read(global::App.Models.Level instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.Level val = new global::App.Models.Level();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          int currentLevel = source.ReadInt32();
          instance.currentLevel = currentLevel;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.Level val2 = new global::App.Models.Level();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          // Each field is assigned independently. A message carrying only field 2 changes
          // currentLevelExperiencePoint and leaves the other three as they were on the instance
          // passed in.
          int currentLevelExperiencePoint = source.ReadInt32();
          instance.currentLevelExperiencePoint = currentLevelExperiencePoint;
          continue;
        case 3:
          if (instance == null) {
            global::App.Models.Level val3 = new global::App.Models.Level();
            global::ProtoBuf.ProtoReader.NoteObject(val3, source);
            instance = val3;
          }
          int maxLevel = source.ReadInt32();
          instance.maxLevel = maxLevel;
          continue;
        case 4:
          if (instance == null) {
            global::App.Models.Level val4 = new global::App.Models.Level();
            global::ProtoBuf.ProtoReader.NoteObject(val4, source);
            instance = val4;
          }
          int nextLevelExperiencePoint = source.ReadInt32();
          instance.nextLevelExperiencePoint = nextLevelExperiencePoint;
          continue;
      }
      if (instance == null) {
        global::App.Models.Level val5 = new global::App.Models.Level();
        global::ProtoBuf.ProtoReader.NoteObject(val5, source);
        instance = val5;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.Level val6 = new global::App.Models.Level();
      global::ProtoBuf.ProtoReader.NoteObject(val6, source);
      instance = val6;
    }
    return instance;
  }
  /// <summary>
  /// Writes level and experience as unsigned varints under fields 1 and 2. A level of 10 and an
  /// experience of 1500 give 08 0A 10 DC 0B, since 1500 needs two varint bytes (0xDC carries the
  /// low seven bits 92 with the continuation bit set, then 0x0B carries 11).
  /// </summary>
  private static void Write(global::App.Models.LevelTable instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.LevelTable)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.LevelTable), ((object)instance).GetType());
    }
    global::App.Models.LevelTable levelTable = instance;
    uint level = levelTable.level;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(level, dest);
    uint experience = levelTable.experience;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(experience, dest);
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads level and experience. Any other field number is kept as extension data, and an empty
  /// message still returns a new LevelTable.
  /// </summary>
  private static global::App.Models.LevelTable Read(global::App.Models.LevelTable instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.LevelTable val = new global::App.Models.LevelTable();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          uint level = source.ReadUInt32();
          instance.level = level;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.LevelTable val2 = new global::App.Models.LevelTable();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          uint experience = source.ReadUInt32();
          instance.experience = experience;
          continue;
      }
      if (instance == null) {
        global::App.Models.LevelTable val3 = new global::App.Models.LevelTable();
        global::ProtoBuf.ProtoReader.NoteObject(val3, source);
        instance = val3;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.LevelTable val4 = new global::App.Models.LevelTable();
      global::ProtoBuf.ProtoReader.NoteObject(val4, source);
      instance = val4;
    }
    return instance;
  }
  /// <summary>
  /// Encodes exactly like LevelTable: level under field 1 and experience under field 2, both
  /// unsigned varints. Bytes written by either writer parse under either reader.
  /// </summary>
  private static void Write(global::App.Models.LevelThreshold instance, global::ProtoBuf.ProtoWriter dest) {
    if (instance.GetType() != typeof(global::App.Models.LevelThreshold)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::App.Models.LevelThreshold), ((object)instance).GetType());
    }
    global::App.Models.LevelThreshold levelThreshold = instance;
    uint level = levelThreshold.level;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(level, dest);
    uint experience = levelThreshold.experience;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteUInt32(experience, dest);
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
  }
  /// <summary>
  /// Reads level and experience. Because each case simply assigns, a message that repeats field 1
  /// keeps the last level it contains, and an empty message returns a new LevelThreshold.
  /// </summary>
  private static global::App.Models.LevelThreshold Read(global::App.Models.LevelThreshold instance, global::ProtoBuf.ProtoReader source) {
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1:
          if (instance == null) {
            global::App.Models.LevelThreshold val = new global::App.Models.LevelThreshold();
            global::ProtoBuf.ProtoReader.NoteObject(val, source);
            instance = val;
          }
          uint level = source.ReadUInt32();
          instance.level = level;
          continue;
        case 2:
          if (instance == null) {
            global::App.Models.LevelThreshold val2 = new global::App.Models.LevelThreshold();
            global::ProtoBuf.ProtoReader.NoteObject(val2, source);
            instance = val2;
          }
          uint experience = source.ReadUInt32();
          instance.experience = experience;
          continue;
      }
      if (instance == null) {
        global::App.Models.LevelThreshold val3 = new global::App.Models.LevelThreshold();
        global::ProtoBuf.ProtoReader.NoteObject(val3, source);
        instance = val3;
      }
      source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
    }
    if (instance == null) {
      global::App.Models.LevelThreshold val4 = new global::App.Models.LevelThreshold();
      global::ProtoBuf.ProtoReader.NoteObject(val4, source);
      instance = val4;
    }
    return instance;
  }
}
