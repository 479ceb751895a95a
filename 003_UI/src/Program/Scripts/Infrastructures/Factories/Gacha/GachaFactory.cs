/*
 * Converts gacha category messages into domain GachaCategory objects. The category Make turns the
 * character, equipment and item lists into GachaGoods through their own factories. It maps each
 * nested gacha through the second Make overload and wraps the start and expiry times in a
 * PeriodDateTime. That overload splits each gacha's cost entries into parallel arrays and maps
 * their kinds to GachaCurrencyType with GetCurrencyType.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Domains.Item;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.Item;
using Program.Scripts.Utils;
using System.Linq;
using UI.Scripts.UIEnum;
using AppModels = App.Models;

namespace Program.Scripts.Infrastructures.Factories.Gacha
{
    public static class GachaFactory
    {
        public static GachaCategory Make(AppModels.GachaCategory result)
        {
            // Null entries are dropped from each goods list. Characters and equipment keep the
            // message's pickup flag, while items are never marked as pickup.
            var characters = result.charactersList
                .Where((character) => character != null)
                .Select((character) =>
                {
                    var c = CharacterFactory.Make(character);
                    return new GachaGoods<Domains.Character.Character>(c, character.isPickup);
                })
                .ToList();

            var equipments = result.equipmentsList
                .Where((equipment => equipment != null))
                .Select((equipment) =>
                {
                    var p = EquipmentFactory.Make(equipment);
                    return new GachaGoods<Domains.Equipment.Equipment>(p, equipment.isPickup);
                })
                .ToList();

            var items = result.itemsList
                .Where((item) => item != null)
                .Select((item) =>
                {
                    var i = ItemFactory.Make(item);
                    return new GachaGoods<Domains.Item.Item>(i, false);
                })
                .ToList();

            var id = (int)result.id;
            var bannerID = result.bannerID;
            var imageResouceID = result.imageResouceID;
            // The method group resolves to the Make(AppModels.Gacha) overload. Unlike the goods
            // lists, gachasList is not filtered, so a null entry fails inside that overload when
            // it reads costs.
            var gachaListList = result.gachasList.Select(Make).ToList();
            var termPeriod = new PeriodDateTime(new UnixTime(result.startDate), new UnixTime(result.expiryDate));
            var emissionRateID = result.emissionRateID;
            // Each category gets its own three-element array of zeros; nothing in result is read
            // for it.
            var percentages = new float[] { 0, 0, 0 };
            return new GachaCategory(gachaListList, termPeriod, id, bannerID, imageResouceID, emissionRateID, characters, equipments, items, percentages);
        }

        public static Domains.Gacha.Gacha Make(AppModels.Gacha protobuf)
        {
            // costs is walked three times into parallel arrays, so index i in amounts, kinds and
            // resourceIDs describes the same entry. For example, costs of amount 300 Gem and
            // amount 1 Coin give amounts [300, 1] and kinds [Currency, Gold].
            var amounts = protobuf.costs.Select((d) => (int)d.amount).ToArray();
            var kinds = protobuf.costs.Select((d) => GetCurrencyType(d.kind)).ToArray();
            var resourceIDs = protobuf.costs.Select((d) => d.resourceID).ToArray();
            var cost = new GachaCost(amounts, kinds, resourceIDs);
            return new Domains.Gacha.Gacha((int)protobuf.id, protobuf.commercialResourceIDLeft, protobuf.commercialResourceIDRight, (int)protobuf.consumedTimes, protobuf.maxBuyTimes, (int)protobuf.executionCount, cost);
        }

        /// <summary>
        /// Gems are the main currency and coins are gold. Items and equipment have no currency type
        /// here, so they get the type no member names, which the views count as none owned.
        /// </summary>
        private static GachaCurrencyType GetCurrencyType(AppModels.GachaCost.CostKind kind)
        {
            switch (kind)
            {
                case AppModels.GachaCost.CostKind.Gem:
                    return GachaCurrencyType.Currency;
                case AppModels.GachaCost.CostKind.Coin:
                    return GachaCurrencyType.Gold;
                default:
                    return default(GachaCurrencyType);
            }
        }
    }
}
