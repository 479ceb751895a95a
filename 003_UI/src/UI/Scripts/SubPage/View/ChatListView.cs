/*
 * Shows one chat room, personal or guild, chosen by the view model's chat type. Bind shows only
 * that room's list and binds it. It appends messages from the view model's stream and starts the
 * read call, and binds the tab header and message plate for the same type. The guild list's
 * events, picking a sender and changing the personal name, are wired whatever the type. Open and
 * Close only play the animation.
 */
using System.Collections;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    /// <summary>
    /// The chat room: the messages of the personal or the guild chat, whichever the room is,
    /// marked read on opening and extended as new messages arrive.
    /// </summary>
    public class ChatListView : Parts.Popup
    {
        private const string CHAT_LIST_OPEN = "ChatList_Open";
        private const string CHAT_LIST_CLOSE = "ChatList_Close";

        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;
        [SerializeField] private TabInformationView _tabInformationView;
        [SerializeField] private SlideListChatTextView _personalChatTextView;
        [SerializeField] private SlideListChatTextView _guildChatTextView;
        [SerializeField] private MessagePlateView _messagePlateView;

        /// <summary>
        /// The results of the read calls are ignored, and any error from them is only logged.
        /// </summary>
        public void Bind(IChatListViewModel viewModel)
        {
            _tabInformationView.Bind(viewModel.TabInfomationViewModel);
            // The message plate under the list sends to the room it shows.
            _messagePlateView.Bind(new MessagePlateViewModel(viewModel.ChatType));

            // Only USER counts as personal; every other chat type, such as GUILD, gets the guild
            // list.
            var isPersonal = viewModel.ChatType == ChatListPartsType.USER;
            _personalChatTextView.gameObject.SetActive(isPersonal);
            _guildChatTextView.gameObject.SetActive(!isPersonal);
            if (isPersonal)
            {
                _personalChatTextView.Bind(ChatListPartsType.USER, viewModel.SlideListUserChatTextViewModelList);
                viewModel.AddPersonalMessageAsObservable.Subscribe(_personalChatTextView.UpdateList).AddTo(this);
                viewModel.ReadPersonalChat().Subscribe(_ => { }, Debug.LogException).AddTo(this);
            }
            else
            {
                _guildChatTextView.Bind(ChatListPartsType.GUILD, viewModel.SlideListGuildChatTextViewModelList);
                viewModel.AddGuildMessageAsObservable.Subscribe(_guildChatTextView.UpdateList).AddTo(this);
                viewModel.ReadGuildChat().Subscribe(_ => { }, Debug.LogException).AddTo(this);
            }

            // A message's sender can be picked from the guild chat to talk to in private.
            _guildChatTextView.OnClickPersonalChatStartObservable
                .SelectMany(viewModel.UpdatePersonalChatMessage)
                .Subscribe(_ => { }, Debug.LogException)
                .AddTo(this);
            // In the chain above, SelectMany starts UpdatePersonalChatMessage for each pick and
            // merges the results; an error from any run is logged and ends that subscription. Here
            // a name change from the guild list is passed to the tab header.
            _guildChatTextView.ChatPersonalNameChangeObservable
                .Subscribe(viewModel.TabInfomationViewModel.UpdateUserName)
                .AddTo(this);

            // The close button closes through the popup controller, not through the view model.
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine()).AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(CHAT_LIST_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(CHAT_LIST_CLOSE);
        }
    }
}
