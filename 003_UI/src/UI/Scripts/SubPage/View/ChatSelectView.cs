/*
 * Shows the chat partner picker popup, with a friend list and a guild member list. Bind chooses
 * which list or placeholder text to show from the friend count, guild membership and guild member
 * count. Picking a row opens the user chat list for that game user ID. Start wires the close
 * button and the close-all button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Popup;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    public class ChatSelectView : Parts.Popup
    {
        [SerializeField] private Button _allCloseTriggerButton;
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] Button _closeButton;
        
        [SerializeField] Toggle _friendChatGroupToggle;
        [SerializeField] NodeFactory _friendSlideListChatListPartsNode;
        [SerializeField] Text _friendNotingText;
        [SerializeField] NodeFactory _guildSlideListChatListPartsNode;
        [SerializeField] Toggle _guildChatGroupToggle;
        [SerializeField] Text _guildMemberNothingText;
        [SerializeField] Text _guildNotJoinText;
        
        private const string POPUP_ANIMATION_OPEN = "PopupAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "PopupAnimation_Close";
        /// <summary>
        /// The member count includes the viewer, so a count at or below this value means the guild
        /// has no other members to chat with.
        /// </summary>
        private const int ONLY_ME = 1;

       
        
        //データの変更
        public void Bind(IChatSelectViewModel viewModel)
        {
            //もし一つ以上のチャット相手がいる場合
            if (1 <= viewModel.FriendCount)
            {
                // The friend list is bound and its rows become clickable only when the friend
                // count is at least 1. Below that, the friend placeholder text keeps its scene
                // state.
                _friendNotingText.gameObject.SetActive(false);
                var friendChatGroupComponent = _friendSlideListChatListPartsNode.Instance.GetComponent<SlideListChatList1W4HView>();
                //①値を渡す。
                friendChatGroupComponent.Bind(viewModel.FriendSlideListChatListViewModel);
                friendChatGroupComponent.OnClickSelectListAsObservable().Subscribe(OnClickSelectList).AddTo(this);
            }

            // A user who has not joined a guild sees only the not-joined text, and the guild list
            // is never bound.
            if (viewModel.IsGuildJoin == false)
            {
                _guildMemberNothingText.gameObject.SetActive(false);
                _guildNotJoinText.gameObject.SetActive(true);
            }

            if(viewModel.IsGuildJoin == true)
            {
                //一人だけなら
                if (viewModel.GuildMemberCound <= ONLY_ME)
                {
                    // For example, a guild member count of 1 means the viewer alone, so the
                    // empty-guild text is shown and the list stays unbound.
                    _guildMemberNothingText.gameObject.SetActive(true);
                    _guildNotJoinText.gameObject.SetActive(false);
                }

                //2人以上なら
                if (viewModel.IsGuildJoin && viewModel.GuildMemberCound > ONLY_ME)
                {
                    // For example, a count of 3 clears both guild texts and binds the guild list.
                    _guildMemberNothingText.gameObject.SetActive(false);
                    _guildNotJoinText.gameObject.SetActive(false);
                // Both lists report clicks through OnClickSelectListAsObservable as a raw int game
                // user ID, so a single handler serves both lists.
                var guildChatGroupComponent = _guildSlideListChatListPartsNode.Instance.GetComponent<SlideListChatList1W4HView>();
                guildChatGroupComponent.Bind(viewModel.GuildSlideListChatListViewModel);
                guildChatGroupComponent.OnClickSelectListAsObservable().Subscribe(OnClickSelectList).AddTo(this);
                }
            }
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private IObservable<Unit> OnClickCloseButton() => _closeButton.OnClickAsObservable();

        //チャットリストのパーツを押したら
        private void OnClickSelectList(int gameUserID)
        {
            var popupManager = PopupController.Instance.GetTransition<ChatListTransition>();
            // The int is wrapped in a GameUser ID and bound with the USER type, so the room list
            // opens on a one-to-one chat with that user.
            popupManager.Bind(ChatListPartsType.USER, new Program.Scripts.Domains.GameUser.ID(gameUserID));
            TransitionController.Instance.Transition(popupManager);
        }

        private void Start()
        {
            
            // Zero alpha makes the backdrop filter fully transparent while this popup is open.
            PopupController.Instance.ChangeFilterColor(new Color(0f, 0f, 0f, 0f));
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    // Runs the controller's Close coroutine, and the subscription is disposed with
                    // this view.
                    Observable.FromCoroutine(PopupController.Instance.Close).Subscribe()
                        .AddTo(this);
                })
                .AddTo(this);
            
            // Closes every open popup, not just this one.
            _allCloseTriggerButton.OnClickAsObservable()
                .Subscribe(_ => PopupController.Instance.CloseAllStartAsCoroutine())
                .AddTo(this);
        }
    }
}
