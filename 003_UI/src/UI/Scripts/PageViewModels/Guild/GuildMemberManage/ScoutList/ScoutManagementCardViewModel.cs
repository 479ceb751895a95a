/*
 * View model for one scout card. It exposes the scout ID, rank and last login time that the scout
 * comparers read, and it cancels this single scout. OnClickCancelButton only asks the view for a
 * confirmation popup. The confirmed OnClickCancelPopupButton calls the server under a loading
 * overlay and turns the result into a success popup, a failure popup or an error popup.
 */
using System;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList
{
    public class ScoutManagementCardViewModel : IScoutManagementCardViewModel
    {
        private IGuild _guild;
        private ScoutInfoOfGameUser _scoutInfoOfGameUser;
        private readonly Subject<Unit> _showConfirmCancelPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showFailurePopup = new Subject<Unit>();

        public ScoutManagementCardViewModel(
            IGuildCardUserDataViewModel userData,
            IGuild guild,
            ScoutInfoOfGameUser scoutInfoOfGameUser
        )
        {
            UserData = userData;
            _guild = guild;
            _scoutInfoOfGameUser = scoutInfoOfGameUser;
        }

        public IGuildCardUserDataViewModel UserData { get; }

        public IObservable<Unit> ShowConfirmCancelPopup => _showConfirmCancelPopup;
        public IObservable<Unit> ShowSuccessPopup => _showSuccessPopup;
        public IObservable<Unit> ShowFailurePopup => _showFailurePopup;

        public void OnClickCloseButtonOfSuccessCancelScoutPopup() { }

        /// <summary>
        /// ID comes from the scout info rather than from the user data, and ScoutIDComparer orders
        /// cards by it. Rank and LastLoginTime are forwarded from UserData.
        /// </summary>
        public int ID => _scoutInfoOfGameUser.ID;
        public int Rank => UserData.Rank;
        public DateTime LastLoginTime => UserData.LastLoginTime;

        public void OnClickCancelPopupButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            
            var guildId = _guild.ID;
            
            // ScountDoesNotExist leads to the failure popup rather than the error popup. Unlisted
            // result types only close the overlay, and so does a stream error.
            GuildScoutComponent.Instance.CancelScout(guildId, _scoutInfoOfGameUser).Subscribe( (cancelScoutResult) =>
            {
                switch (cancelScoutResult.Type)
                {
                    case CancelScoutResultType.Success:
                        _showSuccessPopup.OnNext(Unit.Default);
                        break;
                    case CancelScoutResultType.ScountDoesNotExist:
                        _showFailurePopup.OnNext(Unit.Default);
                        break;
                    case CancelScoutResultType.Unknown:
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルドスカウトの却下が失敗しました", nameof(ScoutManagementCardViewModel) + ".cs"), (int)cancelScoutResult.Error.Code);
                        break;
                }
                // Placed after the switch so the overlay is closed for every result type.
                LoadingShortTransition.EndLoading(shortLoadingObject);
            }, ex =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
            });
        }

        public void OnClickCancelButton()
        {
            _showConfirmCancelPopup.OnNext(Unit.Default);
        }
    }
}
