/*
 * Immutable pair of a GroupID and a Name, with no behaviour of its own.
 */
using Program.Scripts.Domains.Character.Master;

namespace Program.Scripts.Domains.Character.EvolutionGroup
{
    public class EvolutionGroup
    {
        public EvolutionGroup(GroupID groupID, Name name)
        {
            Name = name;
            GroupID = groupID;
        }

        public Name Name { get; }

        public GroupID GroupID { get; }
    }
}
