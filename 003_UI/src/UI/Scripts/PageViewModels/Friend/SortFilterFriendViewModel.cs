/*
 * Applies the friend list sort order chosen in a sort popup, saves it, and closes the popup.
 */
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.Route;
using Program.Scripts.Domains.Friend;

namespace UI.Scripts.PageViewModels.Friend
{
    public class SortFilterFriendViewModel : ISortFilterFriendViewModel
    {
        FriendSortFlag _FriendSortFlag;

        /// <summary>
        /// The parameterless constructor is private, so callers must supply a FriendSortFlag.
        /// </summary>
        private SortFilterFriendViewModel() { }
        public SortFilterFriendViewModel(FriendSortFlag friendSortFlag)
        {
            _FriendSortFlag = friendSortFlag;
        }

        /// <summary>フレンドリストのソートを変更する</summary>
        public void OnClickChangeButton(FriendSortType getSortType)
        {
            // The sort type is written before Save so the saved flag includes it; the popup closes
            // last.
            _FriendSortFlag.SortType.Value = getSortType;
            // フラグをセーブする
            _FriendSortFlag.Save();
            PopupController.Instance.CloseStartAsCoroutine();
        }
    }
}
