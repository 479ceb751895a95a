/*
 * Builds an EvolutionGroup from either a character DTO or a listable-character DTO, reading the
 * person-group name and the group ID the same way for both. Name here is a plain string holder
 * that does not derive from StringValueObject.
 */
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Domains.Character.EvolutionGroup
{
    public static class EvolutionGroupFactory
    {
        public static EvolutionGroup Make(App.Models.Character dto)
        {
            var name = new Name(dto.group.personGroup.name);
            // The group ID from the DTO is explicitly cast to int before it is wrapped, so GroupID
            // always holds an int.
            var groupId = new GroupID((int)dto.group.ID);
            return new EvolutionGroup(groupId, name);
        }

        public static EvolutionGroup Make(App.Models.ListableCharacter dto)
        {
            var name = new Name(dto.group.personGroup.name);
            var groupId = new GroupID((int)dto.group.ID);
            return new EvolutionGroup(groupId, name);
        }
    }

    public class Name
    {
        public Name(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
