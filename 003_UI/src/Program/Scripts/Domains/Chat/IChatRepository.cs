using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace Program.Scripts.Domains.Chat
{
    /// <summary>
    /// チャーットデータ処理(データルール)を記述するコンポーネントインターフェース
    /// </summary>
    public interface IChatRepository
    {

        /// <summary>
        ///  チャットのホストサーバー情報を取得
        /// </summary>
        /// <returns>チャットのホストサーバー情報の詳細</returns>
        IObservable<ChatHostServerInfomation> GetHostServer(int roomID);

        /// <summary>
        ///  １対１チャットのログを取得
        /// </summary>
        /// <param name="friendGameUserID">チャットを取得するゲームユーザーID</param>
        /// <param name="offsetID">チャット取得の基準ID - パラメータ無しの場合は0</param>
        /// <returns>チャットのログリスト</returns>
        IObservable<List<ChatMessage>> GetPersonalChatLog(int friendGameUserID, int offsetID);

        /// <summary>
        ///  １対１チャットのログの既読状態を更新
        /// </summary>
        /// <param name="friendGameUserID">チャットを取得するゲームユーザーID</param>
        /// <param name="offsetID">チャットの基準ID - 送信する場合は対象のpostIDの値を指定 - 送信しない場合は0</param>
        /// <returns>チャットのログの既読状態情報</returns>
        IObservable<Unit> PutPersonalChatLog(int friendGameUserID, int offsetID);
        /// <summary>
        ///  １対１チャットのメッセージを送信
        /// </summary>
        /// <param name="friendGameUserID">チャットを取得するゲームユーザーID</param>
        /// <param name="message">チャットの本文 - 最大255文字</param>
        /// <param name="stamp">スタンプの種類ID</param>
        /// <param name="textID">テキストの種類ID</param>
        /// <returns>登録と成功と基準IDの情報</returns>
        IObservable<ChatPostResult> SendPersonalChatMessage(int friendGameUserID, string message, int stamp, string textID);

        /// <summary>
        ///  １対１チャットのRoomID情報を取得(ない場合は新規生成)
        /// </summary>
        /// <param name="friendGameUserID">チャットを取得するゲームユーザーID</param>
        /// <returns>チャットのログの既読状態情報</returns>
        IObservable<int> GetPersonalRoomID(int friendGameUserID);

        /// <summary>
        ///  ギルドチャットのログを取得
        /// </summary>
        /// <param name="offsetID">チャット取得の基準ID - パラメータ無しの場合は0</param>
        /// <returns>チャットのログリスト</returns>
        IObservable<List<ChatMessage>> GetGuildChatLog(int offsetID);
        /// <summary>
        ///  ギルドチャットのログの既読状態を更新
        /// </summary>
        /// <param name="offsetID">チャットの基準ID - 送信する場合は対象のpostIDの値を指定 - 送信しない場合は0</param>
        /// <returns>チャットのログの既読状態情報</returns>
        IObservable<Unit> PutGuildChatLog(int offsetID);
        /// <summary>
        ///  ギルドチャットのメッセージを送信
        /// </summary>
        /// <param name="message">チャットの本文 - 最大255文字</param>
        /// <param name="stamp">スタンプの種類ID</param>
        /// <param name="textID">テキストの種類ID</param>
        /// <returns>登録と成功と基準IDの情報</returns>
        IObservable<ChatPostResult> SendGuildChatMessage(string message, int stamp, string textID);
        /// <summary>
        ///  メインチャット一覧を取得
        /// </summary>
        /// <returns>メインチャット一覧</returns>
        IObservable<ChatMainList> GetChatMainList();

        /// <summary>
        ///  未読チャット一覧を取得
        /// </summary>
        /// <returns>未読チャット一覧</returns>
        IObservable<ChatMainList> GetUnreadChatList();

        /// <summary>
        /// ユーザーのゲームユーザー情報を取得
        /// </summary>
        /// <param name="roomID">指定ユーザーのルームID</param>
        /// <returns>ゲームユーザー情報</returns>
        IObservable<GameUser.GameUser> GetOpponentUserDataByRoomID(int roomID);
    }
}
