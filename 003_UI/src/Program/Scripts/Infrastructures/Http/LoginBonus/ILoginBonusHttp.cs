/*
 * Single call returning a UniRx observable of the LoginBonus domain value.
 */
using UniRx;
using Program.Scripts.Domains.LoginBonus;

namespace Program.Scripts.Infrastructures.Http.LoginBonus
{
    public interface ILoginBonusHttp
    {
        IObservable<Domains.LoginBonus.LoginBonus> GetLoginBonusData();
    }
}
