/*
 * Serializers for mission, reward and my-page models, written field by field against
 * protobuf-net's ProtoWriter and ProtoReader inside the partial ProtoSerializer type model. Each
 * Write overload first rejects subclasses. It then emits known fields in rising field-number order
 * and finishes by appending any stored extension data. Each Read overload loops over field headers
 * until the reader reports none left. It creates and registers the instance on the first field it
 * meets, and keeps unknown fields as extension data. Nested messages go between StartSubItem and
 * EndSubItem and recurse into the overload for the child type. The reward ContentType enum is
 * mapped to and from wire values 1 to 4, and any other value throws.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Merges fields into the given MissionMaster, or into a new one if the caller passes null: id
	/// (1), resourceID (2), description (3), requiredCount (4) and the nested reward (5). The loop
	/// ends when ReadFieldHeader returns 0, which happens at the end of the stream or of the
	/// enclosing sub-item. A field that appears twice keeps its last value.
	/// </summary>
	private static App.Models.MissionMaster Read(App.Models.MissionMaster instance, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				// The instance is created lazily on the first field, so a caller that supplies an
				// object gets that same object back. NoteObject records the new object with the
				// reader before any field is assigned to it.
				if (instance == null)
				{
					App.Models.MissionMaster missionMaster = new App.Models.MissionMaster();
					ProtoReader.NoteObject(missionMaster, source);
					instance = missionMaster;
				}
				instance.id = source.ReadUInt32();
				continue;
			case 2:
				if (instance == null)
				{
					App.Models.MissionMaster missionMaster2 = new App.Models.MissionMaster();
					ProtoReader.NoteObject(missionMaster2, source);
					instance = missionMaster2;
				}
				{
					string text = source.ReadString();
					// A null result leaves the previous value in place, so a merge into an
					// existing object does not clear it.
					if (text != null)
					{
						instance.resourceID = text;
					}
					continue;
				}
			case 3:
			{
				if (instance == null)
				{
					App.Models.MissionMaster missionMaster3 = new App.Models.MissionMaster();
					ProtoReader.NoteObject(missionMaster3, source);
					instance = missionMaster3;
				}
				string text2 = source.ReadString();
				if (text2 != null)
				{
					instance.description = text2;
				}
				continue;
			}
			case 4:
				if (instance == null)
				{
					App.Models.MissionMaster missionMaster4 = new App.Models.MissionMaster();
					ProtoReader.NoteObject(missionMaster4, source);
					instance = missionMaster4;
				}
				instance.requiredCount = source.ReadUInt32();
				continue;
			case 5:
			{
				if (instance == null)
				{
					App.Models.MissionMaster missionMaster5 = new App.Models.MissionMaster();
					ProtoReader.NoteObject(missionMaster5, source);
					instance = missionMaster5;
				}
				// The current reward is passed in so the nested read merges into it rather than
				// replacing it. StartSubItem limits the reader to the child's length-prefixed
				// bytes, so the recursive loop stops at the child's end. EndSubItem must then be
				// called with the same token to return to the parent.
				App.Models.MissionReward missionReward = instance.reward;
				SubItemToken token = ProtoReader.StartSubItem(source);
				App.Models.MissionReward obj = Read(missionReward, source);
				ProtoReader.EndSubItem(token, source);
				App.Models.MissionReward missionReward2 = obj;
				if (missionReward2 != null)
				{
					instance.reward = missionReward2;
				}
				continue;
			}
			}
			// Field numbers not matched by the switch fall through to here. Their raw bytes are
			// kept on the instance, and a later Write re-emits them through AppendExtensionData.
			if (instance == null)
			{
				App.Models.MissionMaster missionMaster6 = new App.Models.MissionMaster();
				ProtoReader.NoteObject(missionMaster6, source);
				instance = missionMaster6;
			}
			source.AppendExtensionData(instance);
		}
		// A message with no fields at all still produces a non-null, registered instance.
		if (instance == null)
		{
			App.Models.MissionMaster missionMaster7 = new App.Models.MissionMaster();
			ProtoReader.NoteObject(missionMaster7, source);
			instance = missionMaster7;
		}
		return instance;
	}

	/// <summary>
	/// Writes each mission id under its own field-1 header as a varint, which is the unpacked
	/// repeated form. For ids [3, 7] this gives header 1, 3, header 1, 7. A null or empty list
	/// writes no field 1 at all.
	/// </summary>
	private static void Write(App.Models.MissionReceiveRewardParameter instance, ProtoWriter writer)
	{
		// Only the exact type is handled; a derived instance throws here rather than losing its
		// extra fields silently.
		if (instance.GetType() != typeof(App.Models.MissionReceiveRewardParameter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MissionReceiveRewardParameter), instance.GetType());
		}
		List<int> missionIds = instance.missionIds;
		if (missionIds != null)
		{
			foreach (int item in missionIds)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(item, writer);
			}
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Accepts field 1 in both repeated encodings: a run of separate varints, or one packed
	/// length-delimited block. Any other field number goes to extension data.
	/// </summary>
	private static App.Models.MissionReceiveRewardParameter Read(App.Models.MissionReceiveRewardParameter instance, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (instance == null)
				{
					App.Models.MissionReceiveRewardParameter missionReceiveRewardParameter = new App.Models.MissionReceiveRewardParameter();
					ProtoReader.NoteObject(missionReceiveRewardParameter, source);
					instance = missionReceiveRewardParameter;
				}
				source.AppendExtensionData(instance);
				continue;
			}
			if (instance == null)
			{
				App.Models.MissionReceiveRewardParameter missionReceiveRewardParameter2 = new App.Models.MissionReceiveRewardParameter();
				ProtoReader.NoteObject(missionReceiveRewardParameter2, source);
				instance = missionReceiveRewardParameter2;
			}
			List<int> list = instance.missionIds;
			if (list == null)
			{
				list = new List<int>();
			}
			// A non-String wire type means the unpacked form. After the first value,
			// TryReadFieldHeader consumes the next header only if it carries the same field
			// number. A run such as 1:3, 1:7 is therefore read in one pass, and a different field
			// is left for the outer loop.
			if (source.WireType != WireType.String)
			{
				int fieldNumber = source.FieldNumber;
				do
				{
					list.Add(source.ReadInt32());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				continue;
			}
			// The String wire type means the packed form: one length-prefixed block of varints.
			// HasSubValue stays true while bytes remain in that block.
			SubItemToken token = ProtoReader.StartSubItem(source);
			while (ProtoReader.HasSubValue(WireType.Variant, source))
			{
				list.Add(source.ReadInt32());
			}
			ProtoReader.EndSubItem(token, source);
		}
		if (instance == null)
		{
			App.Models.MissionReceiveRewardParameter missionReceiveRewardParameter3 = new App.Models.MissionReceiveRewardParameter();
			ProtoReader.NoteObject(missionReceiveRewardParameter3, source);
			instance = missionReceiveRewardParameter3;
		}
		return instance;
	}

	/// <summary>
	/// Writes a MissionReward. The int fields id (1), grade (3) and count (5) are written even when
	/// zero. The strings resourceID (2) and name (4) are skipped only when null, so an empty string
	/// still goes on the wire. The type enum (6) is always written.
	/// </summary>
	private static void Write(App.Models.MissionReward instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(App.Models.MissionReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MissionReward), instance.GetType());
		}
		int id = instance.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		string resourceID = instance.resourceID;
		if (resourceID != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(resourceID, writer);
		}
		int grade = instance.grade;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(grade, writer);
		string name = instance.name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		int count = instance.count;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt32(count, writer);
		// The field header is written before the switch, so an unmapped value throws after the
		// header has already been emitted.
		App.Models.MissionReward.ContentType contentType = instance.type;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		// Item, Equipment, Character and BillingCurrency map to 1, 2, 3 and 4. Any other enum
		// value throws instead of writing a raw number.
		switch (contentType)
		{
		case App.Models.MissionReward.ContentType.Item:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case App.Models.MissionReward.ContentType.Equipment:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case App.Models.MissionReward.ContentType.Character:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case App.Models.MissionReward.ContentType.BillingCurrency:
			ProtoWriter.WriteInt32(4, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, contentType);
			break;
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads MissionReward fields 1 to 6 into the given or a lazily created instance, with the same
	/// merge and extension-data rules as the other readers.
	/// </summary>
	private static App.Models.MissionReward Read(App.Models.MissionReward instance, ProtoReader source)
	{
		// Declared outside the loop and assigned only in the field-6 branch. Each field-6 read
		// ends by assigning this value to instance.type or by throwing.
		App.Models.MissionReward.ContentType contentType = default(App.Models.MissionReward.ContentType);
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
			case 1:
				if (instance == null)
				{
					App.Models.MissionReward missionReward = new App.Models.MissionReward();
					ProtoReader.NoteObject(missionReward, source);
					instance = missionReward;
				}
				instance.id = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					App.Models.MissionReward missionReward2 = new App.Models.MissionReward();
					ProtoReader.NoteObject(missionReward2, source);
					instance = missionReward2;
				}
				{
					string text = source.ReadString();
					if (text != null)
					{
						instance.resourceID = text;
					}
					continue;
				}
			case 3:
				if (instance == null)
				{
					App.Models.MissionReward missionReward3 = new App.Models.MissionReward();
					ProtoReader.NoteObject(missionReward3, source);
					instance = missionReward3;
				}
				instance.grade = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					App.Models.MissionReward missionReward4 = new App.Models.MissionReward();
					ProtoReader.NoteObject(missionReward4, source);
					instance = missionReward4;
				}
				{
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.name = text2;
					}
					continue;
				}
			case 5:
				if (instance == null)
				{
					App.Models.MissionReward missionReward5 = new App.Models.MissionReward();
					ProtoReader.NoteObject(missionReward5, source);
					instance = missionReward5;
				}
				instance.count = source.ReadInt32();
				continue;
			case 6:
				if (instance == null)
				{
					App.Models.MissionReward missionReward6 = new App.Models.MissionReward();
					ProtoReader.NoteObject(missionReward6, source);
					instance = missionReward6;
				}
				// Wire values 1 to 4 map back to the four content types. A value such as 9 throws
				// rather than being stored as an undefined enum member.
				num = source.ReadInt32();
				switch (num)
				{
				case 1:
					contentType = App.Models.MissionReward.ContentType.Item;
					break;
				case 2:
					contentType = App.Models.MissionReward.ContentType.Equipment;
					break;
				case 3:
					contentType = App.Models.MissionReward.ContentType.Character;
					break;
				case 4:
					contentType = App.Models.MissionReward.ContentType.BillingCurrency;
					break;
				default:
					source.ThrowEnumException(typeof(App.Models.MissionReward.ContentType), num);
					break;
				}
				instance.type = contentType;
				continue;
			}
			if (instance == null)
			{
				App.Models.MissionReward missionReward7 = new App.Models.MissionReward();
				ProtoReader.NoteObject(missionReward7, source);
				instance = missionReward7;
			}
			source.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			App.Models.MissionReward missionReward8 = new App.Models.MissionReward();
			ProtoReader.NoteObject(missionReward8, source);
			instance = missionReward8;
		}
		return instance;
	}

	/// <summary>
	/// Writes a ContentType on its own, under field header 1, using the same 1 to 4 mapping as the
	/// type field of MissionReward.
	/// </summary>
	private static void Write(App.Models.MissionReward.ContentType value, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value)
		{
		case App.Models.MissionReward.ContentType.Item:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case App.Models.MissionReward.ContentType.Equipment:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case App.Models.MissionReward.ContentType.Character:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case App.Models.MissionReward.ContentType.BillingCurrency:
			ProtoWriter.WriteInt32(4, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}

	/// <summary>
	/// The incoming value is ignored. One int32 is read and mapped, so 3 yields Character, and a
	/// number outside 1 to 4 throws.
	/// </summary>
	private static App.Models.MissionReward.ContentType Read(App.Models.MissionReward.ContentType instance, ProtoReader source)
	{
		App.Models.MissionReward.ContentType result = default(App.Models.MissionReward.ContentType);
		int num = source.ReadInt32();
		switch (num)
		{
		case 1:
			result = App.Models.MissionReward.ContentType.Item;
			break;
		case 2:
			result = App.Models.MissionReward.ContentType.Equipment;
			break;
		case 3:
			result = App.Models.MissionReward.ContentType.Character;
			break;
		case 4:
			result = App.Models.MissionReward.ContentType.BillingCurrency;
			break;
		default:
			source.ThrowEnumException(typeof(App.Models.MissionReward.ContentType), num);
			break;
		}
		return result;
	}

	/// <summary>
	/// Writes the my-page payload. The character (1), notification summary (3) and game user (5)
	/// are each written as length-prefixed sub-messages, and each is skipped when null. Banners (2)
	/// get one sub-message per element. The three flags 6, 7 and 10 are written even when false.
	/// </summary>
	private static void Write(App.Models.Mypage instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(App.Models.Mypage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Mypage), instance.GetType());
		}
		App.Models.MypageCharacter mypageCharacter = instance.mypageCharacter;
		if (mypageCharacter != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// StartSubItem opens a length-prefixed block for the child, and EndSubItem with the
			// same token closes it after the recursive Write has filled in the content.
			SubItemToken token = ProtoWriter.StartSubItem(mypageCharacter, writer);
			Write(mypageCharacter, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		List<App.Models.MypageBanner> mypageBanners = instance.mypageBanners;
		if (mypageBanners != null)
		{
			foreach (App.Models.MypageBanner item in mypageBanners)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		App.Models.NotificationSummary notificationSummary = instance.notificationSummary;
		if (notificationSummary != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(notificationSummary, writer);
			Write(notificationSummary, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		App.Models.GameUser gameUser = instance.gameUser;
		if (gameUser != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(gameUser, writer);
			Write(gameUser, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		bool beginnerMissionCanReceiveReward = instance.beginnerMissionCanReceiveReward;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(beginnerMissionCanReceiveReward, writer);
		bool isBeginnerMissionOpen = instance.isBeginnerMissionOpen;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(isBeginnerMissionOpen, writer);
		bool hasNewDistribution = instance.hasNewDistribution;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(hasNewDistribution, writer);
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads the my-page payload. Single nested messages are merged into the existing child
	/// objects, and repeated banners are read one sub-message at a time. Flags 6, 7 and 10 are read
	/// as booleans, and unmatched fields go to extension data.
	/// </summary>
	private static App.Models.Mypage Read(App.Models.Mypage instance, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					App.Models.Mypage mypage = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage, source);
					instance = mypage;
				}
				App.Models.MypageCharacter mypageCharacter = instance.mypageCharacter;
				SubItemToken token2 = ProtoReader.StartSubItem(source);
				// The existing character is handed to the child reader, so its fields are updated
				// in place. A null return leaves the current value untouched.
				App.Models.MypageCharacter obj2 = Read(mypageCharacter, source);
				ProtoReader.EndSubItem(token2, source);
				App.Models.MypageCharacter mypageCharacter2 = obj2;
				if (mypageCharacter2 != null)
				{
					instance.mypageCharacter = mypageCharacter2;
				}
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					App.Models.Mypage mypage2 = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage2, source);
					instance = mypage2;
				}
				List<App.Models.MypageBanner> list = instance.mypageBanners;
				if (list == null)
				{
					list = new List<App.Models.MypageBanner>();
				}
				// Each banner element is read with a null instance, so every element becomes a
				// fresh object. The do-while keeps going while the next header repeats field 2.
				int fieldNumber = source.FieldNumber;
				do
				{
					List<App.Models.MypageBanner> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					App.Models.MypageBanner item = Read((App.Models.MypageBanner)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					App.Models.Mypage mypage3 = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage3, source);
					instance = mypage3;
				}
				App.Models.NotificationSummary notificationSummary = instance.notificationSummary;
				SubItemToken token3 = ProtoReader.StartSubItem(source);
				App.Models.NotificationSummary obj3 = Read(notificationSummary, source);
				ProtoReader.EndSubItem(token3, source);
				App.Models.NotificationSummary notificationSummary2 = obj3;
				if (notificationSummary2 != null)
				{
					instance.notificationSummary = notificationSummary2;
				}
				continue;
			}
			case 5:
			{
				if (instance == null)
				{
					App.Models.Mypage mypage4 = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage4, source);
					instance = mypage4;
				}
				App.Models.GameUser gameUser = instance.gameUser;
				SubItemToken token4 = ProtoReader.StartSubItem(source);
				App.Models.GameUser obj4 = Read(gameUser, source);
				ProtoReader.EndSubItem(token4, source);
				App.Models.GameUser gameUser2 = obj4;
				if (gameUser2 != null)
				{
					instance.gameUser = gameUser2;
				}
				continue;
			}
			case 6:
				if (instance == null)
				{
					App.Models.Mypage mypage5 = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage5, source);
					instance = mypage5;
				}
				instance.beginnerMissionCanReceiveReward = source.ReadBoolean();
				continue;
			case 7:
				if (instance == null)
				{
					App.Models.Mypage mypage6 = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage6, source);
					instance = mypage6;
				}
				instance.isBeginnerMissionOpen = source.ReadBoolean();
				continue;
			case 10:
				if (instance == null)
				{
					App.Models.Mypage mypage7 = new App.Models.Mypage();
					ProtoReader.NoteObject(mypage7, source);
					instance = mypage7;
				}
				instance.hasNewDistribution = source.ReadBoolean();
				continue;
			}
			if (instance == null)
			{
				App.Models.Mypage mypage8 = new App.Models.Mypage();
				ProtoReader.NoteObject(mypage8, source);
				instance = mypage8;
			}
			source.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			App.Models.Mypage mypage9 = new App.Models.Mypage();
			ProtoReader.NoteObject(mypage9, source);
			instance = mypage9;
		}
		return instance;
	}

	/// <summary>
	/// Writes a banner. The id (1) is always written. linkID (4), priorityIndex (5) and startAt (6)
	/// are omitted when 0, so a reader sees them at their default. The strings resourceID (2) and
	/// linkTarget (3) are skipped only when null.
	/// </summary>
	private static void Write(App.Models.MypageBanner instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(App.Models.MypageBanner))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MypageBanner), instance.GetType());
		}
		uint id = instance.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		string resourceID = instance.resourceID;
		if (resourceID != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(resourceID, writer);
		}
		string linkTarget = instance.linkTarget;
		if (linkTarget != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(linkTarget, writer);
		}
		uint linkID = instance.linkID;
		if (linkID != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(linkID, writer);
		}
		uint priorityIndex = instance.priorityIndex;
		if (priorityIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(priorityIndex, writer);
		}
		uint startAt = instance.startAt;
		if (startAt != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(startAt, writer);
		}
		string endAt = instance.endAt;
		// Unlike the other string fields of this type, endAt is also skipped when empty, so "" and
		// null look the same after a round trip.
		if (endAt != null && endAt != "")
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(endAt, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads banner fields 1 to 7 into the given or a lazily created instance. Omitted zero-valued
	/// fields simply keep whatever the instance already holds.
	/// </summary>
	private static App.Models.MypageBanner Read(App.Models.MypageBanner instance, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner, source);
					instance = mypageBanner;
				}
				uint num = source.ReadUInt32();
				instance.id = num;
				continue;
			}
			case 2:
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner2 = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner2, source);
					instance = mypageBanner2;
				}
				{
					string text = source.ReadString();
					if (text != null)
					{
						instance.resourceID = text;
					}
					continue;
				}
			case 3:
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner3 = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner3, source);
					instance = mypageBanner3;
				}
				{
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.linkTarget = text2;
					}
					continue;
				}
			case 4:
			{
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner4 = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner4, source);
					instance = mypageBanner4;
				}
				uint num = source.ReadUInt32();
				instance.linkID = num;
				continue;
			}
			case 5:
			{
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner5 = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner5, source);
					instance = mypageBanner5;
				}
				uint num = source.ReadUInt32();
				instance.priorityIndex = num;
				continue;
			}
			case 6:
			{
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner6 = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner6, source);
					instance = mypageBanner6;
				}
				uint num = source.ReadUInt32();
				instance.startAt = num;
				continue;
			}
			case 7:
				if (instance == null)
				{
					App.Models.MypageBanner mypageBanner7 = new App.Models.MypageBanner();
					ProtoReader.NoteObject(mypageBanner7, source);
					instance = mypageBanner7;
				}
				{
					string text3 = source.ReadString();
					if (text3 != null)
					{
						instance.endAt = text3;
					}
					continue;
				}
			}
			if (instance == null)
			{
				App.Models.MypageBanner mypageBanner8 = new App.Models.MypageBanner();
				ProtoReader.NoteObject(mypageBanner8, source);
				instance = mypageBanner8;
			}
			source.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			App.Models.MypageBanner mypageBanner9 = new App.Models.MypageBanner();
			ProtoReader.NoteObject(mypageBanner9, source);
			instance = mypageBanner9;
		}
		return instance;
	}

	/// <summary>
	/// Writes a character entry. characterGroupID (1) is always written. Each voice in the list
	/// becomes its own field-2 sub-message, and resourceID (3) is written only when it is neither
	/// null nor empty.
	/// </summary>
	private static void Write(App.Models.MypageCharacter instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(App.Models.MypageCharacter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MypageCharacter), instance.GetType());
		}
		uint characterGroupID = instance.characterGroupID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(characterGroupID, writer);
		List<App.Models.MypageCharacterVoice> mypageCharacterVoices = instance.mypageCharacterVoices;
		if (mypageCharacterVoices != null)
		{
			foreach (App.Models.MypageCharacterVoice item in mypageCharacterVoices)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		string resourceID = instance.resourceID;
		if (resourceID != null && resourceID != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(resourceID, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads characterGroupID (1), the repeated voices (2) and resourceID (3). Any other field
	/// number is kept as extension data.
	/// </summary>
	private static App.Models.MypageCharacter Read(App.Models.MypageCharacter instance, ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (instance == null)
				{
					App.Models.MypageCharacter mypageCharacter = new App.Models.MypageCharacter();
					ProtoReader.NoteObject(mypageCharacter, source);
					instance = mypageCharacter;
				}
				instance.characterGroupID = source.ReadUInt32();
				continue;
			case 2:
			{
				if (instance == null)
				{
					App.Models.MypageCharacter mypageCharacter2 = new App.Models.MypageCharacter();
					ProtoReader.NoteObject(mypageCharacter2, source);
					instance = mypageCharacter2;
				}
				List<App.Models.MypageCharacterVoice> list = instance.mypageCharacterVoices;
				if (list == null)
				{
					list = new List<App.Models.MypageCharacterVoice>();
				}
				// Voices are read as consecutive field-2 sub-messages. Each one starts from a null
				// instance, so the voice reader creates a new object for every element.
				int fieldNumber = source.FieldNumber;
				do
				{
					List<App.Models.MypageCharacterVoice> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					App.Models.MypageCharacterVoice item = Read((App.Models.MypageCharacterVoice)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				continue;
			}
			case 3:
				if (instance == null)
				{
					App.Models.MypageCharacter mypageCharacter3 = new App.Models.MypageCharacter();
					ProtoReader.NoteObject(mypageCharacter3, source);
					instance = mypageCharacter3;
				}
				{
					string text = source.ReadString();
					if (text != null)
					{
						instance.resourceID = text;
					}
					continue;
				}
			}
			if (instance == null)
			{
				App.Models.MypageCharacter mypageCharacter4 = new App.Models.MypageCharacter();
				ProtoReader.NoteObject(mypageCharacter4, source);
				instance = mypageCharacter4;
			}
			source.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			App.Models.MypageCharacter mypageCharacter5 = new App.Models.MypageCharacter();
			ProtoReader.NoteObject(mypageCharacter5, source);
			instance = mypageCharacter5;
		}
		return instance;
	}

	/// <summary>
	/// Writes a voice entry. id (1) and faceID (3) are always written, and the strings
	/// voiceFileName (4) and timing (5) are skipped when null. startAt (6) and endAt (7) are
	/// omitted when 0, while remainingStart (8) and remainingEnd (9) are written even when 0. So a
	/// zero startAt is absent from the output, but a zero remainingStart appears explicitly.
	/// </summary>
	private static void Write(App.Models.MypageCharacterVoice instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(App.Models.MypageCharacterVoice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.MypageCharacterVoice), instance.GetType());
		}
		uint id = instance.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(id, writer);
		uint faceID = instance.faceID;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(faceID, writer);
		string voiceFileName = instance.voiceFileName;
		if (voiceFileName != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(voiceFileName, writer);
		}
		string timing = instance.timing;
		if (timing != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(timing, writer);
		}
		uint startAt = instance.startAt;
		if (startAt != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(startAt, writer);
		}
		uint endAt = instance.endAt;
		if (endAt != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(endAt, writer);
		}
		uint remainingStart = instance.remainingStart;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(remainingStart, writer);
		uint remainingEnd = instance.remainingEnd;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(remainingEnd, writer);
		ProtoWriter.AppendExtensionData(instance, writer);
	}
}
