using System.Collections;
using UniRx;

namespace Program.Scripts.Components.Auth
{
    /// <summary>
    /// 認証に関するComponentビジネスロジック
    /// </summary>
    public interface IAuthComponent
    {
        /// <summary>
        /// 認証結果
        /// </summary>
        IReadOnlyReactiveProperty<AuthState> State { get; }
        /// <summary>
        /// 認証に使用するAccessTokenチェック・取得を実行
        /// AuthComponentを使用する前に呼び出す必要がある
        /// </summary>
        IEnumerator Init();

        /// <summary>
        /// 認証を実行
        /// </summary>
        IObservable<AuthState> Authenticate();
        /// <summary>
        /// 認証開放
        /// </summary>
        void UnAuthenticate();
    }
}
