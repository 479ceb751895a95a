using App.Models;
using UniRx;

namespace Program.Scripts.Domains.Auth.User
{
    /// <summary>
    /// ユーザーに対するデータを読み込むリポジトリインターフェース
    /// </summary>
    public interface IUserRepository
    {
        /// <summary>
        /// Counterpart of FindFromLocal: stores the user on the device so that a later
        /// FindFromLocal can read it back.
        /// </summary>
        void Persist(User user);
        /// <summary>
        /// デバイス上からユーザーデータを取得する
        /// </summary>
        User FindFromLocal();
        /// <summary>
        /// ユーザー新規作成
        /// </summary>
        /// <param name="model">作成モデル</param>
        IObservable<User> CreateByParameter(UserCreateParameter model);
        /// <summary>
        /// DMM用のユーザー新規作成
        /// </summary>
        /// <param name="model">作成モデル</param>
        IObservable<User> CreateTorvatraByParameter(UserCreateParameter model);
    }
}
