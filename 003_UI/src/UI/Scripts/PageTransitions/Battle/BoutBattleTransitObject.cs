/*
 * Handles leaving a PvP bout battle. It loads the out-game scene while keeping the current page,
 * waits for an optional caller-supplied signal, and then opens a page bound to the rival's game
 * user ID. The page is picked from the after-transition type given at construction. When that type
 * is Chat, ConvertAfterTransitionType first looks up the runtime type of
 * OtherUserInformationTransition.AfterPageTransition in _convertMap and, if it is found, replaces
 * the stored type, so the destination follows the transition stored there.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.PageTransitions.Friend;
using UI.Scripts.Scene;
using UniRx;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using BattlePvpAfterTransitionType = UI.Scripts.UIEnum.BattlePvpAfterTransitionType;
using UI.Scripts.Page.Transition;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public class BoutBattleTransitObject : IBattleTransitObject
    {
        /// <summary>
        /// Maps the runtime type of a stored after-page transition to its enum value. It is read
        /// only when the stored type is Chat, and a transition type not listed here leaves the
        /// value as Chat.
        /// </summary>
        Dictionary<Type, BattlePvpAfterTransitionType> _convertMap = new Dictionary<Type, BattlePvpAfterTransitionType>()
        {
            {typeof(ArenaMainTransition), BattlePvpAfterTransitionType.ArenaMain},
            {typeof(FriendMainTransition), BattlePvpAfterTransitionType.FriendMain},
            {typeof(FriendApprovalTransition), BattlePvpAfterTransitionType.FriendApproval},
            {typeof(FriendRequestTransition), BattlePvpAfterTransitionType.FriendRequest},
            {typeof(FriendSearchTransition), BattlePvpAfterTransitionType.FriendSearch},
            {typeof(GuildInformationOfficeTransition), BattlePvpAfterTransitionType.GuildInfo},
            {typeof(GuildTransition), BattlePvpAfterTransitionType.GuildMain},
            {typeof(MyGuildTransitionForUpdate), BattlePvpAfterTransitionType.MyGuild},
        };
        
        public ID RivalGameUserID { get; private set; }        
        /// <summary>
        /// Can be rewritten by ConvertAfterTransitionType, so after an exit it may no longer equal
        /// the constructor argument.
        /// </summary>
        private BattlePvpAfterTransitionType _tansitType;

        public BoutBattleTransitObject(BattlePvpAfterTransitionType tansitType, ID rivalGameUserId)
        {
            _tansitType = tansitType;
            RivalGameUserID = rivalGameUserId;
        }
        
        /// <summary>
        /// The scene load comes first, then waitExitObservable. Because DoOnCompleted is used, the
        /// next page opens only when that whole chain completes, not on each value it emits.
        /// </summary>
        public void LoadSceneForExit(BattleExitReason reason, Program.Scripts.Domains.Battle.IBattleProcessData processData, IObservable<Unit> waitExitObservable = null)
        {
            // A null wait falls back to a single Unit that completes at once, so only the scene
            // load is awaited.
            waitExitObservable = waitExitObservable ?? Observable.ReturnUnit();

            // If waitExitObservable never completes, the next page is never opened.
            SceneDirector.LoadOutGameSceneWithoutClearCurrentPage()
                .SelectMany(waitExitObservable)
                .DoOnCompleted(TransitionToOtherUserInformationPage)
                .Subscribe();
        }

        /// <summary> 対戦相手のプロフィール画面へ遷移する </summary>
        private void TransitionToOtherUserInformationPage()
        {
            // Must run before the switch, so that a Chat value can be swapped for a concrete page
            // type.
            ConvertAfterTransitionType();
            
            // An enum value with no case here opens no page.
            switch (_tansitType)
            {
                // Each page case takes the same steps: fetch the router's transition, bind the
                // rival's ID, then ask TransitionController to run it.
                case BattlePvpAfterTransitionType.ArenaMain:
                    var transitionArenaMain = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<ArenaMainTransition>();
                    transitionArenaMain.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionArenaMain);
                    break;
                case BattlePvpAfterTransitionType.FriendMain:
                    var transitionFriendMain = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<FriendMainTransition>();
                    transitionFriendMain.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionFriendMain);
                    break;
                case BattlePvpAfterTransitionType.FriendApproval:
                    var transitionFriendApproval = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<FriendApprovalTransition>();
                    transitionFriendApproval.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionFriendApproval);
                    break;
                case BattlePvpAfterTransitionType.FriendRequest:
                    var transitionFriendRequest = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<FriendRequestTransition>();
                    transitionFriendRequest.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionFriendRequest);
                    break;
                case BattlePvpAfterTransitionType.FriendSearch:
                    var transitionFriendSearch = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<FriendSearchTransition>();
                    transitionFriendSearch.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionFriendSearch);
                    break;
                case BattlePvpAfterTransitionType.GuildInfo:
                    var transitionGuildInfo = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<GuildInformationOfficeTransition>();
                    transitionGuildInfo.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionGuildInfo);
                    break;
                // MyGuild shares the GuildMain branch and opens GuildTransition, not
                // MyGuildTransitionForUpdate.
                case BattlePvpAfterTransitionType.MyGuild:
                case BattlePvpAfterTransitionType.GuildMain:
                    var transitionGuildMain = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition <GuildTransition >();
                    transitionGuildMain.Bind(RivalGameUserID);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionGuildMain);
                    break;
                // Reached only when the stored after-page type was not in _convertMap. The stored
                // transition is reused as it is, without binding the rival ID.
                case BattlePvpAfterTransitionType.Chat:
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(OtherUserInformationTransition.AfterPageTransition);
                    break;
            }
        }

        private void ConvertAfterTransitionType()
        {
            // Only Chat is resolved, since the other values already name a concrete page.
            if (_tansitType != BattlePvpAfterTransitionType.Chat)
                return;

            var afterTransitionType = OtherUserInformationTransition.AfterPageTransition.GetType();
            // The lookup uses the exact runtime type, so a subclass of a listed transition is not
            // matched. Example: if AfterPageTransition is a FriendSearchTransition, the value
            // becomes FriendSearch. For an unlisted type it stays Chat, and the Chat branch
            // handles it.
            if (!_convertMap.ContainsKey(afterTransitionType))
                return;
            
            _tansitType = _convertMap[OtherUserInformationTransition.AfterPageTransition.GetType()];
        }
    }
}
