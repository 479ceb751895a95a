/*
 * Hand-written protobuf encoding and decoding for the chapter, quest-list, character,
 * character-acquisition and character-episode models, as partial members of the serializer's type
 * model. Each Write emits the object's fields in field-number order as protobuf tags, framing
 * nested objects and list items as length-delimited sub-messages that recurse into the matching
 * Write overload. Each Read loops over incoming tags, creating its target object the first time it
 * is needed, and merges nested messages into any object already present. Field numbers the code
 * does not recognise are stored as extension data on read and appended again on write, so they
 * survive a round trip.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

sealed public partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes a Chapter's fields as protobuf tags. The instance must be non-null, because GetType
	/// is called on it first; the callers in this class only reach nested Writes after a null
	/// check. Ints and bools are always written, strings and nested lists only when set.
	/// </summary>
	private static void Write(App.Models.Chapter instance, ProtoWriter writer)
	{
		System.Type type = instance.GetType();
		// Only the exact Chapter type is accepted: a derived runtime type throws rather than being
		// written with a subset of its fields.
		if(type != typeof(App.Models.Chapter)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Chapter), type);
		
		{ // id
			// Written even when 0, so a reader always receives an explicit id. For example, id 300
			// becomes tag byte 0x08 (field 1, varint) followed by varint bytes 0xAC 0x02.
			int value = ((App.Models.Chapter)instance).id;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		// A null string is left out entirely, and the reader then keeps whatever name the target
		// object already holds, so null and "not sent" look the same on the wire.
		if(((App.Models.Chapter)instance).name != null) { // name
			string value = ((App.Models.Chapter)instance).name;
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		{ // number
			int value = ((App.Models.Chapter)instance).number;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		if(((App.Models.Chapter)instance).synopsis != null) { // synopsis
			string value = ((App.Models.Chapter)instance).synopsis;
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		// Field numbers jump from 4 to 12 here. Readers match on the number, not on position, so
		// these numbers must stay paired with the case labels in Read.
		if(((App.Models.Chapter)instance).questBgResourceID != null) { // questBgResourceID
			string value = ((App.Models.Chapter)instance).questBgResourceID;
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		{ // showMaterialPage
			// Bools are always emitted, so false is sent explicitly as varint 0 rather than being
			// implied by absence.
			bool value = ((App.Models.Chapter)instance).showMaterialPage;
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value, writer);
		}
		// Unlike the other strings, an empty episodeResourceID is also skipped, so both null and
		// "" arrive at a reader as "field absent".
		if(((App.Models.Chapter)instance).episodeResourceID != null && ((App.Models.Chapter)instance).episodeResourceID != "") { // episodeResourceID
			string value = ((App.Models.Chapter)instance).episodeResourceID;
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		if(((App.Models.Chapter)instance).easyQuestList != null) { // easyQuestList
			App.Models.Chapter.QuestList value = ((App.Models.Chapter)instance).easyQuestList;
			// Sub-message framing: the header uses the length-delimited wire type, StartSubItem
			// opens a frame, the nested Write fills it, and EndSubItem closes it so the length
			// prefix can be recorded. The start and end calls must pair. Field 20 with wire type 2
			// gives tag (20<<3)|2 = 162, encoded as 0xA2 0x01.
			ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
			SubItemToken token_easyQuestList = ProtoWriter.StartSubItem(value, writer);
			ProtoSerializer.Write(value, writer);
			ProtoWriter.EndSubItem(token_easyQuestList, writer);
		}
		if(((App.Models.Chapter)instance).normalQuestList != null) { // normalQuestList
			App.Models.Chapter.QuestList value = ((App.Models.Chapter)instance).normalQuestList;
			ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
			SubItemToken token_normalQuestList = ProtoWriter.StartSubItem(value, writer);
			ProtoSerializer.Write(value, writer);
			ProtoWriter.EndSubItem(token_normalQuestList, writer);
		}
		if(((App.Models.Chapter)instance).hardQuestList != null) { // hardQuestList
			App.Models.Chapter.QuestList value = ((App.Models.Chapter)instance).hardQuestList;
			ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
			SubItemToken token_hardQuestList = ProtoWriter.StartSubItem(value, writer);
			ProtoSerializer.Write(value, writer);
			ProtoWriter.EndSubItem(token_hardQuestList, writer);
		}
		// Re-emits any unknown fields that Read stored on this object, so data from a newer schema
		// is not lost when a Chapter is read and written back.
		ProtoWriter.AppendExtensionData(((App.Models.Chapter)instance), writer);
	}
	
	/// <summary>
	/// Decodes Chapter fields into value, which may be null or an existing object to merge into.
	/// Scalars overwrite, strings overwrite only when non-null, and nested quest lists are merged
	/// into the objects already present.
	/// </summary>
	private static App.Models.Chapter Read(App.Models.Chapter value, ProtoReader reader)
	{
	    int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item frame, which
		// ends the loop. Fields may arrive in any order and may repeat, in which case the last one
		// wins for scalars.
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
			case 1: // ReadInt32 > int - BCL
			{
				// The object is created lazily on the first field of any kind and registered with
				// the reader through NoteObject before its contents are read. Every case repeats
				// this guard because any field may be the first one to arrive.
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				int value_id = reader.ReadInt32();
				value.id = value_id;
			}
				break;
			case 2: // ReadString > string - BCL
			{
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				string value_name = reader.ReadString();
				// The null check keeps an existing name from being cleared if no string is
				// produced.
				if(value_name != null) value.name = value_name;
			}
				break;
			case 3: // ReadInt32 > int - BCL
			{
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				int value_number = reader.ReadInt32();
				value.number = value_number;
			}
				break;
			case 4: // ReadString > string - BCL
			{
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				string value_synopsis = reader.ReadString();
				if(value_synopsis != null) value.synopsis = value_synopsis;
			}
				break;
			case 12: // ReadString > string - BCL
			{
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				string value_questBgResourceID = reader.ReadString();
				if(value_questBgResourceID != null) value.questBgResourceID = value_questBgResourceID;
			}
				break;
			case 13: // ReadBoolean > bool - BCL
			{
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				bool value_showMaterialPage = reader.ReadBoolean();
				value.showMaterialPage = value_showMaterialPage;
			}
				break;
			case 14: // ReadString > string - BCL
			{
				if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				string value_episodeResourceID = reader.ReadString();
				if(value_episodeResourceID != null) value.episodeResourceID = value_episodeResourceID;
			}
				break;
			case 20: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Chapter_QuestList where Model == App.Models.Chapter.QuestList [Value]
				{
	            if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            // The current easyQuestList is handed to the nested Read, so a second
		            // occurrence of field 20 merges into the same QuestList instead of replacing
		            // it.
		            App.Models.Chapter.QuestList value_easyQuestList = value.easyQuestList;
					SubItemToken token_easyQuestList = ProtoReader.StartSubItem(reader);
					App.Models.Chapter.QuestList value_easyQuestList2 = ProtoSerializer.Read(value_easyQuestList, reader);
					// The nested frame must be closed with EndSubItem before the outer loop reads
					// its next header, otherwise that header would be read from inside the
					// sub-message.
					ProtoReader.EndSubItem(token_easyQuestList, reader);
					{ App.Models.Chapter.QuestList item = value_easyQuestList2; if(item != null) value.easyQuestList = item; }
				}
				break;
			case 21: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Chapter_QuestList where Model == App.Models.Chapter.QuestList [Value]
				{
	            if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            // Same merge-into-existing pattern as field 20, applied to normalQuestList.
		            App.Models.Chapter.QuestList value_normalQuestList = value.normalQuestList;
					SubItemToken token_normalQuestList = ProtoReader.StartSubItem(reader);
					App.Models.Chapter.QuestList value_normalQuestList2 = ProtoSerializer.Read(value_normalQuestList, reader);
					ProtoReader.EndSubItem(token_normalQuestList, reader);
					{ App.Models.Chapter.QuestList item = value_normalQuestList2; if(item != null) value.normalQuestList = item; }
				}
				break;
			case 22: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Chapter_QuestList where Model == App.Models.Chapter.QuestList [Value]
				{
	            if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            // Same pattern again for hardQuestList on field 22.
		            App.Models.Chapter.QuestList value_hardQuestList = value.hardQuestList;
					SubItemToken token_hardQuestList = ProtoReader.StartSubItem(reader);
					App.Models.Chapter.QuestList value_hardQuestList2 = ProtoSerializer.Read(value_hardQuestList, reader);
					ProtoReader.EndSubItem(token_hardQuestList, reader);
					{ App.Models.Chapter.QuestList item = value_hardQuestList2; if(item != null) value.hardQuestList = item; }
				}
				break;
			// Unrecognised field numbers are stored as extension data on the object rather than
			// skipped, which is what lets Write append them again.
			default:
			if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
				reader.AppendExtensionData(value);
				break;
			}
		}
		// An empty message, with no fields at all, still yields a new Chapter instead of null, so
		// callers always get an object back.
		if(value == null) { App.Models.Chapter _object = new App.Models.Chapter(); ProtoReader.NoteObject(_object, reader); value = _object; }
		return value;
	}
	
	/// <summary>
	/// Writes a QuestList: a repeated quest field, two always-present rates and an optional reward.
	/// The same exact-type rule as Chapter applies.
	/// </summary>
	private static void Write(App.Models.Chapter.QuestList instance, ProtoWriter writer)
	{
		System.Type type = instance.GetType();
		if(type != typeof(App.Models.Chapter.QuestList)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Chapter.QuestList), type);
		
		if(((App.Models.Chapter.QuestList)instance).quests != null) { // quests
			List<App.Models.Quest> list = ((App.Models.Chapter.QuestList)instance).quests;
			// Each list element gets its own field-1 header and its own sub-message frame;
			// elements are not packed together. An empty list writes nothing, which a reader
			// cannot tell apart from a null list.
			foreach(object item in list) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write((App.Models.Quest)item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		{ // achievementRate
			// achievementRate is always written, including 0 and negative values. A negative int32
			// takes ten varint bytes on the wire.
			int value = ((App.Models.Chapter.QuestList)instance).achievementRate;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		if(((App.Models.Chapter.QuestList)instance).completeReward != null) { // completeReward
			App.Models.PresentContent value = ((App.Models.Chapter.QuestList)instance).completeReward;
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token_completeReward = ProtoWriter.StartSubItem(value, writer);
			// The reward is written as a nested sub-message using the PresentContent overload,
			// framed the same way as the quest lists in Chapter.
			Write((App.Models.PresentContent)value, writer);
			ProtoWriter.EndSubItem(token_completeReward, writer);
		}
		{ // clearedRate
			// clearedRate uses the same always-written int32 encoding as achievementRate, on field
			// 4.
			int value = ((App.Models.Chapter.QuestList)instance).clearedRate;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		ProtoWriter.AppendExtensionData(((App.Models.Chapter.QuestList)instance), writer);
	}
	
	/// <summary>
	/// Decodes a QuestList. Repeated field 1 is collected into the quests list, and the reward
	/// sub-message merges into any existing completeReward.
	/// </summary>
	private static App.Models.Chapter.QuestList Read(App.Models.Chapter.QuestList value, ProtoReader reader)
	{
	    int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
			case 1: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Quest where Model == (App.Models.Quest, Nullable Model == null) [List : - Object]
				{
	            if(value == null) { App.Models.Chapter.QuestList _object = new App.Models.Chapter.QuestList(); ProtoReader.NoteObject(_object, reader); value = _object; }
					List<App.Models.Quest> list = value.quests;
					if(list == null) { list = new List<App.Models.Quest>(); }
					// The current field number is remembered so that the loop below can consume a
					// run of consecutive field-1 entries in one go.
					int field = reader.FieldNumber;
				    // do/while because the header for the first element has already been read by
				    // the outer loop. TryReadFieldHeader only advances when the next tag carries
				    // the same number, leaving any other tag for the outer switch.
				    do {
				        SubItemToken token = ProtoReader.StartSubItem(reader);
				        // Every element is decoded from null, so each quest becomes a new object
				        // rather than being merged into an existing list entry.
				        App.Models.Quest newItem = ProtoSerializer.Read((App.Models.Quest)null, reader);
				        ProtoReader.EndSubItem(token, reader);
				        // Items are appended, so quests arriving in several separate runs of field
				        // 1 end up in wire order after any entries the list already held.
				        list.Add(newItem);
				    } while(reader.TryReadFieldHeader(field));
				}
				break;
			case 2: // ReadInt32 > int - BCL
			{
				if(value == null) { App.Models.Chapter.QuestList _object = new App.Models.Chapter.QuestList(); ProtoReader.NoteObject(_object, reader); value = _object; }
				int value_achievementRate = reader.ReadInt32();
				value.achievementRate = value_achievementRate;
			}
				break;
			case 3: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_PresentContent where Model == App.Models.PresentContent [Value]
				{
	            if(value == null) { App.Models.Chapter.QuestList _object = new App.Models.Chapter.QuestList(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            // The existing completeReward is passed in so repeated field 3 occurrences
		            // merge into one reward object.
		            App.Models.PresentContent value_completeReward = value.completeReward;
					SubItemToken token_completeReward = ProtoReader.StartSubItem(reader);
					App.Models.PresentContent value_completeReward2 = ProtoSerializer.Read(value_completeReward, reader);
					ProtoReader.EndSubItem(token_completeReward, reader);
					{ App.Models.PresentContent item = value_completeReward2; if(item != null) value.completeReward = item; }
				}
				break;
			case 4: // ReadInt32 > int - BCL
			{
				if(value == null) { App.Models.Chapter.QuestList _object = new App.Models.Chapter.QuestList(); ProtoReader.NoteObject(_object, reader); value = _object; }
				int value_clearedRate = reader.ReadInt32();
				value.clearedRate = value_clearedRate;
			}
				break;
			default:
			// As in Chapter, unknown fields are kept as extension data on the QuestList.
			if(value == null) { App.Models.Chapter.QuestList _object = new App.Models.Chapter.QuestList(); ProtoReader.NoteObject(_object, reader); value = _object; }
				reader.AppendExtensionData(value);
				break;
			}
		}
		// An empty quest-list message still produces a new QuestList.
		if(value == null) { App.Models.Chapter.QuestList _object = new App.Models.Chapter.QuestList(); ProtoReader.NoteObject(_object, reader); value = _object; }
		return value;
	}
	
	/// <summary>
	/// Writes a Character. Field numbers are sparse (1, 3, 102, 500, 501, 502, 600, 800) and must
	/// stay matched with the case labels in the Character Read.
	/// </summary>
	private static void Write(App.Models.Character instance, ProtoWriter writer)
	{
		System.Type type = instance.GetType();
		if(type != typeof(App.Models.Character)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Character), type);
		
		{ // id
			int value = ((App.Models.Character)instance).id;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		{ // grade
			// grade is unsigned and written with WriteUInt32, so it must be read back with
			// ReadUInt32; the int32 reader would interpret large values differently.
			uint value = ((App.Models.Character)instance).grade;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(value, writer);
		}
		if(((App.Models.Character)instance).group != null) { // group
			App.Models.CharacterGroupMaster value = ((App.Models.Character)instance).group;
			// The group is a nested sub-message on field 102.
			ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
			SubItemToken token_group = ProtoWriter.StartSubItem(value, writer);
			Write((App.Models.CharacterGroupMaster)value, writer);
			ProtoWriter.EndSubItem(token_group, writer);
		}
		if(((App.Models.Character)instance).defaultSkill != null) { // defaultSkill
			App.Models.Skill value = ((App.Models.Character)instance).defaultSkill;
			// Large field numbers make the tag longer: field 500 with wire type 2 gives (500<<3)|2
			// = 4002, encoded as the two bytes 0xA2 0x1F.
			ProtoWriter.WriteFieldHeader(500, WireType.String, writer);
			SubItemToken token_defaultSkill = ProtoWriter.StartSubItem(value, writer);
			Write((App.Models.Skill)value, writer);
			ProtoWriter.EndSubItem(token_defaultSkill, writer);
		}
		if(((App.Models.Character)instance).activeSkills != null) { // activeSkills
			List<App.Models.Skill> list = ((App.Models.Character)instance).activeSkills;
			// activeSkills and autoSkills share the Skill encoding but use different field numbers
			// (501 and 502); only the number tells a reader which list an item belongs to.
			foreach(object item in list) {
				ProtoWriter.WriteFieldHeader(501, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write((App.Models.Skill)item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if(((App.Models.Character)instance).autoSkills != null) { // autoSkills
			List<App.Models.Skill> list = ((App.Models.Character)instance).autoSkills;
			foreach(object item in list) {
				ProtoWriter.WriteFieldHeader(502, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write((App.Models.Skill)item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if(((App.Models.Character)instance).evolutionMaterial != null) { // evolutionMaterial
			List<App.Models.EvolutionMaterial> list = ((App.Models.Character)instance).evolutionMaterial;
			foreach(object item in list) {
				// Each evolution material is written as its own field-600 sub-message, in list
				// order.
				ProtoWriter.WriteFieldHeader(600, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write((App.Models.EvolutionMaterial)item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		if(((App.Models.Character)instance).statusMaster != null) { // statusMaster
			App.Models.CharacterStatusMaster value = ((App.Models.Character)instance).statusMaster;
			// Field 800 gives tag (800<<3)|2 = 6402, encoded as 0x82 0x32.
			ProtoWriter.WriteFieldHeader(800, WireType.String, writer);
			SubItemToken token_statusMaster = ProtoWriter.StartSubItem(value, writer);
			Write((App.Models.CharacterStatusMaster)value, writer);
			ProtoWriter.EndSubItem(token_statusMaster, writer);
		}
		ProtoWriter.AppendExtensionData(((App.Models.Character)instance), writer);
	}
	
	/// <summary>
	/// Decodes a Character: scalars overwrite, single nested objects merge into existing ones, and
	/// repeated fields are gathered through runs of equal tags.
	/// </summary>
	private static App.Models.Character Read(App.Models.Character value, ProtoReader reader)
	{
	    int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
			case 1: // ReadInt32 > int - BCL
			{
				if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
				int value_id = reader.ReadInt32();
				value.id = value_id;
			}
				break;
			case 3: // ReadUInt32 > uint - BCL
			{
				if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
				uint value_grade = reader.ReadUInt32();
				value.grade = value_grade;
			}
				break;
			case 102: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_CharacterGroupMaster where Model == App.Models.CharacterGroupMaster [Value]
				{
	            if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            App.Models.CharacterGroupMaster value_group = value.group;
					SubItemToken token_group = ProtoReader.StartSubItem(reader);
					// The existing group object is passed to the nested Read so its fields are
					// updated in place rather than replaced.
					App.Models.CharacterGroupMaster value_group2 = ProtoSerializer.Read(value_group, reader);
					ProtoReader.EndSubItem(token_group, reader);
					{ App.Models.CharacterGroupMaster item = value_group2; if(item != null) value.group = item; }
				}
				break;
			case 500: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Skill where Model == App.Models.Skill [Value]
				{
	            if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            App.Models.Skill value_defaultSkill = value.defaultSkill;
					SubItemToken token_defaultSkill = ProtoReader.StartSubItem(reader);
					// The existing defaultSkill is merged the same way, so repeated occurrences of
					// field 500 update a single Skill.
					App.Models.Skill value_defaultSkill2 = ProtoSerializer.Read(value_defaultSkill, reader);
					ProtoReader.EndSubItem(token_defaultSkill, reader);
					{ App.Models.Skill item = value_defaultSkill2; if(item != null) value.defaultSkill = item; }
				}
				break;
			case 501: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Skill where Model == (App.Models.Skill, Nullable Model == null) [List : - Object]
				{
	            if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
					List<App.Models.Skill> list = value.activeSkills;
					if(list == null) { list = new List<App.Models.Skill>(); }
					// Same run-reading pattern as the quest list. A run of field 501 stops at the
					// first tag with a different number, such as a following 502.
					int field = reader.FieldNumber;
				    do {
				        SubItemToken token = ProtoReader.StartSubItem(reader);
				        App.Models.Skill newItem = ProtoSerializer.Read((App.Models.Skill)null, reader);
				        ProtoReader.EndSubItem(token, reader);
				        list.Add(newItem);
				    } while(reader.TryReadFieldHeader(field));
				}
				break;
			case 502: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Skill where Model == (App.Models.Skill, Nullable Model == null) [List : - Object]
				{
	            if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
					List<App.Models.Skill> list = value.autoSkills;
					if(list == null) { list = new List<App.Models.Skill>(); }
					int field = reader.FieldNumber;
				    do {
				        SubItemToken token = ProtoReader.StartSubItem(reader);
				        // Each auto skill is decoded into a new Skill object from null.
				        App.Models.Skill newItem = ProtoSerializer.Read((App.Models.Skill)null, reader);
				        ProtoReader.EndSubItem(token, reader);
				        list.Add(newItem);
				    } while(reader.TryReadFieldHeader(field));
				}
				break;
			case 600: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_EvolutionMaterial where Model == (App.Models.EvolutionMaterial, Nullable Model == null) [List : - Object]
				{
	            if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
					List<App.Models.EvolutionMaterial> list = value.evolutionMaterial;
					if(list == null) { list = new List<App.Models.EvolutionMaterial>(); }
					int field = reader.FieldNumber;
				    do {
				        SubItemToken token = ProtoReader.StartSubItem(reader);
				        // Evolution materials are likewise read one sub-message per item, each
				        // into a new object.
				        App.Models.EvolutionMaterial newItem = ProtoSerializer.Read((App.Models.EvolutionMaterial)null, reader);
				        ProtoReader.EndSubItem(token, reader);
				        list.Add(newItem);
				    } while(reader.TryReadFieldHeader(field));
				}
				break;
			case 800: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_CharacterStatusMaster where Model == App.Models.CharacterStatusMaster [Value]
				{
	            if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            App.Models.CharacterStatusMaster value_statusMaster = value.statusMaster;
					SubItemToken token_statusMaster = ProtoReader.StartSubItem(reader);
					// statusMaster merges into the existing CharacterStatusMaster on field 800.
					App.Models.CharacterStatusMaster value_statusMaster2 = ProtoSerializer.Read(value_statusMaster, reader);
					ProtoReader.EndSubItem(token_statusMaster, reader);
					{ App.Models.CharacterStatusMaster item = value_statusMaster2; if(item != null) value.statusMaster = item; }
				}
				break;
			default:
			// Unknown Character fields are retained as extension data.
			if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
				reader.AppendExtensionData(value);
				break;
			}
		}
		// An empty Character message still returns a new instance.
		if(value == null) { App.Models.Character _object = new App.Models.Character(); ProtoReader.NoteObject(_object, reader); value = _object; }
		return value;
	}
	
	/// <summary>
	/// Writes a CharacterAcquisition: the character as a nested message on field 1 and the
	/// acquiredAt value on field 2.
	/// </summary>
	private static void Write(App.Models.CharacterAcquisition instance, ProtoWriter writer)
	{
		System.Type type = instance.GetType();
		if(type != typeof(App.Models.CharacterAcquisition)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterAcquisition), type);
		
		if(((App.Models.CharacterAcquisition)instance).character != null) { // character
			App.Models.Character value = ((App.Models.CharacterAcquisition)instance).character;
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token_character = ProtoWriter.StartSubItem(value, writer);
			// Recurses into the Character Write above, so the full character, including its skill
			// lists, is embedded in this message.
			ProtoSerializer.Write((App.Models.Character)value, writer);
			ProtoWriter.EndSubItem(token_character, writer);
		}
		uint value2 = ((App.Models.CharacterAcquisition)instance).acquiredAt;
		// acquiredAt is only written when non-zero. On read, an absent field 2 leaves the target's
		// existing value untouched, so a reused object keeps its old value when a zero was sent.
		if(value2 != 0) { // acquiredAt
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(value2, writer);
		}
		ProtoWriter.AppendExtensionData(((App.Models.CharacterAcquisition)instance), writer);
	}
	
	/// <summary>
	/// Decodes a CharacterAcquisition, merging the nested character into any existing one.
	/// </summary>
	private static App.Models.CharacterAcquisition Read(App.Models.CharacterAcquisition value, ProtoReader reader)
	{
	    int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
			case 1: // Generated.Generated_Serializer+Sub_Type_Reader_1+Model.App_Models_Character where Model == App.Models.Character [Value]
				{
	            if(value == null) { App.Models.CharacterAcquisition _object = new App.Models.CharacterAcquisition(); ProtoReader.NoteObject(_object, reader); value = _object; }
		            App.Models.Character value_character = value.character;
					SubItemToken token_character = ProtoReader.StartSubItem(reader);
					// Calls the Character Read with the current character, so its lists and nested
					// objects are merged rather than rebuilt.
					App.Models.Character value_character2 = ProtoSerializer.Read(value_character, reader);
					ProtoReader.EndSubItem(token_character, reader);
					{ App.Models.Character item = value_character2; if(item != null) value.character = item; }
				}
				break;
			case 2: // ReadUInt32 > uint - BCL
			{
				if(value == null) { App.Models.CharacterAcquisition _object = new App.Models.CharacterAcquisition(); ProtoReader.NoteObject(_object, reader); value = _object; }
				uint value_acquiredAt = reader.ReadUInt32();
				// Any value from ReadUInt32 is stored here, including an explicit 0.
				value.acquiredAt = value_acquiredAt;
			}
				break;
			default:
			// Unknown fields are kept on the acquisition object for re-emission.
			if(value == null) { App.Models.CharacterAcquisition _object = new App.Models.CharacterAcquisition(); ProtoReader.NoteObject(_object, reader); value = _object; }
				reader.AppendExtensionData(value);
				break;
			}
		}
		// An empty message yields a new CharacterAcquisition.
		if(value == null) { App.Models.CharacterAcquisition _object = new App.Models.CharacterAcquisition(); ProtoReader.NoteObject(_object, reader); value = _object; }
		return value;
	}
	
	/// <summary>
	/// Writes a CharacterEpisode: id, kind as a mapped enum number, an optional title and two
	/// always-written flags.
	/// </summary>
	private static void Write(App.Models.CharacterEpisode instance, ProtoWriter writer)
	{
		System.Type type = instance.GetType();
		if(type != typeof(App.Models.CharacterEpisode)) TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CharacterEpisode), type);
		
		{ // id
			// The id is always written, even when it is 0.
			int value = ((App.Models.CharacterEpisode)instance).id;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		{ // kind
			App.Models.CharacterEpisode.Kind value = ((App.Models.CharacterEpisode)instance).kind;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			// The mapping is fixed as Episode1 to 1, Episode2 to 2 and Secret to 3, independent of the
			// enum's own underlying values. Any other kind value throws instead of writing an
			// unmapped number.
			switch(value) {
				case App.Models.CharacterEpisode.Kind.Episode1:
					ProtoWriter.WriteInt32((int)1, writer);
					break;
				case App.Models.CharacterEpisode.Kind.Episode2:
					ProtoWriter.WriteInt32((int)2, writer);
					break;
				case App.Models.CharacterEpisode.Kind.Secret:
					ProtoWriter.WriteInt32((int)3, writer);
					break;
				default:
					ProtoWriter.ThrowEnumException(writer, value);
					break;
			}
		}
		// A null title is omitted, and the reader then keeps the target object's existing title.
		if(((App.Models.CharacterEpisode)instance).title != null) { // title
			string value = ((App.Models.CharacterEpisode)instance).title;
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		{ // isOpen
			// isOpen and hasViewed are always written, so false is sent explicitly rather than
			// implied by absence.
			bool value = ((App.Models.CharacterEpisode)instance).isOpen;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value, writer);
		}
		{ // hasViewed
			bool value = ((App.Models.CharacterEpisode)instance).hasViewed;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value, writer);
		}
		ProtoWriter.AppendExtensionData(((App.Models.CharacterEpisode)instance), writer);
	}
	
	/// <summary>
	/// Decodes a CharacterEpisode, turning the wire number for kind back into the enum.
	/// </summary>
	private static App.Models.CharacterEpisode Read(App.Models.CharacterEpisode value, ProtoReader reader)
	{
	    int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
			case 1: // ReadInt32 > int - BCL
			{
				if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
				int value_id = reader.ReadInt32();
				value.id = value_id;
			}
				break;
			case 2: // Generated.Generated_Serializer+Model.App_Models_CharacterEpisode_Kind where Model == App.Models.CharacterEpisode.Kind [Value]
			{
				if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
				// The wire value is read as a plain int32 and then mapped explicitly, so only 1, 2
				// and 3 are accepted.
				int genEnum = reader.ReadInt32();
				App.Models.CharacterEpisode.Kind value_kind;
				switch(genEnum) {
					case 1: value_kind = App.Models.CharacterEpisode.Kind.Episode1; break;
					case 2: value_kind = App.Models.CharacterEpisode.Kind.Episode2; break;
					case 3: value_kind = App.Models.CharacterEpisode.Kind.Secret; break;
					// ThrowEnumException reports a number outside 1 to 3, for example 4. The
					// assignment after it only satisfies definite assignment for value_kind.
					default: reader.ThrowEnumException(typeof(App.Models.CharacterEpisode.Kind), genEnum); value_kind = default(App.Models.CharacterEpisode.Kind); break;
				}
				value.kind = value_kind;
			}
				break;
			case 3: // ReadString > string - BCL
			{
				if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
				string value_title = reader.ReadString();
				// A null result leaves the existing title in place.
				if(value_title != null) value.title = value_title;
			}
				break;
			case 4: // ReadBoolean > bool - BCL
			{
				if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
				bool value_isOpen = reader.ReadBoolean();
				value.isOpen = value_isOpen;
			}
				break;
			case 5: // ReadBoolean > bool - BCL
			{
				if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
				// hasViewed overwrites on every occurrence of field 5, so the last one in the
				// stream wins.
				bool value_hasViewed = reader.ReadBoolean();
				value.hasViewed = value_hasViewed;
			}
				break;
			default:
			// Unknown episode fields are stored as extension data.
			if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
				reader.AppendExtensionData(value);
				break;
			}
		}
		// An empty message returns a new CharacterEpisode.
		if(value == null) { App.Models.CharacterEpisode _object = new App.Models.CharacterEpisode(); ProtoReader.NoteObject(_object, reader); value = _object; }
		return value;
	}
	
	/// <summary>
	/// Writes a Kind on its own under field 1, using the same 1/2/3 mapping as the kind field
	/// inside CharacterEpisode; the two must be kept identical.
	/// </summary>
	private static void Write(App.Models.CharacterEpisode.Kind value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch(value) {
			case App.Models.CharacterEpisode.Kind.Episode1:
				ProtoWriter.WriteInt32((int)1, writer);
				break;
			case App.Models.CharacterEpisode.Kind.Episode2:
				ProtoWriter.WriteInt32((int)2, writer);
				break;
			case App.Models.CharacterEpisode.Kind.Secret:
				ProtoWriter.WriteInt32((int)3, writer);
				break;
			default:
				// Any Kind value outside the three named members throws instead of being written.
				ProtoWriter.ThrowEnumException(writer, value);
				break;
		}
	}
	
	/// <summary>
	/// Reads a standalone Kind by mapping 1, 2 and 3 back to the enum members. The result comes
	/// only from the number on the wire.
	/// </summary>
	private static App.Models.CharacterEpisode.Kind Read(App.Models.CharacterEpisode.Kind value, ProtoReader reader)
	{
		int genEnum = reader.ReadInt32();
		switch(genEnum) {
			case 1: return App.Models.CharacterEpisode.Kind.Episode1;
			case 2: return App.Models.CharacterEpisode.Kind.Episode2;
			case 3: return App.Models.CharacterEpisode.Kind.Secret;
			default: reader.ThrowEnumException(typeof(App.Models.CharacterEpisode.Kind), genEnum); break;
		}
		// Only reached after ThrowEnumException for an unmapped number; it gives the method a
		// return value on every path.
		return default(App.Models.CharacterEpisode.Kind);
	}
	
}
