/*
 * Declares the stamp side of a chat input plate: it holds an ISlideListStamp5W2HViewModel and a
 * Unit observable for sent stamps, and takes chat-button, send-button and ChatListPartsType toggle
 * calls.
 */
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    // チャット(メッセージ・スタンプ)関係Interface
    public interface IMessagePlateStampViewModel
    {
        ISlideListStamp5W2HViewModel SlideListStampViewModel { get; }
        IObservable<Unit> SendStampObservable { get; }

        // チャット(メッセージボタン・スタンプボタン)を押したとき
        void OnClickChatButton();

        // 送信ボタンを押した時
        void OnClickSendingButton();

        // チャット(メッセージ・スタンプ)入力チャットタイプ切り替え
        void ChangeChatToggle(ChatListPartsType type);
    }
}
