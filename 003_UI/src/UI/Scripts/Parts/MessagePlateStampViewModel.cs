/*
 * Sends the stamp chosen in the stamp list to either a personal chat room or the player's guild
 * chat, depending on the current chat type, and reports the server's answer. The send button
 * starts a coroutine that shows a loading display, posts the stamp and ends loading on each path
 * it takes. Failures become either a network error popup or a common popup whose text depends on
 * the error code. When the coroutine ends, SendStampObservable fires so the view can react. A
 * guild-withdrawal error also leaves the guild chat and, once confirmed, may move the player off a
 * guild page.
 */
using System.Collections;
using Program.Scripts.Components.Chat;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.Page.Transition;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Parts
{
    public class MessagePlateStampViewModel : IMessagePlateStampViewModel
    {
        /// <summary>エラー用のポップアップID</summary>
        private const int ERROR_POPUP_ID = 291;

        /// <summary>コメント送信のレイテンシが設定されている時間(3秒)以内に送信をした時のエラーコード</summary>
        private const int SEND_LATENCY_TIME_ERROR_CODE = 12001;

        /// <summary>同一のコメントを2回したときのエラーコード</summary>
        private const int SAME_MESSAGE_SEND_ERROR_CODE = 12002;
        
        /// <summary>連続して発言した時のエラーコード</summary>
        private const int CONSECUTIVE_SEND_ERROR_CODE  = 12003;
        
        /// <summary>ギルドに参加していない時のエラーコード</summary>
        private const int GUILD_WITHDRAWAL_ERROR_CODE = 12004;

        /// <summary>コメント送信のレイテンシが設定されている時間(3秒)以内に送信をした時のポップアップメッセージ</summary>
        private const string SEND_LATENCY_TIME_POPUP_MESSAGE = "前回の発言から3秒以内に発言することはできません。\n";
        
        /// <summary>同一のコメントを2回したときのポップアップメッセージ</summary>
        private const string SAME_MESSAGE_SEND_POPUP_MESSAGE = "前回の発言と同一の内容を、連続して発言することはできません。\n";
        
        /// <summary>連続して発言した時のポップアップメッセージ</summary>
        private const string CONSECUTIVE_SEND_POPUP_MESSAGE = "連続して10回以上発言することはできません。\n";

        /// <summary>ギルドに参加していない時のポップアップメッセージ</summary>
        private const string GUILD_WITHDRAWAL_POPUP_MESSAGE = "ギルドに参加していないためギルドチャットは利用できません。\n";

        /// <summary>エラー時のポップアップメッセージ</summary>
        private const string DEFAULT_ERROR_POPUP_MESSAGE = "メッセージ・スタンプを送信することができませんでした。";

        /// <summary>スタンプ送信ボタン</summary>
        private readonly Subject<Unit> _sendStampSubject = new Subject<Unit>();

        /// <summary>個人or guildか</summary>
        private ChatListPartsType _chatPartsType;

        public MessagePlateStampViewModel(ChatListPartsType type, ISlideListStamp5W2HViewModel viewModel)
        {
            _chatPartsType = type;
            SlideListStampViewModel = viewModel;
        }

        public ISlideListStamp5W2HViewModel SlideListStampViewModel { get; }

        public IObservable<Unit> SendStampObservable => _sendStampSubject;

        public void ChangeChatToggle(ChatListPartsType type)
        {
            // Called when the user switches between personal and guild chat; later sends go to
            // whichever type was set last.
            _chatPartsType = type;
        }

        /// <summary>キーボードボタンが押された時の処理</summary>
        public void OnClickChatButton()
        {
            // Clearing the selection also resets every stamp in the list and notifies stamp-click
            // subscribers; see SetSelectedStampViewModel.
            SlideListStampViewModel.SetSelectedStampViewModel(null);
        }

        /// <summary>スタンプを送信するボタンを押した時の処理</summary>
        public void OnClickSendingButton()
        {
            // Nothing is sent unless a stamp is held as selected and also still reports
            // IsSelectedStamp as true; a selection that was toggled off is ignored.
            if (SlideListStampViewModel.SelectedStampViewModel == null || SlideListStampViewModel.SelectedStampViewModel.IsSelectedStamp.Value == false)
            {
                return;
            }
            
            // The subject fires once the coroutine completes, including after its early exits on a
            // network error or a missing room or guild, not only after a successful post.
            SendChatStamp().ToObservable().Subscribe(_ =>
            {
                _sendStampSubject.OnNext(Unit.Default);
            });
        }

        private IEnumerator SendChatStamp()
        {
            //ロード表示を開始
            LoadingShortTransition.StartLoading(true);

            // USER and GUILD are checked separately. For the personal case the room ID comes from
            // ChatComponent, and a value of 0 or less skips the send and only ends loading.
            if (_chatPartsType == ChatListPartsType.USER)
            {
                var roomID = ChatComponent.Instance.GetPersonalRoomID();
                if (roomID > 0)
                {
                    // Stamp posts send an empty text together with the selected stamp's image ID.
                    var sendPersonalMessageOperation = ChatComponent.Instance.SendPersonalChatMessage(roomID, string.Empty, SlideListStampViewModel.SelectedStampViewModel.StampImageID).ToYieldInstruction();
                    yield return sendPersonalMessageOperation;

                    //通信エラー時
                    if (sendPersonalMessageOperation.HasError)
                    {
                        // SendPostResult is skipped on a network error, so the loading display is
                        // ended here.
                        LoadingShortTransition.EndLoading(null);
                        ErrorPopupController.ShowErrorPopup(new NetworkUnavailableException());
                        yield break;
                    }
                    //送信に失敗した場合
                    var personalPostResult = sendPersonalMessageOperation.Result;
                    
                    SendPostResult(personalPostResult);
                }
                else
                {
                    LoadingShortTransition.EndLoading(null);
                }
            }

            if (_chatPartsType == ChatListPartsType.GUILD)
            {
                // With no guild, guildID falls back to 0, which takes the else branch and only
                // ends the loading display.
                var guildID = MyData.Guild != null ? MyData.Guild.ID : 0u;
                if (guildID > 0)
                {
                    var sendGuildMessageOperation = ChatComponent.Instance.SendGuildChatMessage(string.Empty, SlideListStampViewModel.SelectedStampViewModel.StampImageID).ToYieldInstruction();
                    yield return sendGuildMessageOperation;

                    //通信エラー時
                    if (sendGuildMessageOperation.HasError)
                    {
                        LoadingShortTransition.EndLoading(null);
                        ErrorPopupController.ShowErrorPopup(new NetworkUnavailableException());
                        yield break;
                    }
                    
                    //送信に失敗した場合
                    var guildPostResult = sendGuildMessageOperation.Result;
                    
                    SendPostResult(guildPostResult);
                }
                else
                {
                    LoadingShortTransition.EndLoading(null);
                }
            }
        }

        /// <summary>
        /// Called after a completed post to end loading and, if the server rejected the post, show
        /// the common error popup with text chosen by error code.
        /// </summary>
        private void SendPostResult(ChatPostResult postResult)
        {
            LoadingShortTransition.EndLoading(null);

            if (postResult.IsSuccess)
            {
                return;
            }

            var errorTransition = PopupController.Instance.GetCommonPopupTransition(ERROR_POPUP_ID);
            var isGuildWithdrawError = false;

            // The body is cleared first, so an unrecognised error code yields only the default
            // message appended below. Example: code 12002 gives the same-content sentence, a
            // newline, then the default could-not-send sentence.
            errorTransition.Config.BodyText = string.Empty;
            switch (postResult.ErrorCode)
            {
                case SEND_LATENCY_TIME_ERROR_CODE:
                    errorTransition.Config.BodyText = SEND_LATENCY_TIME_POPUP_MESSAGE;
                    break;
                case SAME_MESSAGE_SEND_ERROR_CODE:
                    errorTransition.Config.BodyText = SAME_MESSAGE_SEND_POPUP_MESSAGE;
                    break;
                case CONSECUTIVE_SEND_ERROR_CODE:
                    errorTransition.Config.BodyText = CONSECUTIVE_SEND_POPUP_MESSAGE;
                    break;
                // Besides setting the message, this case leaves the guild chat through
                // ChatGuildMessageComponent when one exists, closes the current popup and flags
                // the error for the button handler below.
                case GUILD_WITHDRAWAL_ERROR_CODE:
                    errorTransition.Config.BodyText = GUILD_WITHDRAWAL_POPUP_MESSAGE;
                    var chatGuildMessageComponent = ChatGuildMessageComponent.Instance;
                    if (chatGuildMessageComponent != null)
                    {
                        chatGuildMessageComponent.Leave((int)MyData.Guild.ID);
                    }
                    PopupController.Instance.CloseStartAsCoroutine();
                    isGuildWithdrawError = true;
                    break;
            }

            errorTransition.Config.BodyText += DEFAULT_ERROR_POPUP_MESSAGE;

            //結果ポップアップのボタン押下
            PopupController.Instance.ObservableCommonPopupSelectButton(ERROR_POPUP_ID)
                .Subscribe(_ =>
                {
                    // The current page is checked when the button is pressed, not when the error
                    // arrived.
                    var isGuildPage = SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition is GuildTransition;
                    var isMyGuildPage = SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition is MyGuildTransitionForUpdate;

                    // A guild-withdrawal error on a guild page or the player's guild page moves to
                    // the guild information office and closes all popups. Elsewhere it only closes
                    // all popups, and any other error closes just the top popup.
                    if (isGuildWithdrawError && (isGuildPage || isMyGuildPage))
                    {
                        SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<GuildInformationOfficeTransition>(true);
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        return;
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
