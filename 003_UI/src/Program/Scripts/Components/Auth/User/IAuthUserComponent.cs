using System.Collections;
using UniRx;

namespace Program.Scripts.Components.Auth.User
{
    using Domains.Auth.User;

    /// <summary>
    /// 認証ユーザーに関するCommponentビジネスロジックインターフェース
    /// </summary>
    public interface IAuthUserComponent
    {
        /// <summary>
        /// ユーザー
        /// </summary>
        User User { get; }

        /// <summary>
        /// 端末に保存されているユーザー情報に紐づくDataがDB上に存在するかを判定
        /// </summary>
        /// <returns>trueで紐づくDataが存在する、falseで存在しない</returns>
        IObservable<bool> IsRegistered();
        /// <summary>
        /// ユーザーを登録
        /// </summary>
        /// <param name="name">登録ユーザー名</param>
        IEnumerator RegisterUser(string name);
    }
}
