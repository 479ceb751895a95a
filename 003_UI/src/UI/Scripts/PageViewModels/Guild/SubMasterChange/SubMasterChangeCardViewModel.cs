/*
 * Backs one member card on the sub-master change list, deciding which confirmation popup to raise
 * and calling GuildMemberComponent to appoint or release a sub-master. The view subscribes to six
 * subjects: button clicks raise a check popup, the confirm handlers run the server call, and the
 * server result raises a success, failure or release popup. ReleaseSuccess and AppointmentSuccess
 * then either route to My Guild when the viewer has become sub-master, or reload the member list
 * and close popups back to the sub-master change transition.
 */
using System;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.SubMasterChange
{
   /// <summary>
   /// サブマスター変更リストカードビューモデル
   /// </summary>
    public class SubMasterChangeCardViewModel : ISubMasterChangeCardViewModel
    {
        /// <summary>
        /// The member shown on this card and the target of the appoint and release calls.
        /// </summary>
        private readonly GuildMember _guildMember;
        /// <summary>
        /// Shared member collection, queried on every read for the current sub-master and the
        /// viewer's own record.
        /// </summary>
        private readonly IGuildMembers _guildMembers;

        /// <summary>
        /// Raised instead of the plain appointment check when a sub-master already exists.
        /// </summary>
        private readonly Subject<Unit> _showCheckAppointmentAndReleasePopup = new();
        private readonly Subject<Unit> _showCheckAppointmentPopup = new();
        private readonly Subject<Unit> _showAppointmentSuccessPopup = new();
        private readonly Subject<Unit> _showAppointmentFailurePopup = new();
        private readonly Subject<Unit> _showCheckReleasePopup = new();
        private readonly Subject<Unit> _showReleasePopup = new();

        public SubMasterChangeCardViewModel(GuildMember guildMember, IGuildMembers guildMembers)
        {
            _guildMember = guildMember;
            _guildMembers = guildMembers;
            
            // Built once from the member at construction and not rebuilt when the member list
            // changes.
            UserData = new GuildCardUserDataViewModel(guildMember);
        }

        public IGuildCardUserDataViewModel UserData { get; private set; } = default!;
        
        /// <summary>
        /// Looked up on each read, comparing game user IDs rather than object references.
        /// </summary>
        public bool IsSelf
        {
            get
            {
                GuildMember myself = _guildMembers.GetMyself();
                return _guildMember.GameUserID == myself.GameUserID;
            }
        }
        
        /// <summary>
        /// Empty when no sub-master exists, so callers need not check SubMasterExists first.
        /// </summary>
        public string SubMasterName => _guildMembers.SubMasterExists ? _guildMembers.GetSubMaster().Name : string.Empty;

        public void OnClickSubMasterReleaseButton()
        {
            _showCheckReleasePopup.OnNext(Unit.Default);
        }

        public void OnClickSubMasterAppointmentButton()
        {
            // The choice depends only on whether the guild already has any sub-master, not on who
            // it is.
            if (_guildMembers.SubMasterExists)
            {
                _showCheckAppointmentAndReleasePopup.OnNext(Unit.Default);
            }
            else
            {
                _showCheckAppointmentPopup.OnNext(Unit.Default);
            }

        }

        
        public void OnClickReleaseButton()
        {
            ReleaseSubMaster();
        }

        public IObservable<Unit> ShowCheckReleasePopup => _showCheckReleasePopup;
        public IObservable<Unit> ShowReleasePopup => _showReleasePopup;

        /// <summary>
        /// Both confirm buttons end in the same server call; only the preceding popup differs.
        /// </summary>
        public void OnClickAppointmentAndReleaseButton()
        {
            AppointSubMaster();
        }

        public void OnClickAppointmentButton()
        {
            AppointSubMaster();
        }

        public IObservable<Unit> ShowCheckAppointmentAndReleasePopup => _showCheckAppointmentAndReleasePopup;
        public IObservable<Unit> ShowCheckAppointmentPopup => _showCheckAppointmentPopup;
        public IObservable<Unit> ShowAppointmentSuccessPopup => _showAppointmentSuccessPopup;
        public IObservable<Unit> ShowAppointmentFailurePopup => _showAppointmentFailurePopup;
        public void ReleaseSuccess()
        {
            //自分がサブマスターになったならマイギルドに遷移
            if (_guildMembers.GetMyself().IsSubMaster)
            {
                // All popups close immediately before the route changes to My Guild.
                PopupController.Instance.CloseAllImmediately();

                SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MyGuildTransition>();
            }
            else
            {
                // Otherwise the open sub-master change transition reloads its members and popups
                // close back to it.
                var transition = PopupController.Instance.GetTransition<SubMasterChangeTransition>();
                transition.ReloadGuildMembers();

                PopupController.Instance.CloseSelectStartAsCoroutine(transition);
            }
        }

        /// <summary>
        /// Same follow-up as ReleaseSuccess, repeated for the appointment path.
        /// </summary>
        public void AppointmentSuccess()
        {
            //自分がサブマスターになったならマイギルドに遷移
            if (_guildMembers.GetMyself().IsSubMaster)
            {
                PopupController.Instance.CloseAllImmediately();

                SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MyGuildTransition>();
            }
            else
            {
                var transition = PopupController.Instance.GetTransition<SubMasterChangeTransition>();
                transition.ReloadGuildMembers();

                PopupController.Instance.CloseSelectStartAsCoroutine(transition);
            }
        }

        private void ReleaseSubMaster()
        {
            GameObject shortLoadingObject = LoadingShortTransition.StartLoading();
            // Sends the guild ID from the shared collection together with this card's member ID.
            GuildMemberComponent.Instance.ReleaseSubMaster(_guildMembers.GetGuildID(), _guildMember.ID)
                .Subscribe(
                    changeGuildResult =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);

                        switch (changeGuildResult.Type)
                        {
                            // Success and the two already-done states all raise the release popup,
                            // so these outcomes are reported to the user the same way.
                            case ChangeGuildResultType.Success:
                            case ChangeGuildResultType.TargetPlayerAlreadyMaster:
                            case ChangeGuildResultType.AlreadyLeaving:
                                _showReleasePopup.OnNext(Unit.Default);
                                break;
                            // Any other outcome shows a generic error popup with the result's
                            // error code.
                            default:
                                ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルドのサブマスターの変更が失敗しました"), (int)changeGuildResult.Error.Code);
                                break;
                        }
                    });
        }

        /// <summary>
        /// サブマスターを任命する
        /// </summary>
        private void AppointSubMaster()
        {
            GameObject shortLoadingObject = LoadingShortTransition.StartLoading();
            GuildMemberComponent.Instance.AppointSubMaster(_guildMembers.GetGuildID(), _guildMember.ID)
                .Subscribe(
                    changeGuildResult =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);

                        switch (changeGuildResult.Type)
                        {
                            // A target who is already leaving gets the appointment failure popup
                            // rather than a generic error.
                            case ChangeGuildResultType.TargetPlayerAlreadyLeaving:
                                _showAppointmentFailurePopup.OnNext(Unit.Default);
                                break;
                            case ChangeGuildResultType.Success:
                                _showAppointmentSuccessPopup.OnNext(Unit.Default);
                                break;
                            default:
                                ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルドのサブマスターの変更が失敗しました"), (int)changeGuildResult.Error.Code);
                                break;
                        }
                    });
        }
    }
}//namespace
