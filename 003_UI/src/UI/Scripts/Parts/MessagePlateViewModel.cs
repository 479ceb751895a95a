/*
 * Holds the chat input text, sends it as a personal or guild message through ChatComponent, and
 * reports the outcome to the view. UpdateChatText stores the filtered text, and
 * OnClickSendingButton starts the SendChatMessage coroutine. SendPostResult turns the server's
 * ChatPostResult into one of two outcomes: a cleared input plus a SendMessageSuccess signal, or an
 * error popup whose button decides which popups to close and whether to change page. The chat kind
 * picks which send path runs; it is set in the constructor and changed by ChangeChatToggle.
 */
using System;
using System.Collections;
using Program.Scripts.Components.Chat;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class MessagePlateViewModel : IMessagePlateViewModel
    {
        // A text message carries no stamp.
        private const int NO_STAMP_ID = 0;

        /// <summary>
        /// Current input text. It is both what the view shows and what gets sent, and it is reset
        /// to empty after a successful send.
        /// </summary>
        readonly ReactiveProperty<string> _inputChatTextProperty = new ReactiveProperty<string>();
        /// <summary>
        /// Fires once per successful send, after the input has been cleared.
        /// </summary>
        readonly Subject<Unit> _sendMessageSuccessSubject = new Subject<Unit>();
        /// <summary>
        /// ID of the common popup used for every rejected send. The same ID is used to listen for
        /// that popup's button.
        /// </summary>
        const int ERROR_POPUP_ID = 291;

        // 送信エラーコード
        const int SEND_LATENCY_TIME_ERROR_CODE = 12001;
        const int SAME_MESSAGE_SEND_ERROR_CODE = 12002;
        const int CONSECUTIVE_SEND_ERROR_CODE = 12003;
        const int GUILD_WITHDRAWAL_ERROR_CODE = 12004;

        // エラーポップアップメッセージ
        const string SEND_LATENCY_TIME_POPUP_MESSAGE = "前回の発言から3秒以内に発言することはできません。\n";
        const string SAME_MESSAGE_SEND_POPUP_MESSAGE = "前回の発言と同一の内容を、連続して発言することはできません。\n";
        const string CONSECUTIVE_SEND_POPUP_MESSAGE = "連続して11回以上発言することはできません。\n";
        const string GUILD_WITHDRAWAL_POPUP_MESSAGE = "ギルドに参加していないためギルドチャットは利用できません。\n";

        /// <summary>
        /// Always appended after the code-specific line, which ends in a newline, so a known code
        /// yields two lines and an unknown code yields just this one.
        /// </summary>
        const string DEFAULT_ERROR_POPUP_MESSAGE = "メッセージ・スタンプを送信することができませんでした。";

        /// <summary>
        /// Chat kind the next send uses; only USER and GUILD lead to a send.
        /// </summary>
        ChatListPartsType _chatPartsType;

        public MessagePlateViewModel(ChatListPartsType type)
        {
            _chatPartsType = type;
        }

        public IReadOnlyReactiveProperty<string> InputChatText => _inputChatTextProperty;

        public IObservable<Unit> SendMessageSuccess => _sendMessageSuccessSubject;

        public void OnClickStampButton()
        {
            // 一旦仕様が明示されていないので空実装
        }

        public void OnClickSendingButton()
        {
            // Null or empty input never starts a send, so no loading overlay is shown for it.
            if (string.IsNullOrEmpty(_inputChatTextProperty.Value)) return;
            // Runs the coroutine through UniRx. The returned subscription is not kept, so nothing
            // here cancels a send that is in progress.
            Observable.FromCoroutine(SendChatMessage).Subscribe();
        }

        /// <summary>
        /// Starts the short loading overlay first; a result, a network error or a skipped send each
        /// end it.
        /// </summary>
        IEnumerator SendChatMessage()
        {
            LoadingShortTransition.StartLoading();

            // Personal chat sends to the room returned by GetPersonalRoomID. A room ID of 0 or
            // less means nothing is sent, and only the overlay is closed.
            if (_chatPartsType == ChatListPartsType.USER)
            {
                int roomID = ChatComponent.Instance.GetPersonalRoomID();
                if (roomID > 0)
                {
                    var sendPersonalMessageOperation = ChatComponent.Instance.SendPersonalChatMessage(roomID, _inputChatTextProperty.Value, NO_STAMP_ID).ToYieldInstruction();
                    // Waits for the send observable to finish. HasError covers a failed request,
                    // which is shown as a network error instead of being handled as a server
                    // result.
                    yield return sendPersonalMessageOperation;
                    if (sendPersonalMessageOperation.HasError)
                    {
                        LoadingShortTransition.EndLoading();
                        ErrorPopupController.ShowErrorPopup(new NetworkUnavailableException());
                        yield break;
                    }

                    var personalPostResult = sendPersonalMessageOperation.Result;
                    SendPostResult(personalPostResult);
                }
                else
                {
                    LoadingShortTransition.EndLoading();
                }
            }
            if (_chatPartsType == ChatListPartsType.GUILD)
            {
                // The guild ID serves only as a membership check: with no guild, MyData.Guild is
                // null, the ID becomes 0 and nothing is sent.
                uint guildID = MyData.Guild != null ? MyData.Guild.ID : 0;
                if (guildID > 0)
                {
                    // Guild messages take no room ID; choosing the target is left to
                    // ChatComponent.
                    var sendGuildMessageOperation = ChatComponent.Instance.SendGuildChatMessage(_inputChatTextProperty.Value, NO_STAMP_ID).ToYieldInstruction();
                    yield return sendGuildMessageOperation;
                    if (sendGuildMessageOperation.HasError)
                    {
                        LoadingShortTransition.EndLoading();
                        ErrorPopupController.ShowErrorPopup(new NetworkUnavailableException());
                        yield break;
                    }

                    var guildPostResult = sendGuildMessageOperation.Result;
                    SendPostResult(guildPostResult);
                }
                else
                {
                    LoadingShortTransition.EndLoading();
                }
            }
        }

        public void UpdateChatText(string value)
        {
            // The stored text is whatever NgWordCheck returns for the raw input, so a send uses
            // the checked text rather than what was typed.
            _inputChatTextProperty.Value = NGWordList.NgWordCheck(value);
        }

        public void ChangeChatToggle(ChatListPartsType type)
        {
            // Changes which branch SendChatMessage takes on later sends.
            _chatPartsType = type;
        }

        /// <summary>
        /// Closes the overlay first. On success it clears the input and signals; on failure it
        /// fills the error popup's body and wires that popup's button.
        /// </summary>
        void SendPostResult(ChatPostResult postResult)
        {
            LoadingShortTransition.EndLoading();

            if (postResult.IsSuccess)
            {
                // Clearing before OnNext means success listeners already see an empty input.
                _inputChatTextProperty.Value = string.Empty;
                _sendMessageSuccessSubject.OnNext(Unit.Default);
                return;
            }

            var commonPopupTransition = PopupController.Instance.GetCommonPopupTransition(ERROR_POPUP_ID);
            bool isGuildWithdrawError = false;

            // Reset first because the default line below is appended with +=, which would
            // otherwise build on any text already in the config.
            commonPopupTransition.Config.BodyText = string.Empty;
            // For example, code 12002 gives the same-message line, a newline, then the default
            // line. A code such as 500 matches no case and leaves only the default line.
            switch (postResult.ErrorCode)
            {
                case SEND_LATENCY_TIME_ERROR_CODE:
                    commonPopupTransition.Config.BodyText = SEND_LATENCY_TIME_POPUP_MESSAGE;
                    break;

                case SAME_MESSAGE_SEND_ERROR_CODE:
                    commonPopupTransition.Config.BodyText = SAME_MESSAGE_SEND_POPUP_MESSAGE;
                    break;

                case CONSECUTIVE_SEND_ERROR_CODE:
                    commonPopupTransition.Config.BodyText = CONSECUTIVE_SEND_POPUP_MESSAGE;
                    break;

                // ギルド脱退済み判定メソッドが無いため、暫定的にErrorCode判定をしている。
                case GUILD_WITHDRAWAL_ERROR_CODE:
                    commonPopupTransition.Config.BodyText = GUILD_WITHDRAWAL_POPUP_MESSAGE;
                    // Leaves the guild chat through ChatGuildMessageComponent when it exists,
                    // using the player's current guild ID. It then closes the top popup and flags
                    // the case for the button handler below.
                    var guildComponent = Program.Scripts.Components.Chat.ChatGuildMessageComponent.Instance;
                    if(guildComponent != null)
                    {
                        guildComponent.Leave((int)MyData.Guild.ID);
                    }
                    PopupController.Instance.CloseStartAsCoroutine();
                    isGuildWithdrawError = true;
                    break;
            }
            commonPopupTransition.Config.BodyText += DEFAULT_ERROR_POPUP_MESSAGE;

            // Runs when a button on the error popup is chosen; isGuildWithdrawError is captured,
            // so the handler acts on this failure's code.
            PopupController.Instance.ObservableCommonPopupSelectButton(ERROR_POPUP_ID).Subscribe(_ =>
            {
                // Both page checks use the page that is current when the button is pressed, not
                // the page that was current when the error arrived.
                bool isGuildPage = PageRouter.Instance.CurrentPageTransition is GuildTransition;
                bool isMyGuildPage = PageRouter.Instance.CurrentPageTransition is MyGuildTransitionForUpdate;

                // A guild withdrawal on a guild or my-guild page moves to
                // GuildInformationOfficeTransition and closes all popups. Elsewhere it only closes
                // all popups, and any other error closes just the top popup.
                if (isGuildWithdrawError)
                {
                    // ギルドページ か　マイギルドページであればギルドに遷移。
                    if (isGuildPage || isMyGuildPage)
                    {
                        PageRouter.Instance.DoTransition<GuildInformationOfficeTransition>();
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        return;
                    }                
                }

                if(isGuildWithdrawError)
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    return;
                }

                PopupController.Instance.CloseStartAsCoroutine();
            });
        }
    }
}
