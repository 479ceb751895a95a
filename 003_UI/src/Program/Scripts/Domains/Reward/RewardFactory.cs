/*
 * Turns a protobuf reward record into an IReward by switching on its type string, then parsing its
 * attributes JSON into a small private attribute class for that kind. Make is the only entry
 * point. Each Make* helper deserializes with Unity's JsonUtility and copies the fields into the
 * matching reward constructor. The enum-valued strings in equipment and character rewards go
 * through EnumExtensions.TryParse before construction.
 */
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Extensions;
using UnityEngine;

namespace Program.Scripts.Domains.Reward
{
    public class RewardFactory
    {
        public static IReward Make(App.Models.Reward protobuf)
        {
            // The match is an exact, case-sensitive string comparison. A null or unknown type
            // falls to default and yields a NoneReward instead of throwing.
            switch (protobuf.type)
            {
                case "gold":
                    return MakeGoldReward(protobuf);
                case "item":
                    return MakeItemReward(protobuf);
                case "equipment":
                    return MakeEquipmentReward(protobuf);
                case "character":
                    return MakeCharacterReward(protobuf);
                default:
                    return new NoneReward();
            }
        }

        private static GoldReward MakeGoldReward(App.Models.Reward protobuf)
        {
            // JsonUtility fills the public fields whose names match JSON keys. A missing key
            // leaves its field at 0 or null, so a sparse payload can produce a reward with amount
            // 0.
            var attributes = JsonUtility.FromJson<GoldRewardAttribute>(protobuf.attributes);
            return new GoldReward(attributes.value);
        }

        private static ItemReward MakeItemReward(App.Models.Reward protobuf)
        {
            var attributes = JsonUtility.FromJson<ItemRewardAttribute>(protobuf.attributes);

            // Grade is not read from the JSON here, so item rewards keep the constructor's default
            // of 1.
            return new ItemReward(attributes.id, attributes.name, attributes.count, attributes.iconId,
                type: RewardType.Item);
        }

        private static CharacterReward MakeCharacterReward(App.Models.Reward protobuf)
        {
            var attributes = JsonUtility.FromJson<CharacterRewardAttribute>(protobuf.attributes);

            // The bool result is not checked. An unrecognized unit_type still produces a reward,
            // carrying whatever the out parameter holds after the parse.
            EnumExtensions.TryParse(attributes.unit_type, true, out CharacterType characterType);
            return new CharacterReward(attributes.id, attributes.name, attributes.iconId, attributes.valuation,
                characterType, attributes.count);
        }

        private static EquipmentReward MakeEquipmentReward(App.Models.Reward protobuf)
        {
            var attributes = JsonUtility.FromJson<EquipmentRewardAttribute>(protobuf.attributes);

            EnumExtensions.TryParse(attributes.main_effect_type, true, out EquipType equipmentType);
            return new EquipmentReward(attributes.id, attributes.name, attributes.iconId, attributes.rarity, equipmentType,
                attributes.count);
        }

        private class GoldRewardAttribute
        {
            public int value;
        }

        private class ItemRewardAttribute
        {
            public int id;
            public string name;
            public int count;
            public string iconId;
        }

        private class EquipmentRewardAttribute
        {
            public int id;
            public string name;
            public string iconId;
            public int rarity;
            public string main_effect_type;
            public int count;
        }

        private class CharacterRewardAttribute
        {
            public int id;
            public string name;
            public string iconId;
            public int valuation;
            public string unit_type;
            public int count;
        }
    }
}
