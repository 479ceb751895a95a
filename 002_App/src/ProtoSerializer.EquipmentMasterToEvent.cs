public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Decodes an EquipmentMaster by looping over field headers until ReadFieldHeader returns 0 at
  /// the end of the message or sub-item. If the caller passes an existing instance, each field
  /// found is written onto it. Otherwise an instance is created on the first field, or after the
  /// loop if there were no fields, so the result is never null. Example: bytes 10 07 give id = 7,
  /// since tag 0x10 is field 2 with varint wire type.
  /// </summary>
  private static App.Models.EquipmentMaster Read(App.Models.EquipmentMaster value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        // Each occurrence overwrites id, so if field 2 repeats, the last value wins.
        case 2: if(value == null) {value = new App.Models.EquipmentMaster();ProtoBuf.ProtoReader.NoteObject(value, source);}value.id = source.ReadInt32();break;
        case 9: {if(value == null) {value = new App.Models.EquipmentMaster();ProtoBuf.ProtoReader.NoteObject(value, source);}
          // StartSubItem reads the length prefix and returns a token that must be handed back to
          // EndSubItem after the nested Read, which closes the bounded region. The current group
          // is passed in so the nested Read can work on it.
          var val___0 = value.group;var token___0 = ProtoBuf.ProtoReader.StartSubItem(source);
          var newObj___1 = Read(val___0, source);
          ProtoBuf.ProtoReader.EndSubItem(token___0, source);
          // A null result leaves the previous group in place instead of clearing it.
          var tmp___1 = newObj___1;if (tmp___1 != null)
          value.group = tmp___1;break;}
        case 10: {if(value == null) {value = new App.Models.EquipmentMaster();ProtoBuf.ProtoReader.NoteObject(value, source);}
          var val___0 = value.randomEffect;var token___0 = ProtoBuf.ProtoReader.StartSubItem(source);
          var newObj___1 = Read(val___0, source);
          ProtoBuf.ProtoReader.EndSubItem(token___0, source);
          var tmp___1 = newObj___1;if (tmp___1 != null)
          value.randomEffect = tmp___1;break;}
        // Any other number, field 1 for instance, is copied into the extension object rather than
        // skipped, which keeps it for a later write through AppendExtensionData.
        default: if(value == null) {value = new App.Models.EquipmentMaster();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    // value is still null here only when the input had no fields at all, so an empty message
    // yields a default instance, not null.
    if(value == null) {value = new App.Models.EquipmentMaster();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes the three required fields in ascending number order, then any extension data. Example:
  /// valuation 300, isMaterial true and experience 5 give 08 AC 02 10 01 18 05.
  /// </summary>
  private static void Write(App.Models.EquipmentMaterialEnhancementExperience obj, ProtoBuf.ProtoWriter dest)
  {
    
    // Exact type check. An instance of a subclass goes to ThrowUnexpectedSubtype instead of being
    // written with only the base fields.
    if (obj.GetType() != typeof(App.Models.EquipmentMaterialEnhancementExperience)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentMaterialEnhancementExperience), obj.GetType());{
      uint val___0 = obj.valuation;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    {
      bool val___0 = obj.isMaterial;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteBoolean(val___0, dest);
    }
    {
      uint val___0 = obj.experience;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    // Runs last, so unknown fields kept by an earlier Read follow the known ones. Without this
    // call they would be dropped on re-serialization.
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Same loop and lazy-creation rule as the EquipmentMaster Read. Presence of required fields is
  /// not checked, so an absent field 3 leaves experience at the value the instance already had, or
  /// 0 for a new one.
  /// </summary>
  private static App.Models.EquipmentMaterialEnhancementExperience Read(App.Models.EquipmentMaterialEnhancementExperience value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementExperience();ProtoBuf.ProtoReader.NoteObject(value, source);}value.valuation = source.ReadUInt32();break;
        case 2: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementExperience();ProtoBuf.ProtoReader.NoteObject(value, source);}value.isMaterial = source.ReadBoolean();break;
        case 3: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementExperience();ProtoBuf.ProtoReader.NoteObject(value, source);}value.experience = source.ReadUInt32();break;
        default: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementExperience();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentMaterialEnhancementExperience();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Two required unsigned varints. Example: valuation 10 and consumeGold 500 give 08 0A 10 F4 03.
  /// </summary>
  private static void Write(App.Models.EquipmentMaterialEnhancementGoldTable obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.EquipmentMaterialEnhancementGoldTable)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentMaterialEnhancementGoldTable), obj.GetType());{
      uint val___0 = obj.valuation;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    {
      uint val___0 = obj.consumeGold;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Fields may arrive in any order, since each case sets its own property independently. Unknown
  /// numbers go to the extension object.
  /// </summary>
  private static App.Models.EquipmentMaterialEnhancementGoldTable Read(App.Models.EquipmentMaterialEnhancementGoldTable value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementGoldTable();ProtoBuf.ProtoReader.NoteObject(value, source);}value.valuation = source.ReadUInt32();break;
        case 2: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementGoldTable();ProtoBuf.ProtoReader.NoteObject(value, source);}value.consumeGold = source.ReadUInt32();break;
        default: if(value == null) {value = new App.Models.EquipmentMaterialEnhancementGoldTable();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentMaterialEnhancementGoldTable();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes rarity and baseGold, then saleItem only if present, then the float at field 20, then
  /// extension data.
  /// </summary>
  private static void Write(App.Models.EquipmentSale obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.EquipmentSale)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentSale), obj.GetType());{
      int val___0 = obj.rarity;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(val___0, dest);
    }
    {
      int val___0 = obj.baseGold;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(val___0, dest);
    }
    {
      var tmp___0 = obj.saleItem;
      // A null saleItem skips field 3 entirely, and Read then leaves it null.
      if(tmp___0!=null)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
      // StartSubItem and EndSubItem bracket the nested Write, so the length prefix for field 3
      // matches the bytes the EquipmentSaleItem Write emits.
      var token___0 = ProtoBuf.ProtoWriter.StartSubItem(tmp___0, dest);
      Write(tmp___0, dest);
      ProtoBuf.ProtoWriter.EndSubItem(token___0, dest);}
    }
    {
      float val___0 = obj.increaseGoldPerLevel;
      // The tag for field 20 with wire type Fixed32 is 20*8+5 = 165, which needs the two varint
      // bytes A5 01. Four bytes of the float follow.
      ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(val___0, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Mirrors the EquipmentSale Write. Case 3 decodes the nested EquipmentSaleItem through the Read
  /// overload below and passes the existing saleItem in.
  /// </summary>
  private static App.Models.EquipmentSale Read(App.Models.EquipmentSale value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.EquipmentSale();ProtoBuf.ProtoReader.NoteObject(value, source);}value.rarity = source.ReadInt32();break;
        case 2: if(value == null) {value = new App.Models.EquipmentSale();ProtoBuf.ProtoReader.NoteObject(value, source);}value.baseGold = source.ReadInt32();break;
        case 3: {if(value == null) {value = new App.Models.EquipmentSale();ProtoBuf.ProtoReader.NoteObject(value, source);}
          var val___0 = value.saleItem;var token___0 = ProtoBuf.ProtoReader.StartSubItem(source);
          var newObj___1 = Read(val___0, source);
          ProtoBuf.ProtoReader.EndSubItem(token___0, source);
          var tmp___1 = newObj___1;if (tmp___1 != null)
          value.saleItem = tmp___1;break;}
        // Reads the four-byte float that Write puts at field 20.
        case 20: if(value == null) {value = new App.Models.EquipmentSale();ProtoBuf.ProtoReader.NoteObject(value, source);}value.increaseGoldPerLevel = source.ReadSingle();break;
        default: if(value == null) {value = new App.Models.EquipmentSale();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentSale();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes itemId and count as signed varints and increaseCountPerLevel as a fixed four-byte
  /// float. Example: itemId 1, count 2 and an increase of 0 give 08 01 10 02 1D 00 00 00 00.
  /// </summary>
  private static void Write(App.Models.EquipmentSaleItem obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.EquipmentSaleItem)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentSaleItem), obj.GetType());{
      int val___0 = obj.itemId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(val___0, dest);
    }
    {
      int val___0 = obj.count;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(val___0, dest);
    }
    {
      float val___0 = obj.increaseCountPerLevel;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(val___0, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// When called from the EquipmentSale Read, source is already bounded to the sub-item.
  /// ReadFieldHeader therefore returns 0 at the end of the sale item rather than at the end of the
  /// whole stream.
  /// </summary>
  private static App.Models.EquipmentSaleItem Read(App.Models.EquipmentSaleItem value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.EquipmentSaleItem();ProtoBuf.ProtoReader.NoteObject(value, source);}value.itemId = source.ReadInt32();break;
        case 2: if(value == null) {value = new App.Models.EquipmentSaleItem();ProtoBuf.ProtoReader.NoteObject(value, source);}value.count = source.ReadInt32();break;
        case 3: if(value == null) {value = new App.Models.EquipmentSaleItem();ProtoBuf.ProtoReader.NoteObject(value, source);}value.increaseCountPerLevel = source.ReadSingle();break;
        default: if(value == null) {value = new App.Models.EquipmentSaleItem();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentSaleItem();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Same two-varint shape as the gold table Write, carrying the sale response's item master id and
  /// count.
  /// </summary>
  private static void Write(App.Models.EquipmentSaleResponseItem obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.EquipmentSaleResponseItem)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentSaleResponseItem), obj.GetType());{
      uint val___0 = obj.itemMasterId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    {
      uint val___0 = obj.count;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Fields absent from the input keep their previous values, or 0 on a new instance.
  /// </summary>
  private static App.Models.EquipmentSaleResponseItem Read(App.Models.EquipmentSaleResponseItem value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.EquipmentSaleResponseItem();ProtoBuf.ProtoReader.NoteObject(value, source);}value.itemMasterId = source.ReadUInt32();break;
        case 2: if(value == null) {value = new App.Models.EquipmentSaleResponseItem();ProtoBuf.ProtoReader.NoteObject(value, source);}value.count = source.ReadUInt32();break;
        default: if(value == null) {value = new App.Models.EquipmentSaleResponseItem();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentSaleResponseItem();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes the id list unpacked, with a separate field-1 header before each id. Example: ids 3 and
  /// 5 give 08 03 08 05. An empty list passes the null check but emits nothing.
  /// </summary>
  private static void Write(App.Models.EquipmentSeeParameter obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.EquipmentSeeParameter)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentSeeParameter), obj.GetType());{
      var tmp___0 = obj.equipmentIdList;
      if(tmp___0!=null)
      {var list___0 = tmp___0; foreach (int item in list___0)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(item, dest);}}
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Reads field 1 in either repeated encoding and appends each id to the instance's existing list.
  /// </summary>
  private static App.Models.EquipmentSeeParameter Read(App.Models.EquipmentSeeParameter value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: {if(value == null) {value = new App.Models.EquipmentSeeParameter();ProtoBuf.ProtoReader.NoteObject(value, source);}
          // Wire type String means the packed form, one length-delimited block of varints. For
          // example, 0A 02 03 05 carries ids 3 and 5, and HasSubValue keeps looping until that
          // block is used up.
          var list___0 = value.equipmentIdList ?? new System.Collections.Generic.List<int>();if (source.WireType == ProtoBuf.WireType.String)
          {var token___0 = ProtoBuf.ProtoReader.StartSubItem(source);
          while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) list___0.Add(source.ReadInt32());
          ProtoBuf.ProtoReader.EndSubItem(token___0, source);}
          else
          {int fieldNum = source.FieldNumber;
          // Unpacked form. The header for the first id has already been read, so do-while reads
          // that value first. TryReadFieldHeader then consumes the next header only if it carries
          // the same number, leaving any other header for the outer loop.
          do {list___0.Add(source.ReadInt32());}
          while (source.TryReadFieldHeader(fieldNum));
          }break;}
        // Unknown fields go to the extension data. If another field sits between two runs of ids,
        // case 1 is entered again later, and ids from both runs end up in the list.
        default: if(value == null) {value = new App.Models.EquipmentSeeParameter();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentSeeParameter();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Identical wire layout to the EquipmentSeeParameter Write.
  /// </summary>
  private static void Write(App.Models.EquipmentSellParameter obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.EquipmentSellParameter)) ThrowUnexpectedSubtype(typeof(App.Models.EquipmentSellParameter), obj.GetType());{
      var tmp___0 = obj.equipmentIdList;
      if(tmp___0!=null)
      {var list___0 = tmp___0; foreach (int item in list___0)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(item, dest);}}
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Same packed-or-unpacked handling as the EquipmentSeeParameter Read. Decoding twice into one
  /// instance doubles the ids, because the list is appended to.
  /// </summary>
  private static App.Models.EquipmentSellParameter Read(App.Models.EquipmentSellParameter value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: {if(value == null) {value = new App.Models.EquipmentSellParameter();ProtoBuf.ProtoReader.NoteObject(value, source);}
          var list___0 = value.equipmentIdList ?? new System.Collections.Generic.List<int>();if (source.WireType == ProtoBuf.WireType.String)
          {var token___0 = ProtoBuf.ProtoReader.StartSubItem(source);
          while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) list___0.Add(source.ReadInt32());
          ProtoBuf.ProtoReader.EndSubItem(token___0, source);}
          else
          {int fieldNum = source.FieldNumber;
          do {list___0.Add(source.ReadInt32());}
          while (source.TryReadFieldHeader(fieldNum));
          }break;}
        default: if(value == null) {value = new App.Models.EquipmentSellParameter();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.EquipmentSellParameter();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes code always, and message and id whenever non-null, so their empty defaults still
  /// produce zero-length entries. Example: an Error with code 4 and default strings gives 08 04 12
  /// 00 1A 00.
  /// </summary>
  private static void Write(App.Models.Error obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.Error)) ThrowUnexpectedSubtype(typeof(App.Models.Error), obj.GetType());{
      uint val___0 = obj.code;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    {
      var tmp___0 = obj.message;
      if(tmp___0!=null)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp___0, dest);}
    }
    {
      var tmp___0 = obj.id;
      if(tmp___0!=null)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp___0, dest);}
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Mirrors the Error Write: code as an unsigned varint, message and id as strings.
  /// </summary>
  private static App.Models.Error Read(App.Models.Error value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.Error();ProtoBuf.ProtoReader.NoteObject(value, source);}value.code = source.ReadUInt32();break;
        case 2: {if(value == null) {value = new App.Models.Error();ProtoBuf.ProtoReader.NoteObject(value, source);}
          // The null check keeps the current string if the reader yields null.
          var tmp___1 = source.ReadString();if (tmp___1 != null)
          value.message = tmp___1;break;}
        case 3: {if(value == null) {value = new App.Models.Error();ProtoBuf.ProtoReader.NoteObject(value, source);}
          var tmp___1 = source.ReadString();if (tmp___1 != null)
          value.id = tmp___1;break;}
        default: if(value == null) {value = new App.Models.Error();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.Error();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes etherID, then the nested item when present, then mana through an explicit
  /// name-to-number map, then rank, in that order.
  /// </summary>
  private static void Write(App.Models.Ether obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.Ether)) ThrowUnexpectedSubtype(typeof(App.Models.Ether), obj.GetType());{
      uint val___0 = obj.etherID;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    {
      var tmp___0 = obj.item;
      if(tmp___0!=null)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      // The nested ListableHavingItem is written inside a length-delimited sub-item opened with
      // field 2's header.
      var token___0 = ProtoBuf.ProtoWriter.StartSubItem(tmp___0, dest);
      Write(tmp___0, dest);
      ProtoBuf.ProtoWriter.EndSubItem(token___0, dest);}
    }
    {
      App.Models.CharacterGroupMaster.Element val___0 = obj.mana;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      // The switch pins each member to a fixed wire number, independent of the enum's declared
      // numeric values. For example, BLUE becomes tag 18 followed by 02. Any value outside these
      // seven names goes to ThrowEnumException.
      switch (val___0) {
        case App.Models.CharacterGroupMaster.Element.NONE: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
        case App.Models.CharacterGroupMaster.Element.RED: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
        case App.Models.CharacterGroupMaster.Element.BLUE: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
        case App.Models.CharacterGroupMaster.Element.GREEN: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
        case App.Models.CharacterGroupMaster.Element.WHITE: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
        case App.Models.CharacterGroupMaster.Element.BLACK: ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
        case App.Models.CharacterGroupMaster.Element.NORMAL: ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
        default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, val___0); break;
      }
    }
    {
      uint val___0 = obj.rank;
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteUInt32(val___0, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
  /// <summary>
  /// Decodes an Ether with the same lazy-creation rule. For field 2, the existing item is passed to
  /// the ListableHavingItem Read and is replaced only when that Read returns non-null.
  /// </summary>
  private static App.Models.Ether Read(App.Models.Ether value, ProtoBuf.ProtoReader source)
  {int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      switch (num) {
        case 1: if(value == null) {value = new App.Models.Ether();ProtoBuf.ProtoReader.NoteObject(value, source);}value.etherID = source.ReadUInt32();break;
        case 2: {if(value == null) {value = new App.Models.Ether();ProtoBuf.ProtoReader.NoteObject(value, source);}
          var val___0 = value.item;var token___0 = ProtoBuf.ProtoReader.StartSubItem(source);
          var newObj___1 = Read(val___0, source);
          ProtoBuf.ProtoReader.EndSubItem(token___0, source);
          var tmp___1 = newObj___1;if (tmp___1 != null)
          value.item = tmp___1;break;}
        case 3: {if(value == null) {value = new App.Models.Ether();ProtoBuf.ProtoReader.NoteObject(value, source);}
          // The value is decoded as int and mapped back through the mirror of the Write switch.
          // Wire 0 becomes NONE and 6 becomes NORMAL.
          var tmp___1 = source.ReadInt32();
          switch (tmp___1)
          {
            case 0: value.mana = App.Models.CharacterGroupMaster.Element.NONE; break;
            case 1: value.mana = App.Models.CharacterGroupMaster.Element.RED; break;
            case 2: value.mana = App.Models.CharacterGroupMaster.Element.BLUE; break;
            case 3: value.mana = App.Models.CharacterGroupMaster.Element.GREEN; break;
            case 4: value.mana = App.Models.CharacterGroupMaster.Element.WHITE; break;
            case 5: value.mana = App.Models.CharacterGroupMaster.Element.BLACK; break;
            case 6: value.mana = App.Models.CharacterGroupMaster.Element.NORMAL; break;
            // An int outside 0 to 6, such as 7 or -1, is reported to ThrowEnumException instead of
            // being cast into mana.
            default: source.ThrowEnumException(typeof(App.Models.CharacterGroupMaster.Element), tmp___1); break;
          }break;}
        // If field 4 is absent, rank keeps its previous value, or 0 on a new instance.
        case 4: if(value == null) {value = new App.Models.Ether();ProtoBuf.ProtoReader.NoteObject(value, source);}value.rank = source.ReadUInt32();break;
        default: if(value == null) {value = new App.Models.Ether();ProtoBuf.ProtoReader.NoteObject(value, source);}
          source.AppendExtensionData(value);break;
      }
    }
    if(value == null) {value = new App.Models.Ether();ProtoBuf.ProtoReader.NoteObject(value, source);}
    return value;
  }
  /// <summary>
  /// Writes id as a signed varint and title whenever it is non-null. Example: id 1 with title "A"
  /// gives 08 01 12 01 41.
  /// </summary>
  private static void Write(App.Models.Event obj, ProtoBuf.ProtoWriter dest)
  {
    
    if (obj.GetType() != typeof(App.Models.Event)) ThrowUnexpectedSubtype(typeof(App.Models.Event), obj.GetType());{
      int val___0 = obj.id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(val___0, dest);
    }
    {
      var tmp___0 = obj.title;
      if(tmp___0!=null)
      {ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(tmp___0, dest);}
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
  }
}
