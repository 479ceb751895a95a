/*
 * Wraps a ShowCase DTO in a GoodsGroup by passing the whole DTO, unchanged, to the GoodsGroup
 * constructor.
 */
using ShowCase = App.Models.ShowCase;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public static class GoodsGroupFactory
    {
        public static GoodsGroup Make(ShowCase dto) => new GoodsGroup(dto);
    }
}
