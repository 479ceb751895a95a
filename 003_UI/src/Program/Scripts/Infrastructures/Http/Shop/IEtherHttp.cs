/*
 * Ether exchange contract as UniRx streams: GetList emits the ether list, SetTransformRate takes
 * no input and emits EtherRateData with the conversion rates, and TransformEther submits an
 * ExchangeEther and emits only Unit.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Shop
{
    public interface IEtherHttp
    {
        /// <summary>
        /// エーテル変換所内のエーテル一覧をドメインモデルのリストで返す
        /// </summary> 
        /// <returns>エーテル変換所のエーテル一覧のドメインモデルリスト</returns>
        IObservable<List<ShopEtherData>> GetList();
        
        /// <summary>
        /// エーテルの変換を行う
        /// </summary>
        /// <returns>エーテルの変換比率が入ったドメインモデル</returns>
        IObservable<EtherRateData> SetTransformRate();

        /// <summary>
        /// エーテル交換 
        /// </summary>
        /// <returns>エーテル交換ドメイン</returns>
        IObservable<Unit> TransformEther(ExchangeEther exchangeEther);
    }
}
