/*
 * Fetches the login bonus through ILoginBonusHttp.GetLoginBonusData. The return type is fully
 * qualified because a bare LoginBonus would resolve to this loader's own namespace.
 */
using Program.Scripts.Domains.LoginBonus;
using Program.Scripts.Infrastructures.Http.LoginBonus;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.LoginBonus
{
    public class LoginBonusLoader
    {
        private readonly ILoginBonusHttp _http;

        public LoginBonusLoader(ILoginBonusHttp http)
        {
            _http = http;
        }

        public IObservable<Domains.LoginBonus.LoginBonus> GetLoginBonus()
        {
            return _http.GetLoginBonusData();
        }
    }
}
