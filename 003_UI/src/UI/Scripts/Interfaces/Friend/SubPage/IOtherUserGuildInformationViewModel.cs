/*
 * Guild section of another user's profile. It holds guild name and icon data, flags for the
 * conditions the section can display, and a reactive OtherUserInformationGuildState. Popups are
 * driven by observables; the string ones carry a string and the Unit ones only signal. The view
 * answers with the scout, cancel-scout and subscription-request taps and with two confirm
 * handlers.
 */
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface IOtherUserGuildInformationViewModel
    {
        string GuildName { get; }
        int GuildIconID { get; }
        string GuildIconResourceID { get; }
        bool IsShowNotAffiliatedGuildAttention { get; }
        bool IsShowAffiliationSameGuild { get; }
        bool IsJoinedOtherGuild { get; }
        bool IsGuildMemberMaxCount { get; }
        bool IsOtherUserGuildMaster { get; }
        bool IsScoutMaxCount { get; }
        
        IReadOnlyReactiveProperty<OtherUserInformationGuildState> State { get; }
        IObservable<string> ShowConfirmScoutPopup { get; }
        IObservable<string> ShowConfirmCancelScoutPopup { get; }
        IObservable<string> ShowGuildScountSuccessPopup { get; }
        IObservable<string> ShowGuildCancelScountSuccessPopup { get; }
        IObservable<Unit> ShowGuildCancelScountFailPopup { get; }
        IObservable<string> ShowGuildAlreadyMaxScoutCountPopup { get; }
        IObservable<Unit> ShowGuildAlreadyMaxScoutingCountPopup { get; }
        IObservable<Unit> ShowGuildAlreadyMaxGuildMemberPopup { get; }

        /// <summary>
        /// Scout and cancel-scout each have a click method here and a separate confirm method
        /// below, alongside a confirm-popup observable for each.
        /// </summary>
        void OnClickCancelScoutButton();
        void OnClickScoutButton();
        void OnClickSubscriptionRequestGuild();
        void OnConfirmButtonForGuildScout();
        void OnConfirmButtonForGuildCancelScout();
    }
}
