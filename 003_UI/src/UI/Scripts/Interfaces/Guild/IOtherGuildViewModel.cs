/*
 * Another guild's page from the viewer's side, with the actions the info office card has:
 * accepting or rejecting a scout, asking to join, and cancelling a request. Each runs a
 * popup-button method and then success or failure streams. Join requests fail separately on player
 * capacity, guild member capacity, request capacity, a dissolved guild and a missing entry.
 * Requested and IsScoutingMe give the viewer's current standing with this guild.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IOtherGuildViewModel
    {
        IGuildInfoViewModel GuildInformation { get; }
        GuildPost GuildPost { get; }
        /// <summary> 申請中かどうか </summary>
        bool Requested { get; }
        /// <summary> スカウト中かどうか </summary>
        bool IsScoutingMe { get; }
        void OnClickInformationOfficeButton();
        /// <summary>
        /// Member sorting for this page lives in the nested list view model.
        /// </summary>
        IGuildMemberListViewModel MemberListViewModel { get; }
        /// <summary>
        /// Takes a popupID, as the scout card does, while the info office card's version takes
        /// nothing.
        /// </summary>
        void OnClickAcceptPopupButton(int popupID);
        IObservable<Unit> ShowSuccessPopup { get; }
        /// <summary> 自ギルド遷移処理 </summary>
        void TransitToMyGuild();        
        /// <summary>
        /// Capacity failure is reported apart from ShowAcceptFailurePopup.
        /// </summary>
        IObservable<Unit> ShowAcceptMemberCapacityFailurePopup { get; }
        IObservable<Unit> ShowAcceptFailurePopup { get; }
        /// <summary>
        /// Rejecting a scout reports through ShowRejectSuccessPopup or ShowRejectFailPopup.
        /// </summary>
        void OnClickRejectPopupButton();
        IObservable<Unit> ShowRejectSuccessPopup { get; }
        IObservable<Unit> ShowRejectFailPopup { get; }
        /// <summary> スカウトを受けるポップアップ上の「加入申請」ボタンを押した際のイベント </summary>
        void OnClickJoinRequestPopupButton();
        /// <summary>
        /// The only result stream here that carries a bool instead of Unit.
        /// </summary>
        IObservable<bool> ShowJoinRequestSuccessPopup { get; }
        IObservable<Unit> ShowJoinRequestFailurePopup { get; }
        /// <summary>
        /// Four join-request failure causes, each with its own stream so the view can word each
        /// popup.
        /// </summary>
        IObservable<Unit> ShowJoinRequestPlayerCapacityFailurePopup { get; }
        IObservable<Unit> ShowGuildMemberCapacityFailurePopup { get; }
        IObservable<Unit> ShowJoinRequestCapacityFailurePopup { get; }
        /// <summary> 加入リクエスト上限エラーポップアップ OKボタン押下</summary>
        void OnClickJoinRequestCapacityFailureButton();
        /// <summary>
        /// Reported when the guild turns out to be dissolved; OnClickDissolutionFailureButton
        /// answers it.
        /// </summary>
        IObservable<Unit> ShowDissolutionFailurePopup { get; }
        /// <summary> ギルド解散済みエラーポップアップ OKボタン押下 </summary>
        void OnClickDissolutionFailureButton();
        /// <summary> [加入申請] キャンセルボタン押下</summary>
        void OnClickRequestCancelButton();
        /// <summary>
        /// Results of OnClickRequestCancelButton.
        /// </summary>
        IObservable<Unit> ShowRequestSuccessPopup { get; }
        IObservable<Unit> ShowRequestFailurePopup { get; }
        /// <summary> Viewにボタンを更新させる追加処理が必要な場合に利用します </summary>
        IObservable<Unit> UpdateButtonsObservable { get; }
        /// <summary>
        /// Another join-request failure stream, apart from the capacity and dissolution ones.
        /// </summary>
        IObservable<Unit> ShowEntryDontNotExistsPopup { get; }
        /// <summary> ポップアップ「閉じる」ボタン押下 </summary>
        void OnClickButtonRejectSuccessPopup();
        /// <summary> リスト更新、アイコン再表示 </summary>
        void RefreshListAndNoticeIcon();
        /// <summary> ポップアップ「閉じる」ボタン押下 </summary>
        void OnClickButtonJoinRequestSuccessPopup();
        /// <summary> ポップアップ「閉じる」ボタン押下 </summary>
        void OnClickButonCancelJoinRequestSuccessPopup();
    }
}
