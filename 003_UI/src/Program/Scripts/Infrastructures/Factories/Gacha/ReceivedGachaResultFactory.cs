/*
 * Turns a gacha draw result message into a ReceivedGachaResult. A failed result with an error
 * becomes an error-only result. Otherwise the received contents are first scanned for newly
 * acquired characters, newly released episodes and newly acquired equipment group IDs, and those
 * lists decide which drawn characters and equipment are flagged new. Each content is then
 * converted through the character, equipment or item factory. The result also carries the times
 * type, the goods type and the character and episode lists.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.Item;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.Item;
using System;
using System.Linq;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using AppModels = App.Models;

namespace Program.Scripts.Infrastructures.Factories.Gacha
{
    public static class ReceivedGachaResultFactory
    {
        public static ReceivedGachaResult Make(AppModels.GachaResult protobuf)
        {
            // Both conditions are needed: a failure without an error object, or an error on a
            // successful result, falls through to normal parsing of the contents.
            if (!protobuf.isSuccess && protobuf.error != null)
            {
                var error = new Error(protobuf.error.code, protobuf.error.message, protobuf.error.id);
                return new ReceivedGachaResult(error);
            }

            var listNewCharacters = protobuf.receivedContents
                .Where(receivedContent => receivedContent.newCharacter != null)
                .Select(receivedContent => receivedContent.newCharacter)
                .Select(NewCharacterAcquiredFactory.Make)
                .ToList();
            var listReleaseNewEpisodes = protobuf.receivedContents
                .Where(receivedContent => receivedContent.newEpisode != null)
                .Select(receivedContent => receivedContent.newEpisode)
                .Select(NewEpisodeFactory.Make)
                .ToList();

            // Only group IDs are kept, so newness is judged per equipment group rather than per
            // drawn copy.
            var listNewEquipmentGroupIDs = protobuf.receivedContents
                .Where(receivedContent => receivedContent.havingEquipment != null)
                .Where(receivedContent => receivedContent.isNewlyAcquired)
                .Select(receivedContent => receivedContent.havingEquipment.master.group.ID)
                .ToList();

            var receivedContents = protobuf.receivedContents.Select((receviedContent) =>
            {
                // A unit is checked before equipment and item, so a content carrying more than one
                // of them is converted as the unit.
                if (receviedContent.havingUnit != null)
                {
                    var character = receviedContent.havingUnit;
                    var groupID = (int)receviedContent.havingUnit.character.group.ID;
                    var newCharacterAcquired = listNewCharacters.FirstOrDefault((newChara) => newChara.GroupID.Value == groupID);
                    // isNew is written onto the message object itself before it is passed to
                    // CharacterFactory.Make. Every drawn copy whose group matches a new-character
                    // entry is flagged, so two copies of group 12 with one such entry both come
                    // out new.
                    character.isNew = newCharacterAcquired != null;
                    var gachaResultCharacter = CharacterFactory.Make(character);
                    var result = new GachaResult(gachaResultCharacter);

                    if (newCharacterAcquired != null)
                    {
                        result.SetNewCharacterAcquired(newCharacterAcquired);
                    }

                    return result;
                }
                else if (receviedContent.havingEquipment != null)
                {
                    var equipment = receviedContent.havingEquipment;
                    var groupID = equipment.master.group.ID;
                    // Likewise, every copy of a group listed as newly acquired is flagged. If
                    // group 7 appears twice and only the first has isNewlyAcquired, both copies
                    // get isNew true.
                    equipment.isNew = listNewEquipmentGroupIDs.Contains(groupID);
                    return new GachaResult(EquipmentFactory.Make(equipment));
                }
                else if (receviedContent.havingItem != null)
                {
                    var item = receviedContent.havingItem;
                    return new GachaResult(ItemFactory.Make(item));
                }
                else
                {
                    // A content with no unit, equipment or item stops the whole conversion with
                    // InvalidOperationException.
                    throw new System.InvalidOperationException("ガチャの受け取り結果の中身のゲームアイテムが空です");
                }
            }).ToList();

            var goodsType = GetGoodsType(protobuf.gachaKind);

            // Single, Multi and MultiDouble carry the numbers of Single, Continuity and OneShot.
            return new ReceivedGachaResult((GachaTimesType) protobuf.gachaTimesType, goodsType, receivedContents, listNewCharacters, listReleaseNewEpisodes);
        }

        /// <summary>
        /// The kind's wire number tells what the gacha gives: 1 (Normal) characters, 2 (Event)
        /// equipment, as the moved-aside copy of this message names them (UNIT, EQUIPMENT). Any
        /// other kind is treated as Item.
        /// </summary>
        private static GoodsType GetGoodsType(AppModels.GachaResult.GachaKind kind)
        {
            switch (kind)
            {
                case AppModels.GachaResult.GachaKind.Normal:
                    return GoodsType.Character;
                case AppModels.GachaResult.GachaKind.Event:
                    return GoodsType.Equipment;
                default:
                    return GoodsType.Item;
            }
        }
    }
}
