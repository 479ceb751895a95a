/*
 * Groups the shop ether entries that share one mana type. The list is stored as passed, so later
 * changes to it show through EtherDatas.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Shop
{
    public class ShopEtherDataGroup
    {
        public ShopEtherDataGroup(ManaType manaType, List<ShopEtherData> etherDatas)
        {
            ManaType = manaType;
            EtherDatas = etherDatas;
        }

        public ManaType ManaType { get; }
        public List<ShopEtherData> EtherDatas { get; }
    }
}
