/*
 * Image ID of the shop's navi character.
 */
namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopNaviCharaViewModel
    {
        public string NaviCharaImageID { get; }
    }
}
