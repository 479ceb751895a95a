/*
 * The own guild page: header, guild info, the viewer's post, the member list and the activity
 * history. Buttons lead to management and to the info office. Leaving the guild goes through a
 * confirm stream, a leave button method and a result stream.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IMyGuildViewModel
    {
        /// <summary>ヘッダー</summary>
        ICategoryPlateViewModel CategoryPlate { get; }
        IGuildInfoViewModel GuildInformation { get; }
        GuildPost GuildPost { get; }
        void OnClickManagementButton();
        void OnClickInformationOfficeButton();
        void OnClickLeaveButton();
        /// <summary>
        /// Sorting for the member list lives in this nested view model.
        /// </summary>
        IGuildMemberListViewModel MemberListViewModel { get; }
        /// <summary> 活動履歴 </summary>
        ISlideListGuildHistoryViewModel GuildHistoryList { get; }
        /// <summary>
        /// Confirm step between OnClickLeaveButton and OnClickGuildLeaveButton.
        /// </summary>
        IObservable<Unit> ShowConfirmLeavePopup { get; }
        void OnClickGuildLeaveButton();
        IObservable<Unit> ShowLeavePopup { get; }
        /// <summary> ギルド情報誌遷移 </summary>
        void OnClickGuildInfoOfficeButton();
    }
}
