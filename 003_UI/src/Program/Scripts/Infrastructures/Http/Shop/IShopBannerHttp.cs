using System.Collections.Generic;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Shop
{
    /// <summary>
    /// ショップバナーのインターフェース
    /// </summary>
    public interface IShopBannerHttp
    {
        /// <summary>
        /// サーバーから情報を取得する
        /// </summary>
        /// <returns>更新したバナー情報</returns>
        IObservable<List<Banner>> GetList();
    }
}
