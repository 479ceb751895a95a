/*
 * Declares the text side of a chat input plate: it takes text through UpdateChatText, exposes a
 * read-only reactive InputChatText and a Unit send-success observable, and shares the send and
 * toggle methods with IMessagePlateStampViewModel.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    // チャット(メッセージ・スタンプ)関係Interface
    public interface IMessagePlateViewModel
    {
        IReadOnlyReactiveProperty<string> InputChatText { get; }
        IObservable<Unit> SendMessageSuccess { get; }

        // チャット(メッセージボタン・スタンプボタン)を押したとき
        void OnClickStampButton();

        // 送信ボタンを押した時
        void OnClickSendingButton();

        // チャットを更新
        void UpdateChatText(string value);

        // チャット(メッセージ・スタンプ)入力チャットタイプ切り替え
        void ChangeChatToggle(ChatListPartsType type);
    }
}
