/*
 * Describes one guild card in the guild info office list as the viewing player sees it. It exposes
 * the card data, the viewer's post, and whether this guild is scouting the viewer or the viewer is
 * asking to join it. Accepting a scout, sending a join request and cancelling a request each
 * follow the same chain: a click method, a stream that asks the view for a confirm popup, a
 * popup-button method, and Unit streams for success or for each kind of failure.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildInfoOfficeCardViewModel
    {
        IGuildCardDataViewModel CardData { get; }
        IGuildInformationViewModel GuildInformationViewModel { get; }
        /// <summary>
        /// The viewer's own post, as a GuildPost value.
        /// </summary>
        GuildPost MyPost { get; }
        uint GuildID { get; }
        /// <summary>
        /// These two flags describe where the viewer stands with this guild.
        /// </summary>
        bool IsScoutingMe { get; }
        bool IAmRequestingJoin { get; }
        void OnClickScoutAcceptButton();
        void OnClickJoinRequestButton();
        void OnClickJoinRequestCancelButton();
        /// <summary>
        /// Two confirm streams that both belong to scout acceptance, ahead of
        /// OnClickAcceptPopupButton.
        /// </summary>
        IObservable<Unit> ShowConfirmAcceptPopup { get; }
        IObservable<Unit> ShowConfirmAcceptAfterWithdrawPopup { get; }
        /// <summary> ポップアップ「受ける」ボタン押下 </summary>
        void OnClickAcceptPopupButton();
        IObservable<Unit> ShowSuccessPopup { get; }
        /// <summary> 自ギルド遷移処理 </summary>
        void TransitToMyGuild();
        IObservable<Unit> ShowAcceptMemberCapacityFailurePopup { get; }
        IObservable<Unit> ShowAcceptFailurePopup { get; }
        /// <summary>
        /// Confirm step for a join request, ahead of OnClickJoinRequestPopupButton.
        /// </summary>
        IObservable<Unit> ShowConfirmJoinRequestPopup { get; }
        void OnClickJoinRequestPopupButton();
        IObservable<Unit> ShowEntryDontNotExistsPopup { get; } 
        /// <summary>
        /// Among the result streams of this card, only this one carries a bool instead of Unit.
        /// </summary>
        IObservable<bool> ShowJoinRequestSuccessPopup { get; }
        IObservable<Unit> ShowJoinRequestFailurePopup { get; }
        /// <summary>
        /// Join-request failures are split by cause: player capacity, guild member capacity and
        /// request capacity each get their own stream.
        /// </summary>
        IObservable<Unit> ShowJoinRequestPlayerCapacityFailurePopup { get; }
        IObservable<Unit> ShowGuildMemberCapacityFailurePopup { get; }
        IObservable<Unit> ShowJoinRequestCapacityFailurePopup { get; }
        /// <summary> 加入リクエスト上限エラーポップアップ OKボタン押下</summary>
        void OnClickJoinRequestCapacityFailureButton();
        IObservable<Unit> ShowDisolutedFailurePopup { get; }
        /// <summary> ギルド解散済みエラーポップアップ OKボタン押下 </summary>
        void OnClickDissolutionFailureButton();
        /// <summary>
        /// Confirm step for cancelling a request, ahead of OnClickRequestCancelButton.
        /// </summary>
        IObservable<Unit> ShowConfirmRequestCancelPopup { get; }
        /// <summary> ポップアップ「取り消す」ボタン押下 </summary>
        void OnClickRequestCancelButton();
        IObservable<Unit> ShowRequestSuccessPopup { get; }
        IObservable<Unit> ShowRequestFailurePopup { get; }
        /// <summary> リスト更新、アイコン再表示 </summary>
        void RefreshListAndNoticeIcon();
        /// <summary> ポップアップ「閉じる」ボタン押下 </summary>
        void OnClickCloseButtonOfJoinRequestSuccessPopup();
        /// <summary> ポップアップ「閉じる」ボタン押下 </summary>
        void OnClickCloseButonOfShowRequestSuccessPopup();
    }
}
