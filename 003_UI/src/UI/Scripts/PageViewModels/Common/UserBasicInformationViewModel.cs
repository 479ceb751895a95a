/*
 * Holds one user's ID, icon resource ID, name, rank and friend flag for display.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Common
{
	public class UserBasicInformationViewModel : IUserBasicInformationViewModel
	{
		/// <summary>
		/// Arguments are stored unchanged and the get-only properties keep the object fixed after
		/// construction.
		/// </summary>
		public UserBasicInformationViewModel(
			int gameUserID,
			string iconResourceId, 
			string name, 
			int rank,
			bool isFriend)
		{
			UserIconImageResourceID = iconResourceId;
			UserName = name;
			UserRank = rank;
			IsFriend = isFriend;
			GameUserID = gameUserID;
		}


		public int GameUserID { get; }
		public string UserIconImageResourceID { get; }
		public string UserName { get; }
		public int UserRank { get; }
		public bool IsFriend { get; }
	}
}
