/*
 * A person group pairs an ID with a name, a yomi and a world ID. PersonGroupID wraps the integer
 * identifier.
 */
using Program.Scripts.Domains.Character.EvolutionGroup;
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Master
{
    public class PersonGroup
    {
        public PersonGroup(PersonGroupID id, EvolutionGroup.Name name, Yomi yomi, WorldID worldID)
        {
            ID = id;
            Name = name;
            Yomi = yomi;
            WorldID = worldID;
        }

        public PersonGroupID ID { get; }

        /// <summary>
        /// Uses the EvolutionGroup Name type, a plain string holder, not a StringValueObject.
        /// </summary>
        public EvolutionGroup.Name Name { get; }

        public Yomi Yomi { get; }

        public WorldID WorldID { get; }
    }

    public class PersonGroupID : IntValueObject
    {
        public PersonGroupID(int value) : base(value)
        {
        }
    }
}
