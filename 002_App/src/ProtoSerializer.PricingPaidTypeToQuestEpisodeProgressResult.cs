/*
 * Protobuf serializers for the quest models: each model has a Write and Read pair, and PaidType
 * and EpisodeProgressType have enum-value readers. Each Write rejects subclasses, then writes
 * fields in ascending field-number order. It wraps nested messages between StartSubItem and
 * EndSubItem so their length prefix can be filled in, and finishes by writing back any stored
 * extension data. Each Read loops over field headers until the current message or sub-item ends,
 * creating the target object on the first field it meets and registering it with NoteObject.
 * Fields it does not recognise are kept as extension data. Nested fields call the Read overload
 * for the child type while the reader is bounded to that child's bytes. Reads and writes share
 * only the ProtoReader or ProtoWriter position, so every StartSubItem must be matched by its
 * EndSubItem before the next field is handled.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// The wire numbers 0 to 6 map in order, so 3 reads as SUB_CURRENCY. Any other number makes
	/// ThrowEnumException throw, so the return after it is not reached.
	/// </summary>
	private static App.Models.Pricing.PaidType Read(App.Models.Pricing.PaidType value, ProtoReader source)
	{
		App.Models.Pricing.PaidType result = default(App.Models.Pricing.PaidType);
		// Only the varint enum value is consumed here, so the field header must already have been
		// read by whoever called this overload.
		int number = source.ReadInt32();
		switch (number)
		{
		case 0:
			return App.Models.Pricing.PaidType.REAL_MONEY;
		case 1:
			return App.Models.Pricing.PaidType.CURRENCY_PAID_ONLY;
		case 2:
			return App.Models.Pricing.PaidType.CURRENCY;
		case 3:
			return App.Models.Pricing.PaidType.SUB_CURRENCY;
		case 4:
			return App.Models.Pricing.PaidType.GOLD;
		case 5:
			return App.Models.Pricing.PaidType.ITEM;
		case 6:
			return App.Models.Pricing.PaidType.PVP_POINT;
		default:
			source.ThrowEnumException(typeof(App.Models.Pricing.PaidType), number);
			return result;
		}
	}

	/// <summary>
	/// Writes a Quest. Its scalar fields and two optional nested messages are written in order 1 to
	/// 7, then its extension data.
	/// </summary>
	private static void Write(App.Models.Quest instance, ProtoWriter writer)
	{
		// The exact-type test makes a subclass throw instead of being written as a plain Quest,
		// because only Quest's own fields are known here.
		if ((object)instance.GetType() != typeof(App.Models.Quest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Quest), instance.GetType());
		}
		// id is written even when it is 0, so field 1 is always present on the wire.
		int value = instance.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(value, writer);
		string value2 = instance.type;
		// A null string is left out entirely, so a later Read into an existing object keeps that
		// object's previous value for this field.
		if (value2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(value2, writer);
		}
		string value3 = instance.name;
		if (value3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(value3, writer);
		}
		// Both booleans are always written, each as a varint of 0 or 1.
		bool value4 = instance.isNew;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(value4, writer);
		bool value5 = instance.isCleared;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(value5, writer);
		App.Models.QuestEpisode episode = instance.episode;
		// One token variable serves both nested fields; each is consumed by EndSubItem before it
		// is reassigned.
		SubItemToken token;
		if (episode != null)
		{
			// WireType.String marks a length-delimited field. StartSubItem opens space for the
			// length, the nested Write fills the body, and EndSubItem closes it; moving Write
			// outside this pair would corrupt the length.
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			token = ProtoWriter.StartSubItem(episode, writer);
			Write(episode, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		App.Models.QuestBattle battle = instance.battle;
		if (battle != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			token = ProtoWriter.StartSubItem(battle, writer);
			Write(battle, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Unknown fields captured by an earlier Read are written back here, so a read-then-write
		// round trip keeps them.
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a Quest, merging into the given instance when it is not null or creating one
	/// otherwise.
	/// </summary>
	private static App.Models.Quest Read(App.Models.Quest instance, ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 when the current message or sub-item has no more bytes, which
		// ends the loop.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				// The object is created before the value is read, so it is registered with the
				// reader before any nested content is processed.
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				instance.id = source.ReadInt32();
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				// A null result leaves any existing name or type untouched rather than clearing
				// it.
				if (text != null)
				{
					instance.type = text;
				}
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.name = text;
				}
				break;
			}
			case 4:
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				instance.isNew = source.ReadBoolean();
				break;
			case 5:
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				instance.isCleared = source.ReadBoolean();
				break;
			case 6:
			{
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				// The child is read inside the sub-item bounds. Passing the current episode lets
				// the new bytes merge into it instead of replacing it.
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.QuestEpisode questEpisode = Read(instance.episode, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.QuestEpisode questEpisode2 = questEpisode;
				if (questEpisode2 != null)
				{
					instance.episode = questEpisode2;
				}
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.QuestBattle questBattle = Read(instance.battle, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.QuestBattle questBattle2 = questBattle;
				if (questBattle2 != null)
				{
					instance.battle = questBattle2;
				}
				break;
			}
			// Unknown field numbers are stored on the instance as extension data for a later Write
			// to emit.
			default:
				if (instance == null)
				{
					instance = new App.Models.Quest();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		// An empty message still yields a new default Quest, so this method never returns null.
		if (instance == null)
		{
			instance = new App.Models.Quest();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a QuestBattle. It combines nested messages, three repeated message lists, a repeated
	/// bool list and one optional int.
	/// </summary>
	private static void Write(App.Models.QuestBattle instance, ProtoWriter writer)
	{
		if ((object)instance.GetType() != typeof(App.Models.QuestBattle))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.QuestBattle), instance.GetType());
		}
		int value = instance.battleId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(value, writer);
		App.Models.QuestMana questMana = instance.questMana;
		SubItemToken token;
		if (questMana != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(questMana, writer);
			Write(questMana, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		App.Models.Mana recommendedMana = instance.recommendedMana;
		if (recommendedMana != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			token = ProtoWriter.StartSubItem(recommendedMana, writer);
			Write(recommendedMana, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Each list element gets its own field-4 header and sub-item. An empty list and a null
		// list both produce no bytes.
		List<App.Models.AdmissionConsume> admissionConsumes = instance.admissionConsumes;
		if (admissionConsumes != null)
		{
			List<App.Models.AdmissionConsume> list = admissionConsumes;
			foreach (App.Models.AdmissionConsume item in list)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<App.Models.AdmissionCondition> admissionConditions = instance.admissionConditions;
		if (admissionConditions != null)
		{
			List<App.Models.AdmissionCondition> list2 = admissionConditions;
			foreach (App.Models.AdmissionCondition item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				token = ProtoWriter.StartSubItem(item2, writer);
				Write(item2, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<App.Models.Achievement> achievements = instance.achievements;
		if (achievements != null)
		{
			List<App.Models.Achievement> list3 = achievements;
			foreach (App.Models.Achievement item3 in list3)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				token = ProtoWriter.StartSubItem(item3, writer);
				Write(item3, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Booleans are written unpacked: one field-7 varint header per value, so three values
		// write three headers.
		List<bool> havingAchievements = instance.HavingAchievements;
		if (havingAchievements != null)
		{
			List<bool> list4 = havingAchievements;
			foreach (bool item4 in list4)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(item4, writer);
			}
		}
		App.Models.ChallengeLimit challengeLimit = instance.challengeLimit;
		if (challengeLimit != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			token = ProtoWriter.StartSubItem(challengeLimit, writer);
			Write(challengeLimit, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		App.Models.OpenTimeLimit openTimeLimit = instance.openTimeLimit;
		if (openTimeLimit != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			token = ProtoWriter.StartSubItem(openTimeLimit, writer);
			Write(openTimeLimit, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int questGroupID = instance.questGroupID;
		// questGroupID is the only int in this file that is skipped when zero. For example, 0
		// writes nothing, while 5 writes header 10 followed by varint 5.
		if (questGroupID != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(questGroupID, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a QuestBattle field by field. The same field number may appear many times for the
	/// repeated fields 4 to 7.
	/// </summary>
	private static App.Models.QuestBattle Read(App.Models.QuestBattle instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				instance.battleId = source.ReadInt32();
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.QuestMana questMana = Read(instance.questMana, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.QuestMana questMana2 = questMana;
				if (questMana2 != null)
				{
					instance.questMana = questMana2;
				}
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.Mana mana = Read(instance.recommendedMana, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.Mana mana2 = mana;
				if (mana2 != null)
				{
					instance.recommendedMana = mana2;
				}
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				List<App.Models.AdmissionConsume> obj = instance.admissionConsumes ?? new List<App.Models.AdmissionConsume>();
				// The current field number is saved so that TryReadFieldHeader continues only
				// while the next header repeats it. For fields 4, 4, 5, the loop reads two items
				// and leaves the field-5 header for the outer switch.
				int fieldNumber2 = source.FieldNumber;
				do
				{
					List<App.Models.AdmissionConsume> list = obj;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each element is read into a fresh object by passing null, so elements never
					// share state.
					App.Models.AdmissionConsume item = Read((App.Models.AdmissionConsume)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				List<App.Models.AdmissionCondition> obj2 = instance.admissionConditions ?? new List<App.Models.AdmissionCondition>();
				int fieldNumber2 = source.FieldNumber;
				do
				{
					List<App.Models.AdmissionCondition> list2 = obj2;
					SubItemToken token = ProtoReader.StartSubItem(source);
					App.Models.AdmissionCondition item2 = Read((App.Models.AdmissionCondition)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(item2);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				List<App.Models.Achievement> obj3 = instance.achievements ?? new List<App.Models.Achievement>();
				int fieldNumber2 = source.FieldNumber;
				do
				{
					List<App.Models.Achievement> list3 = obj3;
					SubItemToken token = ProtoReader.StartSubItem(source);
					App.Models.Achievement item3 = Read((App.Models.Achievement)null, source);
					ProtoReader.EndSubItem(token, source);
					list3.Add(item3);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				List<bool> obj4 = instance.HavingAchievements ?? new List<bool>();
				// Both encodings are accepted. Plain varint entries are read one per header. A
				// length-delimited entry is a packed block, where HasSubValue stays true until its
				// bytes run out; for example, packed bytes 01 00 01 give true, false, true.
				if (source.WireType != WireType.String)
				{
					int fieldNumber2 = source.FieldNumber;
					do
					{
						obj4.Add(source.ReadBoolean());
					}
					while (source.TryReadFieldHeader(fieldNumber2));
					break;
				}
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source))
				{
					obj4.Add(source.ReadBoolean());
				}
				ProtoReader.EndSubItem(token, source);
				break;
			}
			case 8:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.ChallengeLimit challengeLimit = Read(instance.challengeLimit, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.ChallengeLimit challengeLimit2 = challengeLimit;
				if (challengeLimit2 != null)
				{
					instance.challengeLimit = challengeLimit2;
				}
				break;
			}
			case 9:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.OpenTimeLimit openTimeLimit = Read(instance.openTimeLimit, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.OpenTimeLimit openTimeLimit2 = openTimeLimit;
				if (openTimeLimit2 != null)
				{
					instance.openTimeLimit = openTimeLimit2;
				}
				break;
			}
			case 10:
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				// An explicit 0 on the wire is accepted here, even though Write never sends one.
				instance.questGroupID = source.ReadInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new App.Models.QuestBattle();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new App.Models.QuestBattle();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a QuestEpisode. scenarioId and number are always sent, name only when it is not null,
	/// and each cost entry as its own field-4 sub-item.
	/// </summary>
	private static void Write(App.Models.QuestEpisode instance, ProtoWriter writer)
	{
		if ((object)instance.GetType() != typeof(App.Models.QuestEpisode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.QuestEpisode), instance.GetType());
		}
		int value = instance.scenarioId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(value, writer);
		int value2 = instance.number;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(value2, writer);
		string value3 = instance.name;
		if (value3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(value3, writer);
		}
		List<App.Models.AdmissionConsume> admissionConsumes = instance.admissionConsumes;
		if (admissionConsumes != null)
		{
			List<App.Models.AdmissionConsume> list = admissionConsumes;
			foreach (App.Models.AdmissionConsume item in list)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a QuestEpisode with the same header loop, lazy creation and extension-data fallback as
	/// the other readers.
	/// </summary>
	private static App.Models.QuestEpisode Read(App.Models.QuestEpisode instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new App.Models.QuestEpisode();
					ProtoReader.NoteObject(instance, source);
				}
				instance.scenarioId = source.ReadInt32();
				break;
			case 2:
				if (instance == null)
				{
					instance = new App.Models.QuestEpisode();
					ProtoReader.NoteObject(instance, source);
				}
				instance.number = source.ReadInt32();
				break;
			case 3:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestEpisode();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.name = text;
				}
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestEpisode();
					ProtoReader.NoteObject(instance, source);
				}
				List<App.Models.AdmissionConsume> obj = instance.admissionConsumes ?? new List<App.Models.AdmissionConsume>();
				// As in QuestBattle, consecutive field-4 entries are consumed in one pass, and a
				// later non-adjacent field 4 re-enters this case.
				int fieldNumber2 = source.FieldNumber;
				do
				{
					List<App.Models.AdmissionConsume> list = obj;
					SubItemToken token = ProtoReader.StartSubItem(source);
					App.Models.AdmissionConsume item = Read((App.Models.AdmissionConsume)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			default:
				if (instance == null)
				{
					instance = new App.Models.QuestEpisode();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new App.Models.QuestEpisode();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a QuestEpisodeProgressParameter: chapterId as field 1, then the progress enum as a
	/// mapped varint in field 2.
	/// </summary>
	private static void Write(App.Models.QuestEpisodeProgressParameter instance, ProtoWriter writer)
	{
		if ((object)instance.GetType() != typeof(App.Models.QuestEpisodeProgressParameter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.QuestEpisodeProgressParameter), instance.GetType());
		}
		// chapterId is always written, including 0.
		int value = instance.chapterId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(value, writer);
		// Field 2 is always written, so every instance must hold Start or Complete or Write throws.
		// Complete goes out as the varint 9.
		App.Models.QuestEpisodeProgressParameter.EpisodeProgressType episodeProgress = instance.episodeProgress;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		switch (episodeProgress)
		{
		case App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Start:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Complete:
			ProtoWriter.WriteInt32(9, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, episodeProgress);
			break;
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a QuestEpisodeProgressParameter. The enum in field 2 is decoded through the same 1 and
	/// 9 mapping that Write uses.
	/// </summary>
	private static App.Models.QuestEpisodeProgressParameter Read(App.Models.QuestEpisodeProgressParameter instance, ProtoReader source)
	{
		// This local only ever receives Start or Complete before it is stored, because any other
		// wire number throws first.
		App.Models.QuestEpisodeProgressParameter.EpisodeProgressType episodeProgressType = default(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType);
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new App.Models.QuestEpisodeProgressParameter();
					ProtoReader.NoteObject(instance, source);
				}
				instance.chapterId = source.ReadInt32();
				break;
			case 2:
			{
				if (instance == null)
				{
					instance = new App.Models.QuestEpisodeProgressParameter();
					ProtoReader.NoteObject(instance, source);
				}
				// The wire value selects the enum member: 1 becomes Start and 9 becomes Complete.
				// Any other number, such as 0 or 2, throws instead of producing an unnamed enum
				// value.
				int number = source.ReadInt32();
				switch (number)
				{
				case 1:
					episodeProgressType = App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Start;
					break;
				case 9:
					episodeProgressType = App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Complete;
					break;
				default:
					source.ThrowEnumException(typeof(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType), number);
					break;
				}
				instance.episodeProgress = episodeProgressType;
				break;
			}
			default:
				if (instance == null)
				{
					instance = new App.Models.QuestEpisodeProgressParameter();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new App.Models.QuestEpisodeProgressParameter();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes the enum on its own under field number 1, using the same mapping as field 2 of the
	/// parameter message, so Complete is sent as varint 9.
	/// </summary>
	private static void Write(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType value, ProtoWriter source)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, source);
		switch (value)
		{
		case App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Start:
			ProtoWriter.WriteInt32(1, source);
			break;
		case App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Complete:
			ProtoWriter.WriteInt32(9, source);
			break;
		default:
			ProtoWriter.ThrowEnumException(source, value);
			break;
		}
	}

	/// <summary>
	/// Mirror of the standalone enum writer: the varint 1 or 9 maps back to Start or Complete, and
	/// anything else throws.
	/// </summary>
	private static App.Models.QuestEpisodeProgressParameter.EpisodeProgressType Read(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType value, ProtoReader source)
	{
		App.Models.QuestEpisodeProgressParameter.EpisodeProgressType result = default(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType);
		int number = source.ReadInt32();
		switch (number)
		{
		case 1:
			return App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Start;
		case 9:
			return App.Models.QuestEpisodeProgressParameter.EpisodeProgressType.Complete;
		default:
			source.ThrowEnumException(typeof(App.Models.QuestEpisodeProgressParameter.EpisodeProgressType), number);
			return result;
		}
	}

	/// <summary>
	/// QuestEpisodeProgressResult has no fields of its own, so after the type check only the
	/// extension data it carries is written.
	/// </summary>
	private static void Write(App.Models.QuestEpisodeProgressResult instance, ProtoWriter writer)
	{
		if ((object)instance.GetType() != typeof(App.Models.QuestEpisodeProgressResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.QuestEpisodeProgressResult), instance.GetType());
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Every incoming field, whatever its number, is kept as extension data, because this type
	/// declares no fields to read into.
	/// </summary>
	private static App.Models.QuestEpisodeProgressResult Read(App.Models.QuestEpisodeProgressResult instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				instance = new App.Models.QuestEpisodeProgressResult();
				ProtoReader.NoteObject(instance, source);
			}
			source.AppendExtensionData(instance);
		}
		// With no fields present the result is a new, empty instance, never null.
		if (instance == null)
		{
			instance = new App.Models.QuestEpisodeProgressResult();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
}
