/*
 * Lists GachaCategory values and buys by int gacha ID, emitting a ReceivedGachaResult, both as
 * UniRx observables.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.GachaCategory;

namespace Program.Scripts.Infrastructures.Http.Gacha
{
    public interface IHavingGachaHttp
    {
        IObservable<List<GachaCategory>> GetGachaList();
        IObservable<ReceivedGachaResult> BuyGacha(int gachaID);
    }
}
