/*
 * Declares a chat row for another user: a ChatMessageType, resource and thumbnail strings, name,
 * message, integer StampID and elapsed-time text, plus thumbnail, player-page and private-chat
 * click handlers and a call to hide the button group.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    public interface IChatInformationOpponentViewModel
    {
        ChatMessageType MessageType { get; }
        string BattleCharacterResourceID { get; }
        string GeneralThumbnail { get; }
        string UserName { get; }
        string Message { get; }
        int StampID { get; }
        // メッセージ部分
        string ElapsedTimeText { get; }
        // IsNotFriend時タックルによりメッセージ部分表示切り替え
        IObservable<Unit> IsDisplayOtherUserGroupObservable { get; }
        // 個チャ
        IObservable<int> OnClickPersonalChatStartObservable { get; }
        /// <summary>
        /// The element types of this observable and OnClickPersonalChatStartObservable match the
        /// members of the same names on ISlideListChatTextViewModel, which holds this interface.
        /// </summary>
        IObservable<string> ChatPersonalNameChangeObservable { get; }

        // サムネイルイメージを押したとき
        void OnClickUserThumbnail();
        // ユーザー詳細ページボタンを押したとき
        void OnClickPlayerPageButton();
        // ユーザー個人チャットボタンを押したとき
        void OnClickPrivateChatButton();
        // (ユーザーページ、個チャボタン)グループを非表示
        void HideOtherUserButtonGroup();
        // 相手グループを非表示
        IObservable<Unit> HideOtherUserButtonGroupObservable { get; }
    }
}
