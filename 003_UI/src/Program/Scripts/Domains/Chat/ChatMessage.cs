/*
 * Holds one chat message ready for display, from either a personal or a guild conversation. It
 * records who posted it, whether it is text or a stamp, and the thumbnails and names to show. Its
 * elapsed-time label is computed from the stored creation time each time ElapsedTimeText is read,
 * so the text follows the current clock.
 */
using System;
using Program.Scripts.Utils;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Chat
{
	public class ChatMessage
	{
		private const string ELAPSED_TIME_3DAYS_AGO = "3日以上";
		private const string ELAPSED_TIME_1DAYS_AGO = "{0}日前";
		private const string ELAPSED_TIME_1HOUR_AGO = "{0}時間前";
		private const string ELAPSED_TIME_1MINUTE_AGO = "{0}分前";
		private const string ELAPSED_TIME_JUST_NOW = "0分前";

		public ChatMessage(ChatUserType userType, ChatMessageType messageType, int opponentGameUserID,
			string opponentUserName, string battleCharacterThumbnail, string generalThumbnail, string userName,
			string chatText, int stampID, uint elapsedTime, int gameUserID)
		{
			ChatUserType = userType;
			ChatMessageType = messageType;
			OpponentGameUserID = opponentGameUserID;
			OpponentUserName = opponentUserName;
			BattleCharacterThumbnail = battleCharacterThumbnail;
			GeneralThumbnail = generalThumbnail;
			UserName = userName;
			ChatText = chatText;
			StampID = stampID;
			_elapsedTime = elapsedTime;
			GameUserID = gameUserID;
		}

		public ChatUserType ChatUserType { get; }

		public ChatMessageType ChatMessageType { get; }

		public int OpponentGameUserID { get; }

		public string OpponentUserName { get; }

		public string BattleCharacterThumbnail { get; }

		public string GeneralThumbnail { get; }

		public int GameUserID { get; }

		public string UserName { get; }

		public string ChatText { get; }

		public int StampID { get; }

		/// <summary>
		/// Creation time as received from the protobuf; it is turned into a date through UnixTime
		/// only when the label is built.
		/// </summary>
		private uint _elapsedTime { get; }

		/// <summary>
		/// Recomputed on every read, so two reads on either side of a minute boundary can return
		/// different labels.
		/// </summary>
		public string ElapsedTimeText => ConvertElapsedTimeText(new UnixTime(_elapsedTime));

		/// <summary>
		/// Uses the same thresholds as the list factory: three days or more gives the fixed label,
		/// then whole days, hours and minutes, else the zero-minute label. A future timestamp also
		/// yields the zero-minute label.
		/// </summary>
		private string ConvertElapsedTimeText(DateTime time)
		{
			var nowTime = DateTime.Now.ToUniversalTime();
			var subTime = nowTime - time.ToUniversalTime();
			
			if (subTime.Days >= 3)
			{
				return ELAPSED_TIME_3DAYS_AGO;
			}
			else if(subTime.Days >= 1)
			{
				return String.Format(ELAPSED_TIME_1DAYS_AGO, subTime.Days);
			}
			else if (subTime.Hours >= 1)
			{
				return String.Format(ELAPSED_TIME_1HOUR_AGO, subTime.Hours);
			}
			else if (subTime.Minutes >= 1)
			{
				return String.Format(ELAPSED_TIME_1MINUTE_AGO, subTime.Minutes);
			}
			else
			{
				return ELAPSED_TIME_JUST_NOW;
			}
		}
	}
}
