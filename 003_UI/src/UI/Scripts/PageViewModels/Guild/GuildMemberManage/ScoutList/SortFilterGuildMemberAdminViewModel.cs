/*
 * Applies a sort type chosen in the sort popup. It writes the value to the FriendSortFlag it was
 * given, so code subscribed to that flag's SortType sees the change. It then saves the flag and
 * closes the popup.
 */
using Program.Scripts.Domains.Friend;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList
{
    public class SortFilterGuildMemberAdminViewModel : ISortFilterFriendViewModel
    {
        private FriendSortFlag _friendSortFlag;
        public SortFilterGuildMemberAdminViewModel(FriendSortFlag friendSortFlag)
        {
            _friendSortFlag = friendSortFlag;
        }
        
  
        public void OnClickChangeButton(FriendSortType friendSortFlag)
        {
            // The value is set before Save so that the new type is what gets saved.
            _friendSortFlag.SortType.Value = friendSortFlag;
            _friendSortFlag.Save();
            PopupController.Instance.CloseStartAsCoroutine();
        }
    }
}
