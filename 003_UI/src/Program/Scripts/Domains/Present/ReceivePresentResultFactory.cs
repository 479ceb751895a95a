/*
 * Converts the server's receive-present protobuf into a domain ReceivePresentResult. Each received
 * entry is classified twice: its type field selects the IDs for ReceivedIDs, while non-null item,
 * equipment and character fields select what becomes domain objects. Items with the same ID are
 * merged with summed counts; equipment and characters stay one per entry. Domain objects are built
 * straight from protobuf fields, with attributes the message lacks given fixed values. New
 * characters, the newly opened episode, the unreceived count and the errors are then copied
 * across.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Domains.Item;
using Program.Scripts.Extensions;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Utils;
using Error             = Program.Scripts.Domains.Errors.Error;
using ReceivedPresent   = App.Models.ReceivedPresent;
using EquipmentGroupMaster = Program.Scripts.Domains.Equipment.Group.EquipmentGroupMaster;
using MainEffectMaster  = Program.Scripts.Domains.Equipment.Group.MainEffectMaster;
using SubEffectMaster   = Program.Scripts.Domains.Equipment.Group.SubEffectMaster;

namespace Program.Scripts.Domains.Present
{
    public class ReceivePresentResultFactory
    {
        public static ReceivePresentResult Make(App.Models.ReceivePresentResult protobuf)
        {
            var receivedEquipmentIDs = protobuf
                                      .received
                                      .Where(p => p.type == ReceivedPresent.ReceivedPresentType.Equipment)
                                      .Select(p => p.equipment.id)
                                      .ToList();

            var receivedItemIDs = protobuf
                                 .received
                                 .Where(p => p.type == ReceivedPresent.ReceivedPresentType.Item)
                                 .Select(p => p.item.id)
                                 .ToList();

            var receivedCharacterIDs = protobuf
                                      .received
                                      .Where(p => p.type == ReceivedPresent.ReceivedPresentType.Character)
                                      .Select(p => p.character.id)
                                      .ToList();

            // Concat keeps equipment IDs first, then items, then characters, each in message
            // order.
            var receivedIDs = receivedEquipmentIDs
                             .Concat(receivedItemIDs)
                             .Concat(receivedCharacterIDs)
                             .ToList();

            // Present IDs of all entries, whatever their type, narrowed to int by the cast.
            var receivePresents = protobuf
                                 .received
                                 .Select(p => (int) p.presentID)
                                 .ToList();

            // Grouping by item ID merges repeated items: two entries for one ID with counts 3 and
            // 2 become a single item of count 5. The sum is written into the first entry's
            // protobuf object itself, since gr.First() returns that reference.
            var receivedItems = protobuf
                               .received
                               .Where(p => p.item != null)
                               .Select(p => p.item)
                               .GroupBy(i => i.id)
                               .Select
                                (
                                    gr =>
                                    {
                                        var item = gr.First();
                                        item.count = gr.Sum(i => i.count);

                                        return item;
                                    }
                                )
                               .ToList();

            // Not grouped: every equipment entry becomes its own domain object, each keeping its
            // own count; characters below are handled the same way.
            var receivedEquipments = protobuf
                                    .received
                                    .Where(p => p.equipment != null)
                                    .Select(p => p.equipment)
                                    .ToList();

            var receivedCharacters = protobuf
                                    .received
                                    .Where(p => p.character != null)
                                    .Select(p => p.character)
                                    .ToList();

            var characters = new List<CharacterMasterInfo>();
            var items      = new List<Item.Item>();
            var equipments = new List<Equipment.Equipment>();

            foreach (var receivedCharacter in receivedCharacters)
            {
                var       resourceID = new Character.ResourceID(receivedCharacter.resourceId);

                // The constructor's third argument is 0, the eponym is empty and the type is
                // CharacterType.None; the stats come from the protobuf, with hp, attack, defence
                // and agility narrowed to int.
                var character = new CharacterMasterInfo(
                    new Character.ID(receivedCharacter.id),
                    resourceID,
                    0,
                    receivedCharacter.name,
                    new Character.Flavor.Eponym(string.Empty),
                    CharacterType.None,
                    receivedCharacter.grade,
                    (int) receivedCharacter.hp,
                    (int) receivedCharacter.attack,
                    (int) receivedCharacter.defence,
                    (int) receivedCharacter.agility,
                    receivedCharacter.count
                );

                characters.Add(character);
            }

            foreach (var receivedItem in receivedItems)
            {
                // Every received item gets Item.Category.HavingItems and the local time of this
                // call as its timestamp; its count is the merged total from the grouping above.
                var item = new Item.Item(
                    new Item.MasterData(
                        receivedItem.id,
                        new Item.ResourceID(receivedItem.resourceId),
                        receivedItem.name,
                        receivedItem.description,
                        Item.Category.HavingItems,
                        (int) receivedItem.rarity
                    ),
                    (uint) receivedItem.count,
                    System.DateTime.Now
                );

                items.Add(item);
            }

            foreach (var receivedEquipment in receivedEquipments)
            {
                // Group ID is 0 and the equipment name fills three name slots; site and equip type
                // both come from the main effect's type, and MainEffectMaster takes max before
                // min. Arguments evaluate left to right, so for an unmapped main type
                // GetSiteFromMainEffectType first returns empty, then
                // GetEquipTypeFromMainEffectType throws and aborts the whole Make.
                var groupMaster = new EquipmentGroupMaster(
                    new GroupID(0),
                    receivedEquipment.name,
                    receivedEquipment.name,
                    new Equipment.Group.Rarity(receivedEquipment.grade),
                    50,
                    GetSiteFromMainEffectType(receivedEquipment.main.type),
                    new MainEffectMaster(
                        GetEquipTypeFromMainEffectType(receivedEquipment.main.type),
                        (uint) receivedEquipment.main.maxValue,
                        (uint) receivedEquipment.main.minValue
                    ),
                    new SubEffectMaster(
                        new SubEffectID(1),
                        receivedEquipment.sub.name,
                        receivedEquipment.sub.type.ToString(),
                        receivedEquipment.sub.multiply,
                        (uint) receivedEquipment.sub.currentvalue
                    ),
                    receivedEquipment.name,
                    new PublishedAt((System.DateTime) new UnixTime(0)),
                    receivedEquipment.resourceId,
                    false,
                    new SaleInfo(0, 0f, new EquipmentSellProfit(0, 0)),
                    null
                );

                // One Effect instance from the random field is shared by the master data and the
                // effect set.
                var random = new Equipment.Effect(receivedEquipment.random);

                var equipment = new Equipment.Equipment(
                    null,
                    new Equipment.MasterData(receivedEquipment.id, groupMaster, random),
                    new Equipment.Effects(
                        new Equipment.Effect(receivedEquipment.main),
                        new Equipment.Effect(receivedEquipment.sub),
                        random
                    ),
                    new Equipment.UserData(
                        new Character.UniqueID(-1),
                        -1,
                        false,
                        new Equipment.Level(1, 0, 0),
                        false,
                        0,
                        System.DateTime.Now
                    ),
                    receivedEquipment.count
                );

                equipments.Add(equipment);
            }

            var newCharacters = new List<NewCharacterAcquired>();

            // Each new-character message goes through NewCharacterAcquiredFactory, preserving
            // message order.
            foreach (var protobufNewCharacter in protobuf.newCharacter)
            {
                var newCharacter = NewCharacterAcquiredFactory.Make(protobufNewCharacter);

                newCharacters.Add(newCharacter);
            }

            // Stays null unless both newOpenEpisode and its inner newOpenEpisode are present; only
            // then is groupID narrowed to int and wrapped.
            Character.Master.GroupID newEpisodegroupID = null;
            if (protobuf.newOpenEpisode != null && protobuf.newOpenEpisode.newOpenEpisode != null)
            {
                newEpisodegroupID = new Character.Master.GroupID((int)protobuf.newOpenEpisode.groupID);
            }

            var failedCount = protobuf.unreceivedCount;

            // Each server error keeps its code, message and ID, so ReceivePresentResult can rank
            // them by code.
            var errors = protobuf.error.Select(
                                         error =>
                                         {
                                             return new Error(error.code, error.message, error.id);
                                         }
                                     )
                                 .ToList();

            return new ReceivePresentResult(
                receivedIDs,
                items,
                equipments,
                characters,
                newCharacters,
                failedCount,
                errors,
                receivePresents,
                newEpisodegroupID
            );
        }

        /// <summary>
        /// Maps the four main-effect types to site names; any other type yields an empty string
        /// rather than failing.
        /// </summary>
        static string GetSiteFromMainEffectType(App.Models.Effect.ParameterType type)
        {
            switch (type)
            {
                case App.Models.Effect.ParameterType.ATTACK:
                    return "arm";
                case App.Models.Effect.ParameterType.SPD:
                    return "leg";
                case App.Models.Effect.ParameterType.DEF:
                    return "body";
                case App.Models.Effect.ParameterType.HP:
                    return "head";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same four-way mapping as GetSiteFromMainEffectType, but any other type throws
        /// InvalidOperationException with the type's display name in the message.
        /// </summary>
        static EquipType GetEquipTypeFromMainEffectType(App.Models.Effect.ParameterType type)
        {
            switch (type)
            {
                case App.Models.Effect.ParameterType.ATTACK:
                    return EquipType.Attack;
                case App.Models.Effect.ParameterType.SPD:
                    return EquipType.Speed;
                case App.Models.Effect.ParameterType.DEF:
                    return EquipType.Defense;
                case App.Models.Effect.ParameterType.HP:
                    return EquipType.Hp;
                default:
                    throw new System.InvalidOperationException("処理の定義されていないパラメータタイプが指定されました parameterType = " + type.ToDisplayName());
            }
        }
    }
}
