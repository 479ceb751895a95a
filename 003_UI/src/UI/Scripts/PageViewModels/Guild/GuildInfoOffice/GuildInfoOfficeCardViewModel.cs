/*
 * Drives one guild card in the guild info office list. Button clicks become confirmation popups,
 * and confirmed popups call the guild scout and join-request components to approve a scout, send a
 * join request or cancel one. Each server call opens a short loading overlay, closes it on result
 * and on error, and maps the result type to one of many Subject streams that the view subscribes
 * to for the matching popup. Unknown results and transport errors go to the shared error popup
 * instead. After the success popups close, the card emits itself through UpdateObservable so its
 * owner can refresh it.
 */
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using Program.Scripts.Components.Guild.JoinRequest;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Page.Transition;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using TransitionController = UI.Scripts.Parts.TransitionController;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice
{
    public class GuildInfoOfficeCardViewModel : IGuildInfoOfficeCardViewModel
    {

        /// <summary>
        /// Source of GuildID, IsScoutingMe, IAmRequestingJoin and EntryId. The expression-bodied
        /// properties read it on every access rather than keeping their own copies.
        /// </summary>
        private Program.Scripts.Domains.Guild.GuildSearch.SearchedGuild _searchedGuild;

        private IGuildInfoOfficeViewModel _guildInfoOfficeViewModel;

        private readonly IGuildInformationViewModel _guildInformationViewModel;

        /// <summary>
        /// Only its IsJoinedGuild flag is read, by MyPost, to decide whether the user's own member
        /// record is consulted.
        /// </summary>
        private Program.Scripts.Domains.Guild.IGuild _myGuild;

        /// <summary>
        /// Defaults to null in the constructor. It must be supplied whenever _myGuild reports a
        /// joined guild, because MyPost then reads its Post.
        /// </summary>
        private GuildMember _guildMemberOfMyself;

        /// <summary>
        /// The refresh observer is kept for RefreshListAndNoticeIcon and is also handed to the
        /// nested GuildInformationViewModel, so both report to the same observer.
        /// </summary>
        public GuildInfoOfficeCardViewModel(IObserver<Unit> refreshListAndNoticeIconSubject, IGuildCardDataViewModel cardData, Program.Scripts.Domains.Guild.GuildSearch.SearchedGuild searchedGuild, Program.Scripts.Domains.Guild.IGuild myGuild, GuildMember guildMemberOfMyself = null)
        {
            CardData = cardData;
            _searchedGuild = searchedGuild;
            _myGuild = myGuild;
            _guildMemberOfMyself = guildMemberOfMyself;
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;

            // Built once here from the card data's icon, name, master name and member number plus
            // the searched guild's ID.
            _guildInformationViewModel = new GuildInformationViewModel(_refreshListAndNoticeIconSubject, _searchedGuild.GuildID, CardData.IconResourceID, CardData.Name, CardData.MasterName,
                CardData.MemberNumber);
        }

        public IGuildInformationViewModel GuildInformationViewModel => _guildInformationViewModel;
        public IGuildCardDataViewModel CardData { get; }

        public IGuildInfoOfficeViewModel GuildInfoOfficeViewModel => _guildInfoOfficeViewModel;

        /// <summary>
        /// Returns GuildPost.None when the user is in no guild. OnClickScoutAcceptButton uses this
        /// to choose between the plain accept confirmation and the accept-after-withdraw one.
        /// </summary>
        public GuildPost MyPost {
            get { return _myGuild.IsJoinedGuild ? _guildMemberOfMyself.Post : GuildPost.None; }
        }

        public uint GuildID => _searchedGuild.GuildID;

        public bool IsScoutingMe => _searchedGuild.IsScoutingMe;

        public bool IAmRequestingJoin => _searchedGuild.IAmRequestingJoin;

        /// <summary>
        /// Each Subject in this block is private and exposed only as an IObservable, so only this
        /// class can raise the popups while the view just subscribes.
        /// </summary>
        private readonly Subject<Unit> _showConfirmAcceptPopup = new Subject<Unit>();
        public IObservable<Unit> ShowEntryDontNotExistsPopup => _showEntryDontNotExistsPopup;
        public IObservable<Unit> ShowConfirmAcceptPopup => _showConfirmAcceptPopup;

        private readonly Subject<Unit> _showConfirmAcceptAfterWithdrawPopup = new Subject<Unit>();

        public IObservable<Unit> ShowConfirmAcceptAfterWithdrawPopup => _showConfirmAcceptAfterWithdrawPopup;

        private readonly IObserver<Unit> _refreshListAndNoticeIconSubject;

        private readonly Subject<Unit> _showSuccessPopup = new Subject<Unit>();
        public IObservable<Unit> ShowSuccessPopup => _showSuccessPopup;

        private readonly Subject<Unit> _showAcceptMemberCapacityFailurePopup = new Subject<Unit>();

        public IObservable<Unit> ShowAcceptMemberCapacityFailurePopup => _showAcceptMemberCapacityFailurePopup;

        private readonly Subject<Unit> _showAcceptFailurePopup = new Subject<Unit>();

        public IObservable<Unit> ShowAcceptFailurePopup => _showAcceptFailurePopup;


        private readonly Subject<Unit> _showConfirmJoinRequestPopup = new Subject<Unit>();

        public IObservable<Unit> ShowConfirmJoinRequestPopup => _showConfirmJoinRequestPopup;

        /// <summary>
        /// Carries the join result's IsApproval flag instead of Unit, so the view can vary the
        /// success popup on it.
        /// </summary>
        private readonly Subject<bool> _showJoinRequestSuccessPopup = new Subject<bool>();
        public IObservable<bool> ShowJoinRequestSuccessPopup => _showJoinRequestSuccessPopup;

        private readonly Subject<Unit> _showJoinRequestFailurePopup = new Subject<Unit>();
        public IObservable<Unit> ShowJoinRequestFailurePopup => _showJoinRequestFailurePopup;

        private readonly Subject<Unit> _showJoinRequestPlayerCapacityFailurePopup = new Subject<Unit>();
        public IObservable<Unit> ShowJoinRequestPlayerCapacityFailurePopup => _showJoinRequestPlayerCapacityFailurePopup;

        private readonly Subject<Unit> _showGuildMemberCapacityFailurePopup = new Subject<Unit>();
        public IObservable<Unit> ShowGuildMemberCapacityFailurePopup => _showGuildMemberCapacityFailurePopup;

        private readonly Subject<Unit> _showJoinRequestCapacityFailurePopup = new Subject<Unit>();
        public IObservable<Unit> ShowJoinRequestCapacityFailurePopup => _showJoinRequestCapacityFailurePopup;

        private readonly Subject<Unit> _showDisolutedFailurePopup = new Subject<Unit>();

        public IObservable<Unit> ShowDisolutedFailurePopup => _showDisolutedFailurePopup;


        private readonly Subject<Unit> _showConfirmRequestCancelPopup = new Subject<Unit>();

        public IObservable<Unit> ShowConfirmRequestCancelPopup => _showConfirmRequestCancelPopup;

        private readonly Subject<Unit> _showRequestSuccessPopup = new Subject<Unit>();
        public IObservable<Unit> ShowRequestSuccessPopup => _showRequestSuccessPopup;

        private readonly Subject<Unit> _showRequestFailurePopup = new Subject<Unit>();
        public IObservable<Unit> ShowRequestFailurePopup => _showRequestFailurePopup;

        private readonly Subject<Unit> _showEntryDontNotExistsPopup = new Subject<Unit>();


        /// <summary>
        /// Both close handlers emit this card on UpdateObservable, so a subscriber can refresh the
        /// card after a join request or a cancellation has succeeded.
        /// </summary>
        public void OnClickCloseButtonOfJoinRequestSuccessPopup()
        {
            _updateObservable.OnNext(this);
        }
        
        public void OnClickCloseButonOfShowRequestSuccessPopup()
        {
            _updateObservable.OnNext(this);
        }

        private readonly Subject<GuildInfoOfficeCardViewModel> _updateObservable = new Subject<GuildInfoOfficeCardViewModel>();
        public IObservable<GuildInfoOfficeCardViewModel> UpdateObservable => _updateObservable;

        /// <summary>
        /// Runs after the accept confirmation: it first fetches the scout this guild sent, then
        /// approves it through SelectMany. The loading overlay opened here is closed by whichever
        /// handler ends the flow.
        /// </summary>
        public void OnClickAcceptPopupButton()
        {
            // スカウトを承認する
            var guildID = _searchedGuild.GuildID;

            // ショートローディングを開始
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);

            // スカウト情報を取得
            // スカウト情報があるかチェック
            GuildScoutForGameUserComponent.Instance.GetScountFromGuild(guildID)
                .CatchIgnore((System.Exception ex) =>
                {
                    // CatchIgnore calls this handler and then ends the sequence empty. After a
                    // fetch error, ApproveScout is never called and neither Subscribe callback
                    // runs, so this handler alone closes the overlay.
                    HandleGetScoutError(shortLoadingObject, ex);
                })
                .SelectMany(GuildScoutForGameUserComponent.Instance.ApproveScout)
                .Subscribe(
                   (approvedScoutResult) =>
                   {
                       // Runs for each result ApproveScout emits. Exceptions raised by
                       // ApproveScout reach the second callback instead.
                       HandleApproveScoutResult(shortLoadingObject, approvedScoutResult);
                   },
                   (ex) =>
                   {
                       HandleApproveScoutError(shortLoadingObject);
                   }
                );
        }

        /// <summary>
        /// Closes the loading overlay before raising any popup, then maps the approval result type.
        /// Success, ScoutNotExist and AlreadyMaxGuildMember each fire their own stream.
        /// </summary>
        private void HandleApproveScoutResult(GameObject shortLoadingObject, ApprovedScoutResult approvedScoutResult)
        {
            // ショートローディングを終了する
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
                    // Only the Unknown case reads Error, passing its Code cast to int as the error
                    // popup's code. A result type outside these four cases only closes the
                    // overlay.
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルドスカウト承認が失敗しました", "GuildInfoOfficeCardViewModel.cs"), (int) approvedScoutResult.Error.Code);
                    break;
            }

        }

        /// <summary>
        /// Any exception from ApproveScout shows the ordinary accept-failure popup, the same one
        /// used for ScoutNotExist, rather than the generic error popup.
        /// </summary>
        private void HandleApproveScoutError(GameObject shortLoadingObject)
        {
            // ショートローディングを終了する
            LoadingShortTransition.EndLoading(shortLoadingObject);
            _showAcceptFailurePopup.OnNext(Unit.Default);
        }        

        /// <summary>
        /// Fetch failures, unlike approval failures, wrap the exception and use the generic error
        /// popup with code 0, as there is no result object to take a code from.
        /// </summary>
        private void HandleGetScoutError(GameObject shortLoadingObject, System.Exception ex)
        {
            // ショートローディングを終了する
            LoadingShortTransition.EndLoading(shortLoadingObject);
            ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
        }

        /// <summary>
        /// Starts closing all popups, then looks up the MyGuild update transition from the page
        /// router and hands it to the transition controller.
        /// </summary>
        public void TransitToMyGuild()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<MyGuildTransitionForUpdate>();
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        /// <summary>
        /// Sends the join request for this card's guild. Unlike the scout path, it uses
        /// StartAsCoroutine with a result callback and an error callback, and each callback closes
        /// the loading overlay first.
        /// </summary>
        public void OnClickJoinRequestPopupButton()
        {
            var guildID = _searchedGuild.GuildID;
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            GuildJoinRequestForGameUserComponent.Instance.Entry(guildID).StartAsCoroutine(
                (RequestGuildEntryResult requestGuildEntryResult) =>
                {
                    // ショートローディングを終了する
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // Each failure type fires its own stream, so the view can tell apart a
                    // disbanded guild, already being a member, the player's request limit, the
                    // guild's request limit and a full guild. Unknown goes to the generic error
                    // popup with the server code.
                    switch (requestGuildEntryResult.Type)
                    {
                        case RequestedGuildEntryResultType.Success:
                            _showJoinRequestSuccessPopup.OnNext(requestGuildEntryResult.IsApproval);
                            break;
                        case RequestedGuildEntryResultType.AlreadyDisbanded:
                            _showDisolutedFailurePopup.OnNext(Unit.Default);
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
                            ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド加入申請が失敗しました", "GuildInfoOfficeCardViewModel.cs"), (int)requestGuildEntryResult.Error.Code);
                            break;
                    }
                    // 申請が成功した場合
                    if (requestGuildEntryResult.Type == RequestedGuildEntryResultType.Success)
                    {
                        // SEを鳴らず
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    }
                    if (requestGuildEntryResult.Type == RequestedGuildEntryResultType.Success)
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    }
                },
                (ex) =>
                {
                    // ショートローディングを終了する
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // A transport-level error skips the result switch and the sounds, and shows
                    // the generic error popup with code 0.
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }

        public void OnClickJoinRequestCapacityFailureButton()
        {
        }

        public void OnClickDissolutionFailureButton()
        {
        }

        /// <summary>
        /// Plays the click sound before any check, so it sounds even when no request is sent.
        /// </summary>
        public void OnClickRequestCancelButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            // EntryId is cast to int. A value of zero or below makes the method return without
            // opening the loading overlay or calling the server.
            var entryID = (int)_searchedGuild.EntryId;
            if (entryID <= 0) return;
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            GuildJoinRequestForGameUserComponent.Instance.CancelEntry(entryID).StartAsCoroutine(
                (CancelGuildEntryResult cacnelGuildEntryResult) =>
                {
                    // ショートローディングを終了する
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // Success and EntryDoesNotExist each fire their own popup stream. Unknown
                    // shows the generic error popup with the server error code cast to int.
                    switch (cacnelGuildEntryResult.Type)
                    {
                        case CacnelGuildEntryResultType.Success:
                            _showRequestSuccessPopup.OnNext(Unit.Default);
                            break;
                        case CacnelGuildEntryResultType.EntryDoesNotExist:
                            _showEntryDontNotExistsPopup.OnNext(Unit.Default);
                            break;
                        case CacnelGuildEntryResultType.Unknown:
                            ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド加入申請削除が失敗しました", "GuildInfoOfficeCardViewModel.cs"), (int)cacnelGuildEntryResult.Error.Code);
                            break;
                    }
                },
                (ex) =>
                {
                    // ショートローディングを終了する
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }

        /// <summary>
        /// Forwards a bare signal to the observer given at construction; nothing on the card itself
        /// is refreshed here.
        /// </summary>
        public void RefreshListAndNoticeIcon()
        {
            _refreshListAndNoticeIconSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Only decides which confirmation to show, with the approval running later in
        /// OnClickAcceptPopupButton. A user with no guild gets MyPost None and the plain accept
        /// popup. Any other post gets the accept-after-withdraw popup.
        /// </summary>
        public void OnClickScoutAcceptButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            if (MyPost == GuildPost.None)
            {
                // ギルドに入っていない場合
                _showConfirmAcceptPopup.OnNext(Unit.Default);
            }
            else
            {
                // ギルドに入っている場合
                _showConfirmAcceptAfterWithdrawPopup.OnNext(Unit.Default);
            }
        }

        /// <summary>
        /// Only raises the confirmation stream; the request itself is sent by
        /// OnClickJoinRequestPopupButton.
        /// </summary>
        public void OnClickJoinRequestButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            _showConfirmJoinRequestPopup.OnNext(Unit.Default);
        }
        /// <summary>
        /// Mirrors OnClickJoinRequestButton for cancelling; the cancel call itself is made by
        /// OnClickRequestCancelButton.
        /// </summary>
        public void OnClickJoinRequestCancelButton()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            _showConfirmRequestCancelPopup.OnNext(Unit.Default);
        }
    }
}
