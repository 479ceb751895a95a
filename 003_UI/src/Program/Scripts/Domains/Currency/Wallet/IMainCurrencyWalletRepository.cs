using UniRx;
using Program.Scripts.Domains.Currency.Wallet;

namespace Program.Scripts.Domains.Currency.Wallet
{
    /// <summary>
    /// メイン通貨ウォレットのレポジトリインターフェース
    /// </summary>
    public interface IMainCurrencyWalletRepository
    {
        /// <summary>
        /// メイン通貨の保持数を取得する
        /// </summary>
        IObservable<MainCurrencyWallet> Get();
    }
}
