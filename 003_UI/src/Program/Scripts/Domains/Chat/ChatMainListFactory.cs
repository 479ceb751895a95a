/*
 * Turns a server list of chat index entries into a ChatMainList of ChatList rows, one row per
 * entry, in the same order. Each entry is either a guild chat or a personal chat. The is_guild
 * flag decides which of its two message objects supplies the IDs, text, icon and timestamp. The
 * elapsed-time label is worked out once here against the current clock, so a row's text stays the
 * same afterwards. MakeDummy and its helpers build random rows without any server data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Utils;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Chat
{
	public class ChatMainListFactory
	{
		/// <summary>
		/// Shared by the dummy builders to pick the row count, the row type and the time label.
		/// </summary>
		private static Random _random = new Random();
		/// <summary>
		/// Label templates used by ConvertElapsedTimeText; {0} receives the whole day, hour or
		/// minute count.
		/// </summary>
		private const string ELAPSED_TIME_3DAYS_AGO = "3日以上";
		private const string ELAPSED_TIME_1DAYS_AGO = "{0}日前";
		private const string ELAPSED_TIME_1HOUR_AGO = "{0}時間前";
		private const string ELAPSED_TIME_1MINUTE_AGO = "{0}分前";
		private const string ELAPSED_TIME_JUST_NOW = "0分前";

		public static ChatMainList Make(List<App.Models.ChatIndexMessage> protobufs)
		{
			Func<App.Models.ChatIndexMessage, ChatList> toChatList =
				(App.Models.ChatIndexMessage protobuf)
					=>
				{
					var chatListPartsType = protobuf.is_guild == false
						? ChatListPartsType.USER
						: ChatListPartsType.GUILD;
					var chatPersonalMessage = protobuf.chat_personal_message;
					var chatGuildMessage = protobuf.chat_guild_message;
					var opponentUserName = string.Empty;
					if (chatPersonalMessage != null)
					{
						// The other party's name is another_name when the logged-in user sent the
						// last message, otherwise the sender's name. Guild entries keep an empty
						// name.
						opponentUserName = chatPersonalMessage.sender_game_user_id ==
						                   MyData.MyData.GameUser.ID.Value
							? chatPersonalMessage.another_name
							: chatPersonalMessage.sender_name;
					}

					// Personal entries take the time from the personal message and guild entries
					// from the guild message; only the object selected by is_guild is read.
					var dateTime = protobuf.is_guild == false
						? chatPersonalMessage.created_datetime
						: chatGuildMessage.created_datetime;

					var chatName = protobuf.is_guild == false
						? Convert.ToString(chatPersonalMessage.icon_id)
						: string.Empty;

					// Guild rows carry the guild message ID and 0 as the personal ID, and personal
					// rows the reverse. The room slot holds guild_id or chatPersonalRoomID. The
					// guild name comes from the logged-in user's guild and is empty when there is
					// none.
					return new ChatList(chatListPartsType,
						protobuf.is_guild ? chatGuildMessage.id : 0,
						protobuf.is_guild ? 0 : chatPersonalMessage.id,
						protobuf.is_guild ? protobuf.guild_id : protobuf.chatPersonalRoomID,
						"Ch0000",
						chatName,
						"0",
						opponentUserName,
						0,
						protobuf.is_guild ? Convert.ToString(chatGuildMessage.icon_id) : string.Empty,
						"0",
						MyData.MyData.Guild == null
							? string.Empty
							: MyData.MyData.Guild
								.Name,
						protobuf.is_guild ? chatGuildMessage.message : chatPersonalMessage.message,
						ConvertElapsedTimeText(new UnixTime(dateTime)),
						protobuf.is_read);
				};

			var chatLists = protobufs.Select(toChatList).ToList();

			return new ChatMainList(chatLists);
		}

		/// <summary>
		/// Picks the largest unit that fits: three or more days gives the fixed label, one or two
		/// days the day count, then the hours component, then the minutes component, else the
		/// zero-minute label. For example, 26 hours ago has Days 1, giving the day template with 1;
		/// 90 minutes ago has Days 0 and Hours 1, giving the hour template with 1. A time in the
		/// future makes every component negative and falls through to the zero-minute label.
		/// </summary>
		private static string ConvertElapsedTimeText(DateTime time)
		{
			var nowTime = DateTime.Now.ToUniversalTime();
			var subTime = nowTime - time.ToUniversalTime();

			if (subTime.Days >= 3)
			{
				return ELAPSED_TIME_3DAYS_AGO;
			}
			else if (subTime.Days >= 1)
			{
				return string.Format(ELAPSED_TIME_1DAYS_AGO, subTime.Days);
			}
			else if (subTime.Hours >= 1)
			{
				return string.Format(ELAPSED_TIME_1HOUR_AGO, subTime.Hours);
			}
			else if (subTime.Minutes >= 1)
			{
				return string.Format(ELAPSED_TIME_1MINUTE_AGO, subTime.Minutes);
			}
			else
			{
				return ELAPSED_TIME_JUST_NOW;
			}
		}

		[Obsolete("ダミー生成　不要になったら削除")]
		public static ChatMainList MakeDummy()
		{
			return new ChatMainList(MakeChatListDummy());
		}

		[Obsolete("ダミー生成　不要になったら削除")]
		private static List<ChatList> MakeChatListDummy()
		{
			// Between 0 and 29 rows, since the upper bound of Next is exclusive.
			var count = _random.Next(0, 30);

			var chatLists = new List<ChatList>();

			for (var i = 0; i < count; i++)
			{
				chatLists
					.Add(new ChatList((_random.Next(0, 2) == 0
							? ChatListPartsType.GUILD
							: ChatListPartsType.USER),
						//ギルドメッセージのID
						i,
						//プライベートメッセージのID
						i,
						//ルームID
						i,
						"Ch0003",
						"9900",
						"5",
						//相手のユーザー名
						"ユーザー名:" + i,
						1,
						"0004",
						"4",
						//所属しているギルド名
						"ギルド名:" + i,
						//チャットテキスト
						"チャットテキスト:" + i,
						//経過時間(書き込みからの経過時間)
						CreateDummyElapsedTimeText(),
						false
					));
			}

			return chatLists;
		}

		[Obsolete("ダミー書き込み時間生成 不要になったら削除")]
		private static string CreateDummyElapsedTimeText()
		{
			var text = string.Empty;
			// Next() is never negative, so the remainder is 0 to 4 and picks one of the five
			// labels.
			switch (_random.Next() % 5)
			{
				case 0:
					text = ELAPSED_TIME_3DAYS_AGO;
					break;
				case 1:
					text = "X日前";
					break;
				case 2:
					text = "Y時間前";
					break;
				case 3:
					text = "Z分前";
					break;
				case 4:
					text = ELAPSED_TIME_JUST_NOW;
					break;
				default:
					text = ELAPSED_TIME_JUST_NOW;
					break;
			}

			return text;
		}
	}
}
