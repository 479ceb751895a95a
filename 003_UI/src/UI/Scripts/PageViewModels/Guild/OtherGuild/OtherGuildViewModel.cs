/*
 * Backs the screen that shows another player's guild: its info, its member list, and what the
 * current player can do toward it. Those actions are sending or cancelling a join request and
 * accepting or refusing a scout from that guild. Each action shows a short loading overlay and
 * runs a guild component coroutine, then closes the overlay. It maps the result type to one of the
 * popup subjects, or to the generic error popup for Unknown results and thrown exceptions. The
 * view subscribes to the exposed observables and calls the OnClick handlers back when a popup is
 * acknowledged. After that, UpdateGuildInfo refetches the scout and entry records and the page is
 * reopened through OtherGuildTransition, or the player goes to their own guild once joined.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Guild.MyGuild;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using UI.Scripts.PageTransitions.Guild;

namespace UI.Scripts.PageViewModels.Guild.OtherGuild
{
    /// <summary>
    /// Holds the other guild and the player's scout and entry records for it. After construction,
    /// only those two records change, and only inside UpdateGuildInfo.
    /// </summary>
    public class OtherGuildViewModel : IOtherGuildViewModel
    {
        private IGuild _otherGuild;
        private IGuildMembers _otherGuildMembers;
        private readonly bool _amIscouted;
        private readonly bool _isEnteredGuild;
        private readonly IGuild _myGuild;
        private readonly GuildMember _guildMemberOfMyself;
        /// <summary>
        /// A null value means no scout is held; IsScoutingMe reads only this null check, so
        /// replacing the field in UpdateGuildInfo changes the button state.
        /// </summary>
        private ScoutInfoOfGuild _scoutInfoOfGuild;
        /// <summary>
        /// A null value means no join request is held; Requested reads only this null check, and
        /// UpdateGuildInfo replaces the value.
        /// </summary>
        private EntryInfoOfGuild _entryInfoOfGuild;
        /// <summary>
        /// Supplied by the caller and passed on to OtherGuildTransition in GotoOtherGuild, so a
        /// reopened page signals the same observer.
        /// </summary>
        private readonly IObserver<Unit> _refreshListAndNoticeIconSubject;
        /// <summary>
        /// Each subject here is exposed only as an IObservable property; the handlers push a value
        /// to ask the view for the matching popup.
        /// </summary>
        private readonly Subject<Unit> _showRequestSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showRequestFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showAcceptMemberCapacityFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showAcceptFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showRejectSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showRejectFailPopup = new Subject<Unit>();
        /// <summary>
        /// Carries the IsApproval flag of a successful entry result to the subscriber, instead of
        /// Unit like the other popup subjects.
        /// </summary>
        private readonly Subject<bool> _showJoinRequestSuccessPopup = new Subject<bool>();
        private readonly Subject<Unit> _showJoinRequestFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showJoinRequestPlayerCapacityFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showGuildMemberCapacityFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showJoinRequestCapacityFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showDissolutionFailurePopup = new Subject<Unit>();
        /// <summary>
        /// Fired at the end of UpdateGuildInfo, after both records have been replaced, so
        /// subscribers can reread Requested and IsScoutingMe.
        /// </summary>
        private readonly Subject<Unit> _updateButtonsObservable = new Subject<Unit>();
        private readonly Subject<Unit> _showEntryDontNotExistsPopup = new Subject<Unit>();


        /// <summary>
        /// Stores the inputs and builds the child view models once. The member list is a snapshot
        /// of otherGuildMembers taken here, so an empty collection gives an empty card list.
        /// </summary>
        public OtherGuildViewModel(IObserver<Unit> refreshListAndNoticeIconSubject,
        IGuild otherGuild, IGuildMembers otherGuildMembers, ScoutInfoOfGuild scoutInfoOfGuild,
        EntryInfoOfGuild entryInfoOfGuild, IGuild myGuild, GuildMember  guildMemberOfMyself)
        {
            _otherGuild = otherGuild;
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;
            _otherGuildMembers = otherGuildMembers;
            _scoutInfoOfGuild = scoutInfoOfGuild;
            _entryInfoOfGuild = entryInfoOfGuild; 
            _myGuild = myGuild;
            _guildMemberOfMyself = guildMemberOfMyself;
            GuildInformation = new GuildInfoViewModel(_otherGuild, _otherGuildMembers);
            // Each member is wrapped in a GuildCardUserDataViewModel and then in a card view model
            // cast to the interface, which makes the ToList result typed as
            // IMyGuildMemberCardViewModel for the slide list.
            var guildMemberCards = _otherGuildMembers
                .Select(guildMember =>
                {
                    var guildCardUserDataViewModel = new GuildCardUserDataViewModel(guildMember);
                    return (IMyGuildMemberCardViewModel)new MyGuildMemberCardViewModel(guildCardUserDataViewModel);
                }).ToList();
            SlideListGuildMemberViewModel slideListGuildMember = new SlideListGuildMemberViewModel(
                myGuildMemberCardList: guildMemberCards);
            MemberListViewModel = new GuildMemberListViewModel(slideListGuildMember);
        }

        public IGuildMemberListViewModel MemberListViewModel { get; private set; }
        
        public IObservable<Unit> ShowRequestSuccessPopup => _showRequestSuccessPopup;
        
        public IObservable<Unit> ShowEntryDontNotExistsPopup => _showEntryDontNotExistsPopup;
        
        public IObservable<Unit> ShowRequestFailurePopup => _showRequestFailurePopup;

        public IObservable<Unit> UpdateButtonsObservable => _updateButtonsObservable;
        
        public IObservable<Unit> ShowSuccessPopup => _showSuccessPopup;
        
        public IObservable<Unit> ShowAcceptMemberCapacityFailurePopup => _showAcceptMemberCapacityFailurePopup;
        
        public IObservable<Unit> ShowAcceptFailurePopup => _showAcceptFailurePopup;
        
        public IObservable<Unit> ShowRejectSuccessPopup => _showRejectSuccessPopup;
        
        public IObservable<Unit> ShowRejectFailPopup => _showRejectFailPopup;
        
        public IObservable<bool> ShowJoinRequestSuccessPopup => _showJoinRequestSuccessPopup;
        
        public IObservable<Unit> ShowJoinRequestFailurePopup => _showJoinRequestFailurePopup;
        
        public IObservable<Unit> ShowJoinRequestPlayerCapacityFailurePopup => _showJoinRequestPlayerCapacityFailurePopup;
        
        public IObservable<Unit> ShowGuildMemberCapacityFailurePopup => _showGuildMemberCapacityFailurePopup;
        
        public IObservable<Unit> ShowJoinRequestCapacityFailurePopup => _showJoinRequestCapacityFailurePopup;
        
        public IObservable<Unit> ShowDissolutionFailurePopup => _showDissolutionFailurePopup;
        
        public IGuildInfoViewModel GuildInformation { get; private set; }

        /// <summary>
        /// For example, a player not in any guild gets GuildPost.None without _guildMemberOfMyself
        /// being read. A joined player gets the Post of their own member record.
        /// </summary>
        public GuildPost GuildPost => !_myGuild.IsJoinedGuild
            ? GuildPost.None 
            : _guildMemberOfMyself.Post;
        
        /// <summary>
        /// True while an entry record is held; it flips only when UpdateGuildInfo stores a new
        /// result.
        /// </summary>
        public bool Requested => !(_entryInfoOfGuild is null);

        public bool IsScoutingMe => !(_scoutInfoOfGuild is null);

        /// <summary>
        /// This handler and the dissolution failure handler below do the same thing: both open the
        /// guild information office page.
        /// </summary>
        public void OnClickJoinRequestCapacityFailureButton()
        {
            var guildInformationOfficeTransition = PageRouter.Instance
                .GetTransition<GuildInformationOfficeTransition>();
            TransitionController.Instance.Transition(guildInformationOfficeTransition);
        }

        public void OnClickDissolutionFailureButton()
        {
            var guildInformationOfficeTransition = PageRouter.Instance
                .GetTransition<GuildInformationOfficeTransition>();
            TransitionController.Instance.Transition(guildInformationOfficeTransition);
        }

        /// <summary>
        /// Precondition: Requested must be true, because the entry ID is read from
        /// _entryInfoOfGuild before any request is sent.
        /// </summary>
        public void OnClickRequestCancelButton()
        {
            var entryId = _entryInfoOfGuild.ID;
            // The handle returned here is passed to EndLoading in both the result callback and the
            // exception callback, so the overlay is closed on either completion path.
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            GuildJoinRequestForGameUserComponent.Instance
                .CancelEntry(entryId)
                .StartAsCoroutine(cacnelGuildEntryResult =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    switch (cacnelGuildEntryResult.Type)
                    {
                        case CacnelGuildEntryResultType.Success:
                            _showRequestSuccessPopup.OnNext(Unit.Default);
                            break;
                        case CacnelGuildEntryResultType.EntryDoesNotExist:
                            _showEntryDontNotExistsPopup.OnNext(Unit.Default);
                            break;
                        case CacnelGuildEntryResultType.Unknown:
                            // An Unknown result shows the generic error popup with the result's
                            // error code cast to int. The exception path below passes 0 instead,
                            // because it has no result to take a code from.
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException(
                                    "ギルドメンバーの削除が失敗しました", 
                                    "OtherGuildViewModel.cs"),
                                (int)cacnelGuildEntryResult.Error.Code);
                            break;
                    }
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }

        /// <summary>
        /// Only closes every open popup; no page transition is started here.
        /// </summary>
        public void OnClickInformationOfficeButton()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
        }

        public void OnClickAcceptPopupButton(int popupID)
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            // Sends the currently held scout record. The result type picks the popup, so
            // AlreadyMaxGuildMember goes to the member capacity failure popup and ScoutNotExist to
            // the plain accept failure popup.
            GuildScoutForGameUserComponent.Instance.ApproveScout(_scoutInfoOfGuild)
                .StartAsCoroutine(approvedScoutResult =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    switch (approvedScoutResult.Type)
                    {
                        case ApprovedScoutResultType.Success:
                            _showSuccessPopup.OnNext(Unit.Default);
                            break;
                        case ApprovedScoutResultType.ScoutNotExist:
                            _showAcceptFailurePopup.OnNext(Unit.Default);
                            break;
                        case ApprovedScoutResultType.AlreadyMaxGuildMember:
                            _showAcceptMemberCapacityFailurePopup.OnNext(Unit.Default);
                            break;
                        case ApprovedScoutResultType.Unknown:
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException(
                                    "ギルドスカウトの承認が失敗しました", 
                                    "OtherGuildViewModel.cs"),
                                (int)approvedScoutResult.Error.Code);
                            break;
                    }
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }


        /// <summary>
        /// Closes all popups and then switches to the my guild page, the same steps that
        /// GotoMyGuild takes.
        /// </summary>
        public void TransitToMyGuild()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            var myGuildTransition = PageRouter.Instance
                .GetTransition<MyGuildTransitionForUpdate>();
            TransitionController.Instance.Transition(myGuildTransition);
        }


        public void OnClickRejectPopupButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);

            GuildScoutForGameUserComponent.Instance
                .RefuseScout(_scoutInfoOfGuild)
                .StartAsCoroutine(refusedScoutResult =>
                {
                    // Here the overlay is ended after the switch rather than before it. It
                    // therefore stays up until the popup signal or error popup has been issued.
                    switch (refusedScoutResult.Type)
                    {
                        case RefusedScoutResultType.Success:
                            _showRejectSuccessPopup.OnNext(Unit.Default);
                            break;
                        case RefusedScoutResultType.ScoutDeleted:
                            _showRejectFailPopup.OnNext(Unit.Default);
                            break;
                        case RefusedScoutResultType.Unknown:
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException(
                                    "ギルドのスカウトの却下が失敗しました", 
                                    "OtherGuildViewModel.cs"),
                                (int)refusedScoutResult.Error.Code);
                            break;
                    }

                    LoadingShortTransition.EndLoading(shortLoadingObject);
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }

        public void OnClickJoinRequestPopupButton()
        {
            // The request is addressed by the other guild's ID, so no existing entry record is
            // needed.
            var guildId = _otherGuild.ID;
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            GuildJoinRequestForGameUserComponent.Instance
                .Entry(guildId)
                .StartAsCoroutine(requestGuildEntryResult =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    switch (requestGuildEntryResult.Type)
                    {
                        case RequestedGuildEntryResultType.Success:
                            // Success forwards IsApproval instead of Unit; every other result type
                            // maps to a distinct failure popup subject.
                            _showJoinRequestSuccessPopup.OnNext(requestGuildEntryResult.IsApproval);
                            break;
                        case RequestedGuildEntryResultType.AlreadyDisbanded:
                            _showDissolutionFailurePopup.OnNext(Unit.Default);
                            break;
                        case RequestedGuildEntryResultType.alreadyGuildMember:
                            _showJoinRequestFailurePopup.OnNext(Unit.Default);
                            break;
                        case RequestedGuildEntryResultType.alreadyMaxEntryCount:
                            _showJoinRequestPlayerCapacityFailurePopup.OnNext(Unit.Default);
                            break;
                        case RequestedGuildEntryResultType.alreadyMaxEntryCountOfGuild:
                            _showJoinRequestCapacityFailurePopup.OnNext(Unit.Default);
                            break;
                        case RequestedGuildEntryResultType.alreadyMaxMemberCount:
                            _showGuildMemberCapacityFailurePopup.OnNext(Unit.Default);
                            break;
                        case RequestedGuildEntryResultType.Unknown:
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException(
                                    "ギルド加入申請の削除が失敗しました", 
                                    "OtherGuildViewModel.cs"),
                                (int)requestGuildEntryResult.Error.Code);
                            break;
                    }
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }

        /// <summary>
        /// Notifies the refresh observer at once, then refetches the scout and entry records and
        /// reopens this guild's page when that finishes.
        /// </summary>
        public void OnClickButtonRejectSuccessPopup()
        {
            
            _refreshListAndNoticeIconSubject.OnNext(Unit.Default);
            var shortLoading = LoadingShortTransition.StartLoading(true);
            // FromCoroutine emits when UpdateGuildInfo completes, so the overlay ends and the page
            // reopens only after both records are refreshed.
            Observable.FromCoroutine(UpdateGuildInfo)
                .Subscribe(_ =>
                {
                    LoadingShortTransition.EndLoading(shortLoading);
                    GotoOtherGuild();
                });
        }

        public void OnClickButtonJoinRequestSuccessPopup()
        {
            var shortLoading = LoadingShortTransition.StartLoading(true);
            // Reloads the player's current guild, because a successful request may already have
            // made them a member.
            GuildComponent.Instance.GetCurrentGuild()
                .StartAsCoroutine(guild =>
                {
                    // 承認されたらマイギルドに遷移する
                    if (guild.IsJoinedGuild)
                    {
                        LoadingShortTransition.EndLoading(shortLoading);
                        GotoMyGuild();
                        return;
                    }
                    
                    // Still not a member: refresh both records and reopen this guild's page, the
                    // same steps taken after a refusal.
                    Observable.FromCoroutine(UpdateGuildInfo)
                        .Subscribe(_ =>
                        {
                            LoadingShortTransition.EndLoading(shortLoading);
                            GotoOtherGuild();
                        });
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoading);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }

        /// <summary>
        /// Lets the view raise the same refresh signal that was handed to the constructor.
        /// </summary>
        public void RefreshListAndNoticeIcon()
        {
            _refreshListAndNoticeIconSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Same refresh and reopen steps as after a refusal, but without signalling the refresh
        /// observer first.
        /// </summary>
        public void OnClickButonCancelJoinRequestSuccessPopup()
        {
            var shortLoading = LoadingShortTransition.StartLoading(true);
            Observable.FromCoroutine(UpdateGuildInfo)
                .Subscribe(_ =>
                {
                    LoadingShortTransition.EndLoading(shortLoading);
                    GotoOtherGuild();
                });
        }

        /// <summary>
        /// Closes all popups before the page transition, so none remain over the my guild page.
        /// </summary>
        private void GotoMyGuild()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            var myGuildTransition = PageRouter.Instance
                .GetTransition<MyGuildTransitionForUpdate>();
            TransitionController.Instance.Transition(myGuildTransition);
        }

        /// <summary>
        /// Takes the transition from PopupController and binds it to the shared refresh observer
        /// and this guild's ID. It then closes the popups down to it, passing false as the second
        /// argument.
        /// </summary>
        private void GotoOtherGuild()
        {
            var transition = PopupController.Instance.GetTransition<OtherGuildTransition>();
            transition.BindData(_refreshListAndNoticeIconSubject, _otherGuild.ID);
            PopupController.Instance.CloseSelectStartAsCoroutine(transition, false);
        }

        /// <summary>
        /// Both requests are started before either is awaited, so they run at the same time.
        /// Yielding on each in turn waits for both, and their callbacks overwrite the two record
        /// fields with whatever each request returns.
        /// </summary>
        private IEnumerator UpdateGuildInfo()
        {
            var getScountFromGuild = GuildScoutForGameUserComponent.Instance
                .GetScountFromGuild(_otherGuild.ID)
                .StartAsCoroutine(scoutInfoOfGuild => _scoutInfoOfGuild = scoutInfoOfGuild);

            
            var getEntryToGuild = GuildJoinRequestForGameUserComponent.Instance
                .GetEntryToGuild(_otherGuild.ID)
                .StartAsCoroutine(entryInfoOfGuild => _entryInfoOfGuild = entryInfoOfGuild);

            yield return getScountFromGuild;
            yield return getEntryToGuild;
            // Raised only after both yields have finished, so subscribers see Requested and
            // IsScoutingMe computed from the two new values together.
            _updateButtonsObservable.OnNext(Unit.Default);
        }
    }
}
