using System.Collections.Generic;
using System.Net;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Components.Communication
{
    /// <summary>
    /// apiとデータの通信を行う為のClient実装時に使用するインタフェース
    /// </summary>
    public interface IApiClient
    {
        /// <summary>
        /// Get通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>取得した情報のリスト</returns>
        IObservable<List<IExtensible>> Get(string path, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// JSON形式でGet通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <returns>取得したJSONデータ文字列</returns>
        IObservable<string> GetJson(string path);

        /// <summary>
        /// 複数取得したい時に使用するGet通信メソッド
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="models">取得クエリパラメータに設定するProtoBufメッセージのリスト</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>取得した情報のリスト</returns>
        IObservable<List<IExtensible>> Get(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 情報を送信してPost通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="models">送るProtoBufメッセージのリスト</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Post(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 情報を送信してサーバーの処理完了を待つPost通信を行う。
        /// 基本的に400を返すサーバーエラーを再度行なっても結果が変わらないときに呼ぶ。
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="models">送るProtoBufメッセージのリスト</param>
        /// <param name="withRetry">サーバーの処理待ちを行うか</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Post(string path, List<IExtensible> models, bool withRetry, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 送信する情報が無い場合にPost通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Post(string path, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 情報を送信してPut通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="models">送るProtoBufメッセージのリスト</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Put(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 送信する情報が無い場合にPut通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Put(string path, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 情報を送信してDelete通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Delete(string path, HttpStatusCode[] throughCodes = null);

        /// <summary>
        /// 情報を送信してDelete通信を行う
        /// </summary>
        /// <param name="path">APIパス</param>
        /// <param name="models">送るProtoBufメッセージのリスト</param>
        /// <param name="throughCodes">通信自体をエラー扱いにしない通信結果コード</param>
        /// <returns>受信したデータのリスト</returns>
        IObservable<List<IExtensible>> Delete(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null);
    }
}
