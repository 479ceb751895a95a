
/*
 * Friend sort categories; None is the first value, 0, followed by Default, LastLogin and
 * PlayerRank.
 */
namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public enum FriendSortCategory
    {
        None,
        Default,
        LastLogin,
        PlayerRank
    }
}
