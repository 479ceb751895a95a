/*
 * Converts an equipment group master message into the domain EquipmentGroupMaster. Raw IDs,
 * rarity, valuation and publish time are wrapped in value types, and the main effect, sub effect
 * and sale info sub-objects are built before everything goes to one constructor. The only lookup
 * is ToEquipType, which turns the site string into an EquipType for the main effect.
 */
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using System.Linq;
using AppModels = App.Models;
using Valuation = Program.Scripts.Domains.Equipment.Group.Valuation;

namespace Program.Scripts.Infrastructures.Factories.Equipment.Group
{
    public static class EquipmentGroupMasterFactory
    {
        public static EquipmentGroupMaster Make(AppModels.EquipmentGroupMaster dto)
        {
            var groupID = new GroupID((int)dto.ID);
            // The site string is used twice: it is resolved to an EquipType here and passed raw to
            // the master below. mainEffect, subEffect, saleInfo and saleItem are read without null
            // checks, so a message missing any of them fails with NullReferenceException.
            var mainEffectMaster = new MainEffectMaster(ToEquipType(dto.site), dto.mainEffect.maxValue,
                dto.mainEffect.minValue);
            var subEffect = dto.subEffect;
            var subEffectMaster = new SubEffectMaster(new SubEffectID((int)subEffect.ID), subEffect.name,
                subEffect.type, subEffect.isRaiseRatio, subEffect.value);
            var publishedAt = new PublishedAt(new UnixTime(dto.publishedAt));
            return new EquipmentGroupMaster(
                groupID,
                dto.name,
                dto.yomi,
                new Rarity((int)dto.rarity),
                dto.maxLevel, dto.site,
                mainEffectMaster,
                subEffectMaster,
                dto.flavorText,
                publishedAt,
                dto.resourceID,
                dto.isMaterial,
                new SaleInfo(
                    dto.saleInfo.baseGold,
                    dto.saleInfo.increaseGoldPerLevel,
                    new EquipmentSellProfit(
                        (uint)dto.saleInfo.saleItem.itemId,
                        (uint)dto.saleInfo.saleItem.count,
                        dto.saleInfo.saleItem.increaseCountPerLevel)), new Valuation((int)dto.valuation));
        }

        private static EquipType ToEquipType(string site)
        {
            // Returns the first EquipType whose ToEquipPart() equals site. If none matches, First
            // throws InvalidOperationException, so an unknown site aborts the whole Make.
            return EnumExtensions.Enumurate<EquipType>().First((type) => type.ToEquipPart().Equals(site));
        }
    }
}
