/*
 * A friend sort popup takes the chosen FriendSortCategory and a close tap.
 */
using UI.Scripts.PageViewModels.Popup.SubPage;

namespace UI.Scripts.Interfaces.Friend
{
    public interface IFriendSortViewModel
    {
        void OnClickChangeButton(FriendSortCategory friendSortCategory);
        void OnClickCloseButton();
    }
}
