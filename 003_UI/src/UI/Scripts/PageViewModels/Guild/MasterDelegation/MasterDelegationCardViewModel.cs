/*
 * Card view model for handing the guild master role to one member. It copies the guild ID and
 * member ID at construction and wraps the member for display. On click it calls the server under a
 * loading overlay and maps the result: TargetPlayerAlreadyLeaving to the failure popup, Success to
 * the success popup, and anything else to an error popup with the result's error code.
 */
using System;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.MasterDelegation
{
    public class MasterDelegationCardViewModel : IMasterDelegationCardViewModel
    {
        private uint _guildID;
        private uint _guildMemberID;

        private readonly Subject<Unit> _showSuccessDelegationPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showFailureDelegationPopup = new Subject<Unit>();

        /// <summary>
        /// Only the member's ID is kept from guildMember besides the display wrapper, so later
        /// changes to that object do not change the delegation target.
        /// </summary>
        public MasterDelegationCardViewModel(GuildMember guildMember, uint guildID)
        {
            _guildID = guildID;
            _guildMemberID = guildMember.ID;
            UserData = new GuildCardUserDataViewModel(guildMember);
        }

        public IGuildCardUserDataViewModel UserData { get; private set; }
        public IObservable<Unit> ShowSuccessDelegationPopup => _showSuccessDelegationPopup;
        public IObservable<Unit> ShowFailureDelegationPopup => _showFailureDelegationPopup;

        /// <summary>
        /// If the stream errors, the loading overlay is closed and the error popup is shown.
        /// </summary>
        public void OnClickMasterDelegation()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            
            GuildMemberComponent.Instance.DelegateGuildMaster(_guildID, _guildMemberID).Subscribe(
                changeGuildResult =>
                {
                    // The overlay is closed before the switch, so any popup raised below appears
                    // after the overlay is ended.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    switch (changeGuildResult.Type)
                    {
                        case ChangeGuildResultType.TargetPlayerAlreadyLeaving:
                            _showFailureDelegationPopup.OnNext(Unit.Default);
                            break;
                        case ChangeGuildResultType.Success:
                            _showSuccessDelegationPopup.OnNext(Unit.Default);
                            break;
                        // Every unlisted result type lands here, so unexpected results also show
                        // an error popup.
                        default:
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException("ギルドマスターの変更が失敗しました", nameof(MasterDelegationCardViewModel) + ".cs"), 
                                (int)changeGuildResult.Error.Code);
                            break;
                    }
                },
                ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                }
            );
        }
    }
}
