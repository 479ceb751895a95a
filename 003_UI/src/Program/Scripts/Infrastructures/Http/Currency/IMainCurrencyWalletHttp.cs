/*
 * Single Get call returning a UniRx observable of the MainCurrencyWallet.
 */
using UniRx;
using Program.Scripts.Domains.Currency.Wallet;

namespace Program.Scripts.Infrastructures.Http.Currency
{
    /// <summary>
    /// 主な決済通貨の保持状況に関するリポジトリ
    /// </summary>
    public interface IMainCurrencyWalletHttp
    {
        IObservable<MainCurrencyWallet> Get();      
    }
}
