/*
 * Backs a screen that shows another player's guild and whether the viewing player can recruit that
 * player into their own guild. The constructor copies the viewed player's guild display data and
 * checks the given invitation and join-request lists for that player's ID. It then derives the
 * starting recruit state from both players' guild posts and guild IDs. Button handlers don't show
 * dialogs themselves: they push the player's name or Unit through subjects the view subscribes to.
 * The confirm handlers call GuildScoutComponent and send each result type to one of those subjects
 * or to ErrorPopupController.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Exceptions;
using UI.Scripts.PageTransitions;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Components.Guild;
using UniRx;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.Popup;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.Base;

namespace UI.Scripts.PageViewModels.Friend
{
    public class OtherUserGuildInformationViewModel : IOtherUserGuildInformationViewModel
    {
        public OtherUserGuildInformationViewModel(GuildInformation guildInformation, UserBasicInformation otherUserBasicInformation, GameUser myGameUser, List<ScoutInfoOfGameUser> scoutListInfor, List<EntryInfoOfGameUser> entryListInfor)
        {
            _otherUserBasicInformation = otherUserBasicInformation;
            _myGameUser = myGameUser;
            // A guild ID of 0 means no guild here, the same test DetectScoutGuild applies to both
            // players.
            IsShowNotAffiliatedGuildAttention = otherUserBasicInformation.GuildID == 0;
            // Matched by user ID; both flags must be set before the state is derived below,
            // because DetectScoutGuild reads them.
            _isSentScout = scoutListInfor.Any(scoutUser => scoutUser.GameUserID == otherUserBasicInformation.UserID);
            _isSentSubscriptionToUserGuild = entryListInfor.Any(entryUser => entryUser.GameUserID == otherUserBasicInformation.UserID);
            // With no guild information, GuildName and GuildIconResourceID stay null and
            // GuildIconID stays 0.
            if (guildInformation != null)
            {
                GuildName = guildInformation.Name;
                GuildIconID = guildInformation.IconID;
                GuildIconResourceID = guildInformation.IconResouceID;
            }
            // Posts come from both players, and the viewed player's guild ID is compared with the
            // viewer's; the viewer's guild ID is cast to int to match.
            _state.Value = DetectScoutGuild(otherUserBasicInformation.GuildPost,
                _myGameUser.StandardUserData.UserBasicInformation.GuildPost,
                otherUserBasicInformation.GuildID,
                (int) myGameUser.GuildID);
        }
        
        /// <summary>
        /// Order matters: a sent invitation wins over a pending join request from the player, which
        /// wins over recruiting. Example: a SubMaster viewing a non-Master with no invitation gets
        /// ApproveRequestSubscription, not CanScout, when that player requested to join.
        /// </summary>
        private OtherUserInformationGuildState DetectScoutGuild(GuildPost otherUserGuildPost, GuildPost userGuildPost, int otherUserGuidID, int userGuidID)
        {
            var isUserMasterOrSubMaster =
                userGuildPost == GuildPost.Master || userGuildPost == GuildPost.SubMaster;
            var isOtherUserMaster = otherUserGuildPost == GuildPost.Master;
            var isJoinedGuild = userGuidID != 0;
            var isOtherUserGuildJoined = otherUserGuidID != 0;

            // Both flags are reset on every call and set only when both players are in a guild.
            // For example, viewer guild 5 with viewed guild 5 sets IsShowAffiliationSameGuild,
            // viewed guild 7 sets IsJoinedOtherGuild, and viewed guild 0 leaves both false.
            IsJoinedOtherGuild = false;
            IsShowAffiliationSameGuild = false;

            if (isJoinedGuild && isOtherUserGuildJoined && otherUserGuidID != userGuidID)
            {
                IsJoinedOtherGuild = true;
            }

            if (isJoinedGuild && isOtherUserGuildJoined && otherUserGuidID == userGuidID)
            {
                IsShowAffiliationSameGuild = true;
            }

            // Only a Master or SubMaster may recruit, and never another guild's Master nor a player
            // who asked to join; the player's own guild membership does not block recruiting.
            var canScout = isUserMasterOrSubMaster && !isOtherUserMaster && !_isSentScout && !_isSentSubscriptionToUserGuild;
            if (canScout || (canScout && IsJoinedOtherGuild))
            {
                return OtherUserInformationGuildState.CanScout;
            }
            
            // Reached only when canScout was false, so for a Master or SubMaster viewer and a
            // non-Master target one of the two sent flags is true here.
            if (isUserMasterOrSubMaster && !isOtherUserMaster && _isSentScout)
            {
                return OtherUserInformationGuildState.SentScout;
            }
            
            if (isUserMasterOrSubMaster && !isOtherUserMaster && _isSentSubscriptionToUserGuild)
            {
                return OtherUserInformationGuildState.ApproveRequestSubscription;
            }

            // Every other case, such as a Member viewer, a viewer with no guild post, or a Master
            // target, offers no recruit action.
            return OtherUserInformationGuildState.None;
        }
        
        public string GuildName { get; private set; }

        public int GuildIconID { get; }

        public string GuildIconResourceID { get; private set; }
        
        public bool IsGuildMemberMaxCount { get; }
        
        public bool IsOtherUserGuildMaster { get; }
        
        public bool IsScoutMaxCount { get; }

        public bool IsShowNotAffiliatedGuildAttention { get; set; }

        public bool IsShowAffiliationSameGuild { get; set; }
        public bool IsJoinedOtherGuild { get; set; }

        /// <summary>
        /// Reads _state, which is set in the constructor and afterwards only by a successful
        /// invitation.
        /// </summary>
        public IReadOnlyReactiveProperty<OtherUserInformationGuildState> State =>
            _state.ToReadOnlyReactiveProperty();
        
        /// <summary>
        /// Doesn't call the server; it only asks the view for a confirmation dialog showing the
        /// target's name.
        /// </summary>
        public void OnClickScoutButton()
        {
            var name = _otherUserBasicInformation.Name;
            _showComfirmGuildScoutPopupSubject.OnNext(name);
        }

        public void OnClickCancelScoutButton()
        {
            var name = _otherUserBasicInformation.Name;
            _showComfirmGuildCancelScoutPopupSubject.OnNext(name);
        }

        public void OnConfirmButtonForGuildCancelScout()
        {
            // The short loading overlay started here is ended on every exit path below: the
            // missing-invitation return, each CancelScout result, and both error callbacks.
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            // Fetches a fresh scout list for the viewer's guild rather than using the
            // constructor's list, because CancelScout takes the matching scout entry, not just a
            // user ID.
            GuildScoutComponent.Instance.GetScoutList(_myGameUser.GuildID).Subscribe(scoutList =>
            {
                var targetScout = scoutList.FirstOrDefault(d => d.GameUserID == _otherUserBasicInformation.UserID);
                // No invitation for this player in the fresh list is reported with the same fail
                // popup as ScountDoesNotExist, and no cancel request is sent.
                if (targetScout == null)
                {
                    _showGuildCancelScoutFailPopupSubject.OnNext(Unit.Default);
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    return;
                }

                var gameUserGuildId = _myGameUser.GuildID;

                GuildScoutComponent.Instance.CancelScout(gameUserGuildId, targetScout).Subscribe(cancelScoutResult =>
                {
                    switch (cancelScoutResult.Type)
                    {
                        case CancelScoutResultType.Success:
                            _showGuildCancelScoutSuccessPopupSubject.OnNext(_otherUserBasicInformation.Name);
                            break;
                        case CancelScoutResultType.ScountDoesNotExist:
                            _showGuildCancelScoutFailPopupSubject.OnNext(Unit.Default);
                            break;
                        default:
                            // Any other result type shows a generic error carrying the server's
                            // error code; the exception callbacks below pass code 0 instead.
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException("ギルドのスカウトの削除が失敗しました",
                                    "OtherUserGuildInformationViewModel.cs"), (int) cancelScoutResult.Error.Code);
                            break;
                    }

                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    return;
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                    return;
                });
            }, ex =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
                ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                return;
            });
        }

        public void OnConfirmButtonForGuildScout()
        {
            var gameUserGuildId = _myGameUser.GuildID;
            var scoutGameUserID = _otherUserBasicInformation.UserID.Value;
            // Unlike the cancel flow, this one shows no loading overlay; the observable runs as a
            // coroutine with a result callback and an error callback.
            GuildScoutComponent.Instance.Scount(gameUserGuildId, scoutGameUserID).StartAsCoroutine(
                scoutGameUserResult =>
            {
                switch (scoutGameUserResult.Type)
                {
                    case ScoutGameUserResultType.Success:
                        // Setting _state notifies State subscribers, so the view can switch to the
                        // sent-invitation look straight away.
                        _state.Value = OtherUserInformationGuildState.SentScout;
                        // When the result reports the player in the same guild, the name and icon
                        // resource come from the result and the not-in-guild notice is hidden;
                        // GuildIconID keeps its constructor value because it has no setter.
                        if (scoutGameUserResult.IsInSameGuild)
                        {
                            IsShowAffiliationSameGuild = scoutGameUserResult.IsInSameGuild;
                            IsShowNotAffiliatedGuildAttention = false;
                            GuildIconResourceID = scoutGameUserResult.GuildIconResourceId;
                            GuildName = scoutGameUserResult.GuildName;
                        }
                        _showGuildScoutSuccessPopupSubject.OnNext(_otherUserBasicInformation.Name);
                        break;
                    case ScoutGameUserResultType.AlreadyMaxGuildMember:
                        _showGuildAlreadyMaxGuildMemberPopupSubject.OnNext(Unit.Default);
                        break;
                    case ScoutGameUserResultType.AlreadyMaxScoutCount:
                        // The max invitation count case passes the player's name, while the max
                        // scouting count and full guild cases pass Unit.
                        _showGuildAlreadyMaxScoutCountPopupSubject.OnNext(_otherUserBasicInformation.Name);
                        break;
                    case ScoutGameUserResultType.AlreadyMaxScoutingCount:
                        _showGuildAlreadyMaxScoutingCountPopupSubject.OnNext(Unit.Default);
                        break;
                    case ScoutGameUserResultType.Unknown:
                        ErrorPopupController.ShowErrorPopup(
                            new GuildOperationException("ギルドのスカウトの申請が失敗しました",
                                "OtherUserGuildInformationViewModel.cs"), (int) scoutGameUserResult.Error.Code);
                        break;
                }
            }, ex => { ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0); });
        }

        /// <summary>
        /// These properties hand out the subjects themselves; a Subject doesn't replay past events,
        /// so the view only sees events raised after it subscribes.
        /// </summary>
        public IObservable<string> ShowConfirmScoutPopup => _showComfirmGuildScoutPopupSubject;

        public IObservable<string> ShowConfirmCancelScoutPopup => _showComfirmGuildCancelScoutPopupSubject;

        public IObservable<string> ShowGuildScountSuccessPopup => _showGuildScoutSuccessPopupSubject;

        public IObservable<string> ShowGuildCancelScountSuccessPopup => _showGuildCancelScoutSuccessPopupSubject;

        public IObservable<Unit> ShowGuildCancelScountFailPopup => _showGuildCancelScoutFailPopupSubject;
        
        public IObservable<string> ShowGuildAlreadyMaxScoutCountPopup => _showGuildAlreadyMaxScoutCountPopupSubject;
        
        public IObservable<Unit> ShowGuildAlreadyMaxScoutingCountPopup => _showGuildAlreadyMaxScoutingCountPopupSubject;
        
        public IObservable<Unit> ShowGuildAlreadyMaxGuildMemberPopup => _showGuildAlreadyMaxGuildMemberPopupSubject;

        public void OnClickSubscriptionRequestGuild()
        {
            _onClickSubscriptionRequestGuild.OnNext(Unit.Default);
        }

        private readonly Subject<Unit> _onClickSubscriptionRequestGuild = new Subject<Unit>();

        /// <summary>
        /// Holds the enum's default value until the constructor assigns the derived state.
        /// </summary>
        private readonly ReactiveProperty<OtherUserInformationGuildState> _state = new ReactiveProperty<OtherUserInformationGuildState>();

        private readonly UserBasicInformation _otherUserBasicInformation;
        
        private readonly GameUser _myGameUser;

        /// <summary>
        /// Subjects typed string carry the other player's name for the dialog; Unit subjects carry
        /// no data from here.
        /// </summary>
        private readonly Subject<string> _showComfirmGuildScoutPopupSubject = new Subject<string>();
        
        private readonly Subject<string> _showComfirmGuildCancelScoutPopupSubject = new Subject<string>();

        private readonly Subject<string> _showGuildScoutSuccessPopupSubject = new Subject<string>();
        
        private readonly Subject<string> _showGuildCancelScoutSuccessPopupSubject = new Subject<string>();

        private readonly Subject<Unit> _showGuildCancelScoutFailPopupSubject = new Subject<Unit>();
        
        private readonly Subject<string> _showGuildAlreadyMaxScoutCountPopupSubject = new Subject<string>();
        
        private readonly Subject<Unit> _showGuildAlreadyMaxScoutingCountPopupSubject = new Subject<Unit>();
        
        private readonly Subject<Unit> _showGuildAlreadyMaxGuildMemberPopupSubject = new Subject<Unit>();

        /// <summary>
        /// Both flags are set once in the constructor from the passed lists; a later invitation or
        /// cancel does not change them.
        /// </summary>
        private bool _isSentScout;
        
        private bool _isSentSubscriptionToUserGuild;
    }
}
