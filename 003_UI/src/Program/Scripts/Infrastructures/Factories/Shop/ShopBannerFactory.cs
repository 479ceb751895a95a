/*
 * Builds a shop Banner from an Advertising DTO, keeping its image and narrowing its advertising,
 * show case and tab IDs to int.
 */
using App.Models;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public static class ShopBannerFactory
    {
        public static Banner Make(Advertising dto)
        {
            return new Banner((int) dto.advertisingID, dto.image, (int) dto.showCaseID, (int) dto.tabID);
        }
    }
}
