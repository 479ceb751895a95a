/*
 * Single GetList call returning a UniRx observable list of shop Banner values.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Shop
{
    public interface IShopBannerRepository
    {
        IObservable<List<Banner>> GetList();
    }
}
