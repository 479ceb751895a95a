/*
 * Holds a user's icon resource ID, name and rank for the basic-info area of the user information
 * screen; the constructor sets these three and they cannot change afterwards.
 */
namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// ユーザー情報画面の基本情報のビューモデル
    /// </summary>
    public class UserBasicInformationViewModel : Interfaces.Common.IUserBasicInformationViewModel
    {
        public int GameUserID { get; private set; }

        private readonly string _userIconImageResourceID;
        public string UserIconImageResourceID => _userIconImageResourceID;

        private readonly string _userName;
        public string UserName => _userName;

        private readonly int _userRank;
        public int UserRank => _userRank;

        /// <summary>
        /// IsFriend and GameUserID have private setters, so code outside this class cannot assign
        /// them.
        /// </summary>
        public bool IsFriend { get; private set; }

        public UserBasicInformationViewModel(string resourceID, string userName, int userRank)
        {
            _userIconImageResourceID = resourceID;
            _userName = userName;
            _userRank = userRank;
        }
    }
}
