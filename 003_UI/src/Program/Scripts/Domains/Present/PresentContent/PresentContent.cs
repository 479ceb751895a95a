/*
 * Describes what a present gives, and cannot be changed after it is built: item ID, resource ID,
 * grade, name, amount, present type and the message shown with it. PresentContentFactory fills
 * CharaType and EquipType from the source data, and each is None when that data names no known
 * type.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using System;

namespace Program.Scripts.Domains.Present.PresentContent
{
    public class PresentContent
    {
        public PresentContent(int id, string resourceId, int grade, string name, int amount, PresentType type, string message, CharacterType charaType, EquipType equipType)
        {
            ID = id;
            ResourceID = resourceId;
            Grade = grade;
            Name = name;
            Amount = amount;
            Type = type;
            Message = message;
            CharaType = charaType;
            EquipType = equipType;
        }

        public int ID { get; }
        public string ResourceID { get; }
        public int Grade { get; }
        public string Name { get; }
        public int Amount { get; }
        public PresentType Type { get; }
        public string Message { get; }

        public CharacterType CharaType { get; }

        public EquipType EquipType { get; }

    }
}
