/*
 * Payload describing a character the player has just acquired, with IDs, resource, world, name,
 * crown name, type, grade, messages and voice resources. It mixes value objects with raw strings
 * and a raw int grade, and GroupID is the only get-only property.
 */
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Master;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character
{
    public class NewCharacterAcquired
    {
        /// <summary>
        /// Parameter order differs from assignment order. The grade argument comes after
        /// characterType.
        /// </summary>
        public NewCharacterAcquired(ID characterID, GroupID groupID, string resourceID, WorldID worldID, string name, Eponym crownName, CharacterType characterType, int grade, List<string> newCharacterMessage, List<string> voiceResourceID)
        {
            CharacterID = characterID;
            GroupID = groupID;
            ResourceID = resourceID;
            WorldID = worldID;
            Name = name;
            CrownName = crownName;
            // Grade stays a plain int here, so Grade's range constants and level caps are not
            // applied.
            Grade = grade;
            CharacterType = characterType;
            NewCharacterMessage = newCharacterMessage;
            VoiceResourceID = voiceResourceID;
        }

        public ID CharacterID { get; private set; }

        public GroupID GroupID { get; }

        public string ResourceID { get; private set; }

        public WorldID WorldID { get; private set; }
        public int Grade { get; private set; }

        public string Name { get; private set; }
        public Eponym CrownName { get; private set; }
        public CharacterType CharacterType { get; private set; }

        /// <summary>
        /// Both lists are kept as the references passed in, so later changes by the caller show
        /// through.
        /// </summary>
        public List<string> NewCharacterMessage { get; private set; }

        public List<string> VoiceResourceID { get; private set; }
    }
}
