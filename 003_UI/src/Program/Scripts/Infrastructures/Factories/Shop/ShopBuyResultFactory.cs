/*
 * Turns a shop purchase response into the domain ShopBuyResult. The sold goods' contents are built
 * first, and every result carries them, whether the purchase failed or succeeded. A failure
 * carries the server's error. A success is checked for currency, then unit, then equipment, then
 * item, and the first payload that is set picks the ShopBuyResult constructor. If none of the four
 * is set, Make throws.
 */
using System;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Currency.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Currency;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.Item;
using ShopBuyResult = Program.Scripts.Domains.Shop.ShopBuyResult;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public static class ShopBuyResultFactory
    {
        public static ShopBuyResult Make(App.Models.ShopBuyResult dto)
        {
            // Built before the success check, so both error and success results get the contents.
            // This means salesItem is read even on a failed response.
            var soldItemContent = GoodsFactory.GoodsContents(dto.salesItem);

            if (!dto.isSuccess)
            {
                var error = dto.error;
                var id = error.id;
                var code = error.code;
                var message = error.message;
                // The domain Error takes code, message and id in that order, which is not the
                // order they are read above.
                var errorStruct = new Domains.Errors.Error(code, message, id);
                return new ShopBuyResult(soldItemContent, errorStruct);
            }

            var content = dto.content;
            // The payload checks run in a fixed order. If several payloads are set, only the first
            // match is used and the rest are ignored.
            if (content.currency != null)
            {
                PaidMainCurrencyMaster currency = PaidMainCurrencyMasterFactory.GetInstance().Make(content.currency);
                return new ShopBuyResult(soldItemContent, currency);
            }

            if (content.havingUnit != null)
            {
                ListableUnit havingUnit = content.havingUnit;
                // The response-level newly-acquired flag is written onto the unit DTO itself
                // before conversion, so CharacterFactory sees it. This changes the object held by
                // the response.
                havingUnit.isNew = content.isNewlyAcquired;
                Domains.Character.Character haveUnit = CharacterFactory.Make(havingUnit);
                // The new-character and new-episode notices are optional and stay null when the
                // response omits them.
                NewCharacterAcquired? newCharacterAcquired = null;
                if (content.newCharacter != null)
                {
                    newCharacterAcquired = NewCharacterAcquiredFactory.Make(content.newCharacter);
                }

                ReleaseNewEpisode? releaseNewEpisode = null;
                if (content.newEpisode != null)
                {
                    releaseNewEpisode = NewEpisodeFactory.Make(content.newEpisode);
                }

                return new ShopBuyResult(soldItemContent, haveUnit, newCharacterAcquired, releaseNewEpisode);
            }

            if (content.havingEquipment != null)
            {
                App.Models.Equipment havingEQP = content.havingEquipment;
                // The newly-acquired flag is copied onto the equipment DTO in the same way as for
                // units.
                havingEQP.isNew = content.isNewlyAcquired;
                Program.Scripts.Domains.Equipment.Equipment haveEQP = EquipmentFactory.Make(havingEQP);
                return new ShopBuyResult(soldItemContent, haveEQP);
            }

            if (content.havingItem != null)
            {
                // Items get no newly-acquired flag; the DTO is converted as received.
                ListableHavingItem havingItem = content.havingItem;
                Program.Scripts.Domains.Item.Item haveItem = ItemFactory.Make(havingItem);
                return new ShopBuyResult(soldItemContent, haveItem);
            }

            // Reached only for a successful response whose currency, unit, equipment and item are
            // all null.
            throw new InvalidOperationException("ショップ購入成功結果の中身のゲームアイテムが空です");
        }
    }
}
