using System;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Currency.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using Program.Scripts.Infrastructures.Factories.Unit.Character.Master;
using Program.Scripts.Infrastructures.Factories.Currency;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.Item;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public static class GoodsFactory
    {
        /// <summary>
        /// Stand for a missing sales limit or price: numbers no member has, so LimitedSale and
        /// Currency match none of their cases and keep their defaults.
        /// </summary>
        private const SalesLimit.ResetType NO_RESET_TYPE = (SalesLimit.ResetType) (-1);
        private const Pricing.PaidType NO_PAID_TYPE = (Pricing.PaidType) (-1);

        public static Goods Make(SalesItem dto)
        {
            // An expireAt of zero means no end time and maps to default(DateTime) rather than the
            // Unix epoch.
            var expireAt = dto.expireAt == 0 ? new DateTime() : new Utils.UnixTime(dto.expireAt);
            // A missing salesLimit yields no reset type, with a count and limit of zero.
            var resetType = dto.salesLimit?.type ?? NO_RESET_TYPE;
            var buyCount = dto.salesLimit?.buyCount ?? 0;
            var limit = dto.salesLimit?.limit ?? 0;

            // Only the first pricing entry is read; any others are ignored. An empty list gives
            // no paid type with amount zero.
            var paymentItem = dto.pricing.FirstOrDefault();
            var paidType = paymentItem?.type ?? NO_PAID_TYPE;
            var paidAmount = paymentItem?.amount ?? 0;

            Domains.Shop.Currency.Currency paidPrice;
            // Only an ITEM price carries a resource ID. paymentItem is non-null here because the
            // fallback type is none, not ITEM.
            if (paidType == Pricing.PaidType.ITEM)
            {
                paidPrice = new Domains.Shop.Currency.Currency(paidType, (int) paidAmount, paymentItem!.resourceID);
            }
            else
            {
                paidPrice = new Domains.Shop.Currency.Currency(paidType, (int) paidAmount);
            }

            var salesEndTime = new SalesEndTime(expireAt);
            var limitSale = new LimitedSale(resetType, (int) buyCount, (int) limit);

            return new Goods((int) dto.salesItemID,
                GoodsContents(dto),
                paidPrice,
                salesEndTime,
                limitSale
            );
        }

        /// <summary>
        /// Each optional content part stays null when its field is absent from the message. The
        /// counts are narrowed to int.
        /// </summary>
        public static GoodsContents GoodsContents(SalesItem dto)
        {
            CharacterMaster? charMaster = dto.character == null ? null : CharacterMasterFactory.GetInstance().Make(dto.character);
            MasterData? eqpMaster = dto.equipment == null ? null : EquipmentMasterFactory.Make(dto.equipment);
            Domains.Item.Item? item = dto.item == null ? null : ItemFactory.Make(dto.item);
            PaidMainCurrencyMaster? currency = dto.currency == null ? null : PaidMainCurrencyMasterFactory.GetInstance().Make(dto.currency);
            return new GoodsContents(dto.type, dto.name, dto.description, charMaster, eqpMaster, item, currency, (int) dto.count, (int) dto.bonusCount, dto.badges, dto.paymentItemID, dto.paymentItemImgUrl);
        }
    }
}
