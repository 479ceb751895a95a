/*
 * Three observable calls: list ShopEtherData, fetch an EtherRateData through SetTransformRate, and
 * submit an ExchangeEther.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Shop
{
    /// <summary>
    /// エーテル交換リポジトリ
    /// </summary>
    public interface IEtherRepository
    {
        IObservable<List<ShopEtherData>> GetList();
        IObservable<EtherRateData> SetTransformRate();
        IObservable<Unit> TransformEther(ExchangeEther exchangeEther);
    }
}
