/*
 * Pairs a GachaResult with the GoodsType it belongs to.
 */
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectedTicketResultViewModel
    {
        public GachaResult GachaResult { get; }
        public GoodsType GachaGoodsType { get; }
    }
}
