/*
 * One showcase of the shop: its id and its goods, with each sales item turned into Goods by
 * GoodsFactory in the order received. Dirty starts false and is a public field that other code may
 * set.
 */
using System.Collections.Generic;
using Program.Scripts.Infrastructures.Factories.Shop;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Shop
{
    public class GoodsGroup
    {
        public GoodsGroup(App.Models.ShowCase showCaseData)
        {
            ShowCaseID = (int)showCaseData.showCaseID;
            var goodsList = new List<Goods>();
            showCaseData.salesItems.Foreach(x => { goodsList.Add(GoodsFactory.Make(x)); });
            GoodsList = goodsList;
            Dirty = false;
        }

        public int ShowCaseID { get; private set; }

        public List<Goods> GoodsList { get; private set; }

        public bool Dirty;
    }
}
