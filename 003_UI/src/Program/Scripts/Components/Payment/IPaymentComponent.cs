using UniRx;

namespace Program.Scripts.Components.Payment
{
    /// <summary>
    /// 支払に関するビジネスロジックのインターフェース
    /// </summary>
    public interface IPaymentComponent
    {
        /// <summary>
        /// 支払情報を作成し対象支払管理サービスでの支払処理を開始する
        /// </summary>
        /// <param name="goods">購入を希望する商品</param>
        IObservable<Unit> BeginPayment(Domains.Shop.Goods goods);
    }
}
