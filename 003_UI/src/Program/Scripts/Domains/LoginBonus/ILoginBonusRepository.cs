/*
 * Fetches the login bonus data from the server as one LoginBonus.
 */
using UniRx;

namespace Program.Scripts.Domains.LoginBonus
{
    public interface ILoginBonusRepository
    {
        /// <summary>
        /// サーバーからログインボーナスの一覧を取得する
        /// </summary>
        IObservable<LoginBonus> GetLoginBonusData();
    }
}
