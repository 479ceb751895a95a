/*
 * Converts selection-ticket protobufs into domain objects. One Make lists the characters,
 * equipment and items a ticket offers; the other two turn a ticket receipt or a gacha draw into a
 * SelectedTicketResult. Those two check in a fixed order, error first, then unit, equipment and
 * item, return on the first one present, and throw InvalidOperationException when nothing is
 * present. Before converting a unit, and for the gacha draw also equipment, they set the
 * protobuf's own isNew flag, so the caller's object is changed.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.Item;
using Program.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Factories.SelectedTicket
{
    public static class SelectedTicketFactory
    {
        public static Domains.SelectedTicket.SelectedTickets Make(App.Models.SelectionTicketDetail protobuf)
        {
            var presentID = (int)protobuf.presentID;

            var contents = protobuf.contents;

            // Each list keeps the protobuf order; the Make overload used follows the element type
            // of each list.
            var characters = contents.units.Select(CharacterFactory.Make).ToList();

            var equipments = contents.equipments.Select(EquipmentFactory.Make).ToList();

            var items = contents.items.Select(ItemFactory.Make).ToList();

            return new Domains.SelectedTicket.SelectedTickets(
                new PresentID(presentID),
                characters,
                equipments,
                items
            );
        }

        public static SelectedTicketResult Make(SelectionTicketResult protobuf)
        {
            // 選択レアリティ券受け取りエラー発生
            if (protobuf.error != null)
            {
                var protoError = protobuf.error;
                var error = new Domains.Errors.Error(protoError.code, protoError.message, protoError.id);
                return new SelectedTicketResult(error);
            }

            if (protobuf.havingUnit != null)
            {
                Domains.Character.NewCharacterAcquired newCharacterAcquired = null;
                GroupID newEpisodeCharacterGroupID = null;
                // newCharacter and newOpenEpisode are optional and stay null in the result when
                // absent.
                if (protobuf.newCharacter != null)
                {
                    newCharacterAcquired = NewCharacterAcquiredFactory.Make(protobuf.newCharacter);
                }

                if (protobuf.newOpenEpisode != null)
                {
                    newEpisodeCharacterGroupID = new GroupID((int)protobuf.newOpenEpisode.groupID);
                }

                // isNew is written before CharacterFactory.Make so the converted character
                // reflects whether a new-character record came with it.
                protobuf.havingUnit.isNew = protobuf.newCharacter != null;
                return new SelectedTicketResult(
                    CharacterFactory.Make(protobuf.havingUnit),
                    newCharacterAcquired,
                    newEpisodeCharacterGroupID
                );
            }

            // Equipment and item are only looked at when there is no unit, so at most one kind is
            // returned.
            if (protobuf.havingEquipment != null)
            {
                return new SelectedTicketResult(EquipmentFactory.Make(protobuf.havingEquipment));
            }

            if (protobuf.havingItem != null)
            {
                return new SelectedTicketResult((ItemFactory.Make(protobuf.havingItem)));
            }

            // Reached when error, unit, equipment and item are all null.
            throw new System.InvalidOperationException("選択券受け取り結果の中身が空です。");
        }

        public static SelectedTicketResult Make(GachaResult protobuf)
        {
            // ガシャ排出結果エラー発生
            if (protobuf.error != null)
            {
                var protoError = protobuf.error;
                var error = new Domains.Errors.Error(protoError.code, protoError.message, protoError.id);
                return new SelectedTicketResult(error);
            }

            // Only the first received content is used; any further entries are ignored.
            var receivedContent = protobuf.receivedContents.FirstOrDefault();
            if (receivedContent == null) throw new System.InvalidOperationException("召喚券の排出結果が見つかりません");

            if (receivedContent.havingUnit != null)
            {
                Domains.Character.NewCharacterAcquired newCharacterAcquired = null;
                if (receivedContent.newCharacter != null)
                {
                    newCharacterAcquired = NewCharacterAcquiredFactory.Make(receivedContent.newCharacter);
                }

                GroupID newEpisodeCharacterGroupID = null;
                if (receivedContent.newEpisode != null)
                {
                   // Here the group comes from newEpisode.id, where the ticket receipt reads
                   // newOpenEpisode.groupID.
                   newEpisodeCharacterGroupID = new GroupID(receivedContent.newEpisode.id); 
                }

                // Unlike the ticket receipt, isNew comes from isNewlyAcquired rather than from
                // whether newCharacter is present.
                receivedContent.havingUnit.isNew = receivedContent.isNewlyAcquired;
                var unit = CharacterFactory.Make(receivedContent.havingUnit);
                return new SelectedTicketResult(
                    unit,
                    newCharacterAcquired,
                    newEpisodeCharacterGroupID
                );
            }

            if (receivedContent.havingEquipment != null)
            {
                receivedContent.havingEquipment.isNew = receivedContent.isNewlyAcquired;
                return new SelectedTicketResult(EquipmentFactory.Make(receivedContent.havingEquipment));
            }

            if (receivedContent.havingItem != null)
            {
                // Items get no isNew flag.
                return new SelectedTicketResult(ItemFactory.Make(receivedContent.havingItem));
            }

            throw new System.InvalidOperationException("召喚券の取得結果が空です");
        }
    }
}
