/*
 * Describes what a shop listing gives the buyer, built from sales item data. The constructor maps
 * the server item type to a GoodsType, then fills only the matching one of Character, Equipment or
 * Item. Currency goods become an Item, and characters and equipment are built from master data. It
 * also resolves the two badge icon ids from the badge list, and keeps the counts and payment item
 * fields as given.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Currency.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Shop.Currency;
using Program.Scripts.Utils;
using UI.Scripts.UIEnum;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Shop
{
    using Character = Program.Scripts.Domains.Character.Character;
    using Effect = Program.Scripts.Domains.Equipment.Effect;
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    using ID = Program.Scripts.Domains.Equipment.ID;
    using Level = Program.Scripts.Domains.Equipment.Level;

    public class GoodsContents
    {
        /// <summary>
        /// Only the argument matching the resolved type is read: character for Character, equipment
        /// for Equipment, item for Item and currency for Currency. The others are not touched, so
        /// callers may pass null for them.
        /// </summary>
        public GoodsContents(SalesItem.ItemType type, string name, string description, CharacterMaster character,
            MasterData equipment,
            Item.Item item, PaidMainCurrencyMaster currency,
            int currentCount, int discountCount, List<Badge> iconList, string paymentItemID, string paymentItemImgUrl)
        {
            Currentcount = currentCount;
            DiscountCount = discountCount;
            Name = name;
            Description = description;

            Type = SetGoodsType(type);

            switch (Type)
            {
                case GoodsType.Character:
                    Character = MakeCharacter(character);
                    break;
                case GoodsType.Equipment:
                    Equipment = MakeEquipment(equipment);
                    break;
                case GoodsType.Item:
                    Item = item;
                    break;
                case GoodsType.Currency:
                    // Currency goods are exposed as an Item built from the master with the current
                    // and discount counts. Those counts are assigned above, so they must stay
                    // ahead of this line.
                    Item = currency.ToItem(Currentcount, DiscountCount);
                    break;
            }

            SetbadgeIcon(iconList);
            PaymentItemID = paymentItemID;
            PaymentItemImgUrl = paymentItemImgUrl;
        }

        public GoodsType Type { get; private set; }

        public string Name { get; }
        public string Description { get; }

        public Character Character { get; private set; }

        public Equipment Equipment { get; private set; }

        public Item.Item Item { get; private set; }

        public int Currentcount { get; private set; }

        public int DiscountCount { get; private set; }

        public string ShopInfoIconID { get; private set; }

        public string HasExtraGiftIconID { get; private set; }

        public string PaymentItemID { get; private set; }

        public string PaymentItemImgUrl { get; }

        /// <summary>
        /// With exactly one badge, its position picks the slot it fills and the other slot is set
        /// to "0". With several badges, each writes only its own slot, a later badge for the same
        /// slot overwrites an earlier one, and a slot that no badge names stays null. An empty list
        /// leaves both slots null. Any position other than 1 counts as the extra gift slot.
        /// Example: a single badge at position 2 with image id 7 gives ShopInfoIconID "0" and
        /// HasExtraGiftIconID "7".
        /// </summary>
        private void SetbadgeIcon(List<Badge> iconList)
        {
            iconList.Foreach(data =>
            {
                if (iconList.Count == 1)
                {
                    if (data.position == 1)
                    {
                        // An empty or null image id is replaced by "0" instead of being left
                        // empty.
                        ShopInfoIconID = !string.IsNullOrEmpty(data.imageID) ? data.imageID : "0";
                        HasExtraGiftIconID = "0";
                    }
                    else
                    {
                        ShopInfoIconID = "0";
                        HasExtraGiftIconID = !string.IsNullOrEmpty(data.imageID) ? data.imageID : "0";
                    }
                }
                else
                {
                    if (data.position == 1)
                    {
                        ShopInfoIconID = !string.IsNullOrEmpty(data.imageID) ? data.imageID : "0";
                    }
                    else
                    {
                        HasExtraGiftIconID = !string.IsNullOrEmpty(data.imageID) ? data.imageID : "0";
                    }
                }
            });
        }

        /// <summary>
        /// Any item type without a case here falls back to Character, the initial value.
        /// </summary>
        private static GoodsType SetGoodsType(SalesItem.ItemType type)
        {
            GoodsType returnGoodsType = GoodsType.Character;
            switch (type)
            {
                case SalesItem.ItemType.CHARACTER:
                    returnGoodsType = GoodsType.Character;
                    break;
                case SalesItem.ItemType.EQUIPMENT:
                    returnGoodsType = GoodsType.Equipment;
                    break;
                case SalesItem.ItemType.ITEM:
                    returnGoodsType = GoodsType.Item;
                    break;
                case SalesItem.ItemType.CURRENCY:
                    returnGoodsType = GoodsType.Currency;
                    break;
            }

            return returnGoodsType;
        }

        /// <summary>
        /// Builds a preview character with unique ID 0 and minimum stats at level 1, no experience,
        /// no overlimit, no gear and unlocked. It is not a character the user owns.
        /// </summary>
        private static Character MakeCharacter(CharacterMaster master)
        {
            // Reads master.StatusMaster and master.Group, so both must be present when the listing
            // is a character.
            StatusMaster status = master.StatusMaster;
            var strength = new Strength(1, status.Hp.Min, status.Attack.Min, status.Defence.Min,
                status.Agility.Min, 0, 0, null);
            var characterGroupMaster = master.Group;
            var settings = new UserSetting(false);
            return new Character(new UniqueID(0), master.ID, master.ResourceID, true,
                new Spec(characterGroupMaster, master.Grade), strength, settings, new UnixTime(0));
        }


        /// <summary>
        /// Builds a preview equipment piece with ID 0, default user data at level 1, and the
        /// master's main, sub and random effects, as one piece.
        /// </summary>
        private static Equipment MakeEquipment(MasterData master)
        {
            var userData = new UserData(new UniqueID(0), 0, false, new Level(1, 0, 0), false, 0, new System.DateTime());
            // The master's Group must supply both effect masters, because both are wrapped in
            // Effect without a check.
            var mainEntity = master.Group.MainEffectMaster;
            var subEntity = master.Group.SubEffectMaster;
            return new Equipment(new ID(0), master,
                new Effects(new Effect(mainEntity), new Effect(subEntity), master.RandomEffect),
                userData, 1);
        }
    }
}
