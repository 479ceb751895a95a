using Program.Scripts.Domains.GameUser;
using UniRx;

namespace Program.Scripts.Domains.DataLink
{
    /// <summary>
    /// データ引き継ぎ情報に対するデータを読み込むリポジトリインターフェース
    /// </summary>
    public interface IDataLinkRepository
    {
        /// <summary>
        /// データ引き継ぎ情報を取得する
        /// </summary>
        /// <returns>データ引き継ぎ情報</returns>
        IObservable<DataLink> GetDataLink();

        /// <summary>
        /// データ引き継ぎ情報を作成する
        /// </summary>
        /// <returns>データ引き継ぎ情報</returns>
        IObservable<DataLink> CreateDataLink();

        /// <summary>
        /// データ引き継ぎの確認を行う
        /// </summary>
        /// <param name="id">データ引き継ぎID</param>
        /// <param name="password">データ引き継ぎパスワード</param>
        /// <returns>ゲームユーザー情報</returns>
        IObservable<GameUser.GameUser> CheckLink(string id, string password);

        /// <summary>
        /// データ引き継ぎの認証を行う
        /// </summary>
        /// <param name="id">データ引き継ぎID</param>
        /// <param name="password">データ引き継ぎパスワード</param>
        /// <returns>データ引き継ぎ認証結果</returns>
        IObservable<DataLinkResult> Link(string id, string password);
    }
}
