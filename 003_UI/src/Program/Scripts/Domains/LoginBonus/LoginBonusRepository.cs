/*
 * Gives callers login bonus data through a loader. A lazily created shared instance is wired to
 * the HTTP layer and the shared API client.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.LoginBonus;
using Program.Scripts.Infrastructures.Loaders.LoginBonus;
using UniRx;

namespace Program.Scripts.Domains.LoginBonus
{
    public class LoginBonusRepository : ILoginBonusRepository
    {
        static LoginBonusRepository _instance;

        private readonly LoginBonusLoader _loader;

        /// <summary>
        /// The public constructor lets a different loader be injected. Instances built this way are
        /// separate from the one GetInstance returns.
        /// </summary>
        public LoginBonusRepository(LoginBonusLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// インスタンスを返すメソッド
        /// </summary>
        /// <returns></returns>
        public static LoginBonusRepository GetInstance()
        {
            if (_instance == null)
            {
                _instance = new LoginBonusRepository(
                    new LoginBonusLoader(
                        new LoginBonusHttp(
                            ApiClient.GetInstance()
                        )
                    )
                );
            }

            return _instance;
        }
        
        /// <summary>
        /// ログインボーナスのデータ取得処理
        /// </summary>
        public IObservable<LoginBonus> GetLoginBonusData()
        {
            // Returns the loader's observable unchanged, with no caching at this level.
            return _loader.GetLoginBonus();
        }
    }
}
