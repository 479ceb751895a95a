/*
 * A serializable data record for one character produced by a tutorial gacha: identity and display
 * resources, base stats, classification enums and per-character message and voice resource lists.
 * It has no behaviour; other code fills and reads its public fields.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Status;
using BattleStage.Scripts.Domain.BattleUnit;

namespace Tutorial
{
    [System.Serializable]
    public class GachaResultCharacter
    {
        public int CharacterId;
        public int GroupId;
        public string ResourceId;
        public string Name;
        public int Hp;
        public int Attack;
        public int Defence;
        public int Agility;
        public int Rarity;
        public MaterialType MaterialType;
        public int Valuation;
        public CharacterType CharacterType;
        public Element Element;
        public string Affiliation;

        public int WorldId;
        public string CrownName;
        public int Grade;
        public List<string> Messages;
        public List<string> VoiceResourceIds;
    }
}
