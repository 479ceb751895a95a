/*
 * Backs one member card on the guild master's member list and runs the dismissal flow. A dismiss
 * click emits on ShowConfirmDismissPopup so the view can ask for confirmation. Confirming calls
 * OnClickDismissPopupButton, which requests the member's expulsion from the stored guild under a
 * short loading overlay. A successful result emits the updated member list on ShowSuccessPopup,
 * and failures open an error popup. The ID, login time and rank properties pass through to the
 * user-data view model, where the list comparers read them.
 */
using System;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList
{
    /// <summary>
    /// 本実装物
    /// ギルドマスター側のメンバー一覧で使われる下記カード
    ///
    /// ギルドメンバー解任カード　
    /// </summary>
    public class MemberCardViewModel: IMemberCardViewModel
    {
        private readonly uint _guildId;
        private readonly GuildMember _guildMember;
        private readonly Subject<Unit> _showConfirmDismissPopup = new Subject<Unit>();
        private readonly Subject<IGuildMembers> _showSuccessPopup = new Subject<IGuildMembers>();

        public MemberCardViewModel(uint guildID,GuildMember guildMember, IGuildCardUserDataViewModel guildCardUserDataViewModel)
        {
            _guildId = guildID;
            _guildMember = guildMember;
            GuildCardUserDataViewModel = guildCardUserDataViewModel;
        }

        public IGuildCardUserDataViewModel GuildCardUserDataViewModel { get; }

        public void OnClickDismissButton()
        {
            _showConfirmDismissPopup.OnNext(Unit.Default);
        }

        public UniRx.IObservable<Unit> ShowConfirmDismissPopup => _showConfirmDismissPopup;

        public void OnClickDismissPopupButton()
        {
            var shortLoading = LoadingShortTransition.StartLoading();
            GuildMemberComponent.Instance.Expulsion(_guildId, _guildMember.ID).Subscribe(deleteGuildMemberResult =>
            {
                LoadingShortTransition.EndLoading(shortLoading);
                // Only Unknown and Success are handled; for any other result type the overlay
                // closes and nothing else happens.
                switch (deleteGuildMemberResult.Type)
                {
                    case DeleteGuildMemberResultType.Unknown:
                        // The error popup receives the result's error code cast to int.
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルドメンバーの削除が失敗しました", "MemberCardViewModel.cs"),
                            (int) deleteGuildMemberResult.Error.Code);
                        break;

                    case DeleteGuildMemberResultType.Success:
                        _showSuccessPopup.OnNext(deleteGuildMemberResult.GuildMembers);
                        break;
                }
            }, ex =>
            {
                LoadingShortTransition.EndLoading(shortLoading);
                // A failed stream carries no result code, so 0 is passed.
                ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
            });
        }

        public UniRx.IObservable<IGuildMembers> ShowSuccessPopup => _showSuccessPopup;
        public ID GameUserID => GuildCardUserDataViewModel.GameUserID;
        public DateTime LastLoginTime => GuildCardUserDataViewModel.LastLoginTime;
        public int Rank => GuildCardUserDataViewModel.Rank;
    }
}
