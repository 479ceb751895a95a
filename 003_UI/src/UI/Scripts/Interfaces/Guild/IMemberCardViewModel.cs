/*
 * A card for a guild member with a dismiss flow: a click, a confirm stream, then a popup-button
 * method.
 */
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild.GuildMembers;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IMemberCardViewModel
    {
        IGuildCardUserDataViewModel GuildCardUserDataViewModel { get; }
        void OnClickDismissButton();
        IObservable<Unit> ShowConfirmDismissPopup { get; }
        void OnClickDismissPopupButton();
        /// <summary>
        /// Carries an IGuildMembers instead of Unit, so success hands over a member set.
        /// </summary>
        IObservable<IGuildMembers> ShowSuccessPopup { get; }
        ID GameUserID { get; }
        System.DateTime LastLoginTime { get; }
        int Rank { get; }
    }
}
