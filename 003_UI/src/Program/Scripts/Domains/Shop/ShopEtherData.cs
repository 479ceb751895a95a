/*
 * Holds display data for one ether in the shop: IDs, description, mana type, size and the owned
 * amount. When no name is given, the constructor builds one from the mana type and size using a
 * fixed lookup table and a shared suffix.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Shop
{
    public class ShopEtherData
    {
        /// <summary>
        /// Suffix appended to every generated name.
        /// </summary>
        private const string ETHER_NAME_TEXT = "のエーテル";

        public ShopEtherData(int id, string resourceID, string name, string description, ManaType manaType, EtherSizeType sizeType, int haveEther)
        {
            ID = id;
            ResourceID = resourceID;
            ManaType = manaType;
            EtherSizeType = sizeType;
            HaveEther = haveEther;
            Description = description;
            // Only null triggers name generation; an empty string is kept as the name.
            if (name == null)
            {
                Name = SetName(manaType, sizeType);
            }
            else
            {
                Name = name;
            }
        }

        public int ID { get; }
        public string ResourceID { get; }
        public string Name { get; }
        public string Description { get; }
        public ManaType ManaType { get; }
        public EtherSizeType EtherSizeType { get; }
        public int HaveEther { get; }

        /// <summary>
        /// Looks the name up in a table of five mana types by three sizes and appends
        /// ETHER_NAME_TEXT. The table is built again on each call. A mana type or size missing from
        /// the table makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        static string SetName(ManaType manaType, EtherSizeType sizeType)
        {
            var dict = new Dictionary<ManaType, Dictionary<EtherSizeType, string>>{
                {
                    ManaType.Red, new Dictionary<EtherSizeType, string>{
                        {EtherSizeType.Small,"赤"},
                        {EtherSizeType.Medium, "鮮赤"},
                        {EtherSizeType.Large, "炎獄赤"}
                    }
                },
                {
                    ManaType.Blue, new Dictionary<EtherSizeType, string>{
                        {EtherSizeType.Small,"青"},
                        {EtherSizeType.Medium, "澄青"},
                        {EtherSizeType.Large, "静海青"}
                    }},
                {
                    ManaType.Green, new Dictionary<EtherSizeType, string>{
                        {EtherSizeType.Small,"緑"},
                        {EtherSizeType.Medium, "深緑"},
                        {EtherSizeType.Large, "豊樹緑"}
                    }
                },
                {
                    ManaType.Black, new Dictionary<EtherSizeType, string>{
                        {EtherSizeType.Small,"黒"},
                        {EtherSizeType.Medium,"漆黒"},
                        {EtherSizeType.Large,"深淵黒"}
                    }
                },
                {
                    ManaType.White, new Dictionary<EtherSizeType, string>{
                        {EtherSizeType.Small,"白"},
                        {EtherSizeType.Medium,"純白"},
                        {EtherSizeType.Large,"光輝白"}
                    }
                },
            };
            return dict[manaType][sizeType] + ETHER_NAME_TEXT;
        }
    }
}
