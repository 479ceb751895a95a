/*
 * Shows the chat overview popup: a slide list of chat rooms, a "nothing" label when there are
 * none, and buttons that open a room list, close this popup or close every popup. Bind connects
 * the list component to the view model, and UpdateView redraws it from each new view model.
 * Refresh reloads the data when a global chat-list observable fires or when the chat list popup
 * closes. Room and button clicks bind the shared ChatListTransition first and then hand it to the
 * TransitionController. Refresh uses the view model stored by UpdateView, so Bind must run before
 * any refresh can happen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Program.Scripts.Components.Chat;
using Program.Scripts.Domains;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Popup;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.UIEnum;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UtageExtensions;
using Debug = UnityEngine.Debug;
using Sequence = DG.Tweening.Sequence;
using UnityEngine.Serialization;

namespace UI.Scripts.SubPage.View
{
    public class ChatMainView : Parts.Popup
    {
        [SerializeField] private Button _allCloseTriggerButton;
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;
        private const string CHAT_MAIN_OPEN = "ChatMain_Open";
        private const string CHAT_MAIN_CLOSE = "ChatMain_Close";

        [SerializeField] Button _guildChatButton;
        [SerializeField] Button _userChatButton;
        [SerializeField] Button _chatOpponentSelectionButton;
        
        [SerializeField] private NodeFactory _chatListView; 
        [SerializeField] private Text _nothingText;
        
        
        /// <summary>
        /// Set only in UpdateView, so it holds the most recent view model returned by Refresh.
        /// </summary>
        private IChatMainViewModel _viewModel;
        private SlideListChatList1W4HView _chatListViewComponent;

        public void Bind(IChatMainViewModel viewModel) 
        {
            // The list prefab is created by the NodeFactory, and its SlideListChatList1W4HView
            // component takes the list data and reports row clicks.
            _chatListViewComponent = _chatListView.Instance.GetComponent<SlideListChatList1W4HView>();
            _chatListViewComponent.Bind(viewModel.ChatList1W4HViewModel);
            _chatListViewComponent.OnClickChatListAsObservable().Subscribe(OnClickChatMainParts).AddTo(this);

            // The refresh hook is only wired when this singleton exists, so without it the list
            // changes only through the chat-list close event or a new Bind.
            var chatIndexMessageComponent = ChatIndexMessageComponent.Instance;
            if(chatIndexMessageComponent != null)
            {
                chatIndexMessageComponent.ChatMainListObservable.Subscribe(_ =>
                {
                    // The label is hidden before the reload, and UpdateView shows it again if the
                    // refreshed count is still zero or below.
                    _nothingText.gameObject.SetActive(false);
                    Refresh();
                }).AddTo(this);
            }

            UpdateView(viewModel);
        }
        //画面の更新
        private void UpdateView(IChatMainViewModel viewModel)
        {
            _viewModel = viewModel;
            
            //リストを更新
            _chatListViewComponent.UpdateList(viewModel.ChatList1W4HViewModel);
            //該当するデータがないときは「〇〇なし」を表示
            if (viewModel.ChatMainListCount <= 0)
            {
                // Any count of zero or below shows the label and skips the hide that follows.
                _nothingText.gameObject.SetActive(true);

                return;
            }
            _nothingText.gameObject.SetActive(false);
        }

        private void Refresh()
        {
            // Each call adds one more subscription tied to this component's lifetime. A successful
            // result goes through UpdateView, and a failure is only logged, so the list keeps its
            // old contents.
            _viewModel.Refresh()
                .Subscribe(UpdateView, Debug.LogException)
                .AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(CHAT_MAIN_OPEN);
        }

        public override IEnumerator Close()
        {
            // Subscribe with no handler starts the notification summary reload and does not wait
            // for it, so the close animation is not delayed.
            NotificationSummaryData.Instance.RefreshNotificationSummary().Subscribe();

            yield return _popupAnimation.PlayAsync(CHAT_MAIN_CLOSE);
            gameObject.SetActive(false);
        }

        //閉じるボタンが押されたら
        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }
        
        private IObservable<Unit> OnClickGuildChatButton() => _guildChatButton.OnClickAsObservable();

        private IObservable<Unit> OnClickUserChatButton() => _userChatButton.OnClickAsObservable();

        private IObservable<Unit> OnClickChatOpponentSelectionButton() =>
            _chatOpponentSelectionButton.OnClickAsObservable();

        private void OnClickChatMainParts(IChatListPartsViewModel viewModel)
        {
            // The room's ChatPartsType and RoomID are bound on the shared transition before it
            // runs, so the room list opens on the clicked room.
            var transition = PopupController.Instance.GetTransition<ChatListTransition>();
            transition.Bind(viewModel.ChatPartsType, viewModel.RoomID);
            TransitionController.Instance.Transition(transition);
        }

        private void Start()
        {
            // One transition instance is fetched here and reused by the guild and user buttons.
            // Its Close event also triggers Refresh, so the list reloads when the user comes back
            // from a room.
            var chatListTransition = PopupController.Instance.GetTransition<ChatListTransition>();
            // A colour with zero alpha makes the popup backdrop filter fully transparent for this
            // popup.
            PopupController.Instance.ChangeFilterColor(new Color(0f, 0f, 0f, 0f));            
            chatListTransition.TransitionEvent
               .Where((@event) => @event == PageTransitions.PopupTransition.Event.Close)
               .Subscribe(_ => Refresh()).AddTo(this);
            
            OnClickCloseButton()
         .Subscribe(_ =>
         {
             // The controller's Close coroutine is wrapped in an observable and subscribed, so it
             // runs and is disposed together with this view.
             Observable.FromCoroutine(PopupController.Instance.Close).Subscribe()
            .AddTo(this);
         })
         .AddTo(this);
            
            OnClickGuildChatButton()
                .Subscribe(_ =>
                {
                    // Only the parts type is bound here, with no room ID, unlike the row click
                    // path.
                    chatListTransition.Bind(ChatListPartsType.GUILD);
                    TransitionController.Instance.Transition(chatListTransition);
                })
                .AddTo(this);
            
            OnClickUserChatButton()
                .Subscribe(_ =>
                {
                    chatListTransition.Bind(ChatListPartsType.USER);
                    TransitionController.Instance.Transition(chatListTransition);
                })
                .AddTo(this);
            
            OnClickChatOpponentSelectionButton()
                .Subscribe(_ =>
                {
                    // Opening opponent selection only closes this popup here.
                    PopupController.Instance.CloseStartAsCoroutine();

                }).AddTo(this);
            
            // Closes the whole popup stack, not just this view.
            _allCloseTriggerButton.OnClickAsObservable()
                .Subscribe(_ => PopupController.Instance.CloseAllStartAsCoroutine())
                .AddTo(this);
            
            
        }

        private void OnDestroy()
        {
            // Whenever this view is destroyed, the short loading overlay is ended by passing null.
            PageTransitions.LoadingShortTransition.EndLoading(null);
        }
    }
    
}
