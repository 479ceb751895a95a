/*
 * Converts a protobuf present content into a domain PresentContent in one static call. Make maps
 * the protobuf present type, the unit-type string and the equipment-site string onto domain enums.
 * It then copies itemID, resourceID, grade, name and count across and attaches the caller's
 * message. The two static fields hold the mapped values only during a call and are reset at the
 * start of each mapping, so a value from an earlier present is not carried into the next.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Protobuf = App.Models.PresentContent;

namespace Program.Scripts.Domains.Present.PresentContent
{
    public class PresentContentFactory
    {
        /// <summary>
        /// キャラのタイプ
        /// </summary>
        private static CharacterType _unitType = CharacterType.None;

        /// <summary>
        /// 装備品のタイプ
        /// </summary>
        private static EquipType _equipType = EquipType.None;

        public PresentContentFactory()
        {
        }

        public static PresentContent Make(string message, Protobuf protobuf)
        {
            PresentType type;
            var resourceId = protobuf.resourceID;
            // Two protobuf names differ from the domain names: SummonTicketItem becomes
            // SummonTicket and SelectableTicket becomes SelectedTicket; any unlisted type falls
            // back to Item.
            switch (protobuf.type)
            {
                case Protobuf.PresentType.Item:
                    type = PresentType.Item;
                    break;
                case Protobuf.PresentType.SummonTicketItem:
                    type = PresentType.SummonTicket;
                    break;
                case Protobuf.PresentType.SelectableTicket:
                    type = PresentType.SelectedTicket;
                    break;
                case Protobuf.PresentType.Equipment:
                    type = PresentType.Equipment;
                    break;
                case Protobuf.PresentType.Character:
                    type = PresentType.Character;
                    break;
                default:
                    type = PresentType.Item;
                    break;
            }
            
            // Unknown unit types leave the static field as None for this gift.
            _unitType = CharacterType.None;
            // Matching is exact and case-sensitive, so "Attacker" or a null string both leave
            // None.
            switch (protobuf.unitType)
            {
                case "attacker":
                    _unitType = CharacterType.Attacker;
                    break;
                case "defender":
                    _unitType = CharacterType.Defender;
                    break;
                case "healer":
                    _unitType = CharacterType.Healer;
                    break;
                case "tricky":
                    _unitType = CharacterType.Tricky;
                    break;
                case "balance":
                    _unitType = CharacterType.Balance;
                    break;
            }
            
            // Slot names map to stats: head to Hp, arm to Attack, body to Defense, leg to Speed;
            // unknown names give None.
            _equipType = EquipType.None;
            // Matching here is exact in the same way; for example, "Head" is not recognised and
            // gives None.
            switch (protobuf.equipmentSiteType)
            {
                case "head":
                    _equipType = EquipType.Hp;
                    break;
                case "arm":
                    _equipType = EquipType.Attack;
                    break;
                case "body":
                    _equipType = EquipType.Defense;
                    break;
                case "leg":
                    _equipType = EquipType.Speed;
                    break;
            }
            // itemID becomes the content ID, and count becomes Amount.
            return new PresentContent(protobuf.itemID, resourceId, protobuf.grade, protobuf.name, protobuf.count, type, message, _unitType, _equipType);
        }
    }
}
