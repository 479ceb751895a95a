/*
 * Converts a newly acquired character message into a NewCharacterAcquired model, wrapping IDs and
 * the crown name in domain types.
 */
using System;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Infrastructures.Factories.Character
{
    public static class NewCharacterAcquiredFactory
    {
        public static NewCharacterAcquired Make(NewCharacter character)
        {
            // Enum.Parse with ignoreCase true matches unitType against CharacterType names
            // regardless of case and throws ArgumentException for an unknown name, so an
            // unexpected type fails here.
            var unitType = (CharacterType)Enum.Parse(typeof(CharacterType), character.unitType, true);

            return new NewCharacterAcquired(
                new ID(character.id),
                new GroupID((int)character.groupID),
                character.resourceID,
                new WorldID((int)character.worldID),
                character.name,
                new Eponym(character.crownName),
                unitType,
                (int)character.grade,
                character.messages,
                character.voiceResourceIDs
            );
        }
    }
}
