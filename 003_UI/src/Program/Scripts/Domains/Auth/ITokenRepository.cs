using App.Models;
using Program.Scripts.Domains.Auth.User;
using UniRx;

namespace Program.Scripts.Domains.Auth
{
    /// <summary>
    /// 認証トークンに対するデータを読み込むリポジトリインターフェース
    /// </summary>
    public interface ITokenRepository
    {
        /// <summary>
        /// 認証Credentialからトークンを取得します
        /// </summary>
        /// <param name="credential">認証Credential</param>
        IObservable<Token> GetToken(Credential credential);
        /// <summary>
        /// 現在保持しているトークンを取得します
        /// </summary>
        IObservable<Token> GetToken();
    }
}
